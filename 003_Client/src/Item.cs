/*
 * Holds an id, a name and a date as a bindable data object; setting Id or Name raises
 * PropertyChanged with that property's name so bound views refresh, while Date is stored without
 * notification.
 */
using System;
using System.ComponentModel;

namespace Client
{
    /// <summary>
    /// A data class that can raise notification that it's contents have changed.
    /// </summary>
    public class Item : INotifyPropertyChanged
    {
        private int _id;
        public int Id
        {
            get { return _id; }

            set
            {
                _id = value;
                // Raised on every assignment, even when the new value equals the old one.
                NotifyPropertyChanged("Id");
            }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                NotifyPropertyChanged("Name");
            }
        }

        private DateTime _date;
        public DateTime Date { get { return _date; } set { _date = value; } }




        #region INotifyPropertyChanged accessories

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String info)
        {
            // The event is null while no handler is subscribed, so raising it unchecked would
            // throw.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion // INotifyPropertyChanged accessories
    }

}

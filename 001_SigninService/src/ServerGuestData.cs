/*
 * Holds one guest's record as a serializable data contract: an integer ID, ten generic text
 * fields, a barcode, a seat, a photo file reference and a status string. Only properties marked
 * DataMember are serialized; the in-memory Photo image is not.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Media.Imaging;

namespace SigninService {
    /// <summary>
    /// Because the class is a DataContract, the serializer works opt-in, so a new property without
    /// DataMember stays local and is never sent.
    /// </summary>
    [DataContract]
    public class ServerGuestData
    {
        /// <summary>
        /// As an int, GuestID reads as 0 when a received message lacks it, while the string members
        /// read as null.
        /// </summary>
        [DataMember]
        public int GuestID
        {
            get;
            set;
        }
        /// <summary>
        /// Field1 through Field10 carry no meaning of their own here, so their content depends on
        /// the code that fills them.
        /// </summary>
        [DataMember]
        public String Field1
        {
            get;
            set;
        }
        [DataMember]
        public String Field2
        {
            get;
            set;
        }
        [DataMember]
        public String Field3
        {
            get;
            set;
        }
        [DataMember]
        public String Field4
        {
            get;
            set;
        }
        [DataMember]
        public String Field5
        {
            get;
            set;
        }
        [DataMember]
        public String Field6
        {
            get;
            set;
        }
        [DataMember]
        public String Field7
        {
            get;
            set;
        }
        [DataMember]
        public String Field8
        {
            get;
            set;
        }
        [DataMember]
        public String Field9
        {
            get;
            set;
        }
        [DataMember]
        public String Field10
        {
            get;
            set;
        }
        [DataMember]
        public String Barcode
        {
            get;
            set;
        }
        [DataMember]
        public String Seat
        {
            get;
            set;
        }
        // not sent: a BitmapImage does not cross the wire, and the photo travels as PhotoFile
        public BitmapImage Photo
        {
            get;
            set;
        }
        [DataMember]
        public string PhotoFile
        {
            get;
            set;
        }
        [DataMember]
        public string Status
        {
            get;
            set;
        }
    }
}

// Stand-in for the DevExpress WPF navigation bar (DevExpress.Xpf.NavBar; not served on NuGet here): groups stacked in a
// scrolling column, each a list of items; selecting an item (by the user or in code) raises ItemSelecting while the old item
// is still selected, then ItemSelected, on the group and on the control's view.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/navbar", "DevExpress.Xpf.NavBar")]

namespace DevExpress.Xpf.NavBar
{
    public delegate void NavBarItemSelectingEventHandler(object sender, NavBarItemSelectingEventArgs e);
    public delegate void NavBarItemSelectedEventHandler(object sender, NavBarItemSelectedEventArgs e);

    public class NavBarItemSelectingEventArgs : EventArgs
    {
    }

    public class NavBarItemSelectedEventArgs : EventArgs
    {
    }

    public class ExplorerBarView
    {
        public event NavBarItemSelectingEventHandler ItemSelecting;
        public event NavBarItemSelectedEventHandler ItemSelected;

        internal void OnItemSelecting(object sender)
        {
            ItemSelecting?.Invoke(sender, new NavBarItemSelectingEventArgs());
        }

        internal void OnItemSelected(object sender)
        {
            ItemSelected?.Invoke(sender, new NavBarItemSelectedEventArgs());
        }
    }

    [ContentProperty("Groups")]
    public class NavBarControl : ItemsControl
    {
        static readonly ControlTemplate Scrolling = ScrollingTemplate();

        public NavBarControl()
        {
            Groups = new ObservableCollection<NavBarGroup>();
            Groups.CollectionChanged += (s, e) =>
            {
                if (e.NewItems != null)
                    foreach (NavBarGroup group in e.NewItems)
                        group.Owner = this;
            };
            ItemsSource = Groups;
            Template = Scrolling;
        }

        public ObservableCollection<NavBarGroup> Groups { get; }
        public ExplorerBarView View { get; set; }

        static ControlTemplate ScrollingTemplate()
        {
            FrameworkElementFactory viewer = new FrameworkElementFactory(typeof(ScrollViewer));
            viewer.SetValue(ScrollViewer.VerticalScrollBarVisibilityProperty, ScrollBarVisibility.Auto);
            viewer.AppendChild(new FrameworkElementFactory(typeof(ItemsPresenter)));
            return new ControlTemplate(typeof(ItemsControl)) { VisualTree = viewer };
        }
    }

    public class NavBarGroup : GroupBox
    {
        readonly ListBox list = new ListBox { BorderThickness = new Thickness(0) };
        NavBarItem selected;
        bool syncing;
        internal NavBarControl Owner;

        public NavBarGroup()
        {
            Items = new ObservableCollection<NavBarItem>();
            // a selected item taken out of the group leaves nothing selected, without events
            Items.CollectionChanged += (s, e) =>
            {
                if (selected != null && !Items.Contains(selected))
                    selected = null;
            };
            list.ItemsSource = Items;
            list.SelectionChanged += (s, e) =>
            {
                if (!syncing)
                    SelectedItem = (NavBarItem)list.SelectedItem;
            };
            Content = list;
        }

        public ObservableCollection<NavBarItem> Items { get; }

        public NavBarItem SelectedItem
        {
            get { return selected; }
            set
            {
                if (value == selected)
                    return;
                ItemSelecting?.Invoke(this, new NavBarItemSelectingEventArgs());
                if (Owner != null && Owner.View != null)
                    Owner.View.OnItemSelecting(this);
                selected = value;
                syncing = true;
                list.SelectedItem = value;
                syncing = false;
                ItemSelected?.Invoke(this, new NavBarItemSelectedEventArgs());
                if (Owner != null && Owner.View != null)
                    Owner.View.OnItemSelected(this);
            }
        }

        public int SelectedItemIndex
        {
            get { return selected == null ? -1 : Items.IndexOf(selected); }
            set { SelectedItem = value >= 0 && value < Items.Count ? Items[value] : null; }
        }

        public event NavBarItemSelectingEventHandler ItemSelecting;
        public event NavBarItemSelectedEventHandler ItemSelected;
    }

    // a list entry showing its image before its content
    public class NavBarItem : ListBoxItem
    {
        public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.Register("ImageSource", typeof(ImageSource), typeof(NavBarItem));
        static readonly DataTemplate WithImage = ImageTemplate();

        public NavBarItem()
        {
            ContentTemplate = WithImage;
        }

        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

        static DataTemplate ImageTemplate()
        {
            FrameworkElementFactory panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            FrameworkElementFactory image = new FrameworkElementFactory(typeof(Image));
            image.SetValue(FrameworkElement.HeightProperty, 16.0);
            image.SetValue(FrameworkElement.MarginProperty, new Thickness(0, 0, 4, 0));
            image.SetBinding(Image.SourceProperty, new Binding("ImageSource") { RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(NavBarItem), 1) });
            FrameworkElementFactory content = new FrameworkElementFactory(typeof(ContentPresenter));
            content.SetBinding(ContentPresenter.ContentProperty, new Binding());
            panel.AppendChild(image);
            panel.AppendChild(content);
            return new DataTemplate { VisualTree = panel };
        }
    }
}

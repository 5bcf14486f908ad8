// Stand-in for the DevExpress WPF bars (DevExpress.Xpf.Bars; not served on NuGet here): bar items are declared once and shown
// as menu items (PopupMenu, a context menu) or as tool bar buttons (Bar, a WPF tool bar), linked by name.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using DevExpress.Xpf.Editors.Settings;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/bars", "DevExpress.Xpf.Bars")]

namespace DevExpress.Xpf.Bars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : RoutedEventArgs
    {
    }

    public enum BarItemDisplayMode { Default, ContentAndGlyph }
    public enum RibbonItemStyles { Default, SmallWithoutText }
    public enum BarContainerType { Top }

    public class BarItem : FrameworkContentElement
    {
        public static readonly DependencyProperty ContentProperty = DependencyProperty.Register("Content", typeof(object), typeof(BarItem));
        public static readonly DependencyProperty IsVisibleProperty = DependencyProperty.Register("IsVisible", typeof(bool), typeof(BarItem), new PropertyMetadata(true));
        static readonly BooleanToVisibilityConverter Visible = new BooleanToVisibilityConverter();

        public object Content
        {
            get { return GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        public bool IsVisible
        {
            get { return (bool)GetValue(IsVisibleProperty); }
            set { SetValue(IsVisibleProperty, value); }
        }

        public ImageSource Glyph { get; set; }
        public ICommand Command { get; set; }
        public HorizontalAlignment Alignment { get; set; }
        public BarItemDisplayMode BarItemDisplayMode { get; set; }
        public RibbonItemStyles RibbonStyle { get; set; }

        public event ItemClickEventHandler ItemClick;

        internal void OnItemClick()
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs());
        }

        internal void Bind(FrameworkElement target, DependencyProperty property, string path, BindingMode mode = BindingMode.OneWay)
        {
            target.SetBinding(property, new Binding(path) { Source = this, Mode = mode });
        }

        // a menu item for this bar item (scope: where linked items are looked up by name, and its command goes)
        internal virtual void Attach(MenuItem menuItem, FrameworkElement scope)
        {
            Bind(menuItem, HeaderedItemsControl.HeaderProperty, "Content");
            Bind(menuItem, IsEnabledProperty, "IsEnabled");
            menuItem.SetBinding(UIElement.VisibilityProperty, new Binding("IsVisible") { Source = this, Converter = Visible });
            if (Glyph != null)
                menuItem.Icon = new Image { Source = Glyph, Width = 16, Height = 16 };
            menuItem.Command = Command;
            menuItem.CommandTarget = scope;
            menuItem.Click += (s, e) => OnItemClick();
        }

        internal MenuItem CreateMenuItem(FrameworkElement scope)
        {
            MenuItem menuItem = new MenuItem();
            Attach(menuItem, scope);
            return menuItem;
        }

        // a tool bar element for this bar item
        internal virtual FrameworkElement CreateElement(FrameworkElement scope, bool glyphOnly)
        {
            ButtonBase button = CreateButton();
            StackPanel panel = new StackPanel { Orientation = Orientation.Horizontal };
            if (Glyph != null)
                panel.Children.Add(new Image { Source = Glyph, Width = 16, Height = 16, Margin = new Thickness(0, 0, 4, 0) });
            if (glyphOnly && Glyph != null)
                Bind(button, FrameworkElement.ToolTipProperty, "Content");
            else
            {
                ContentPresenter text = new ContentPresenter();
                Bind(text, ContentPresenter.ContentProperty, "Content");
                panel.Children.Add(text);
            }
            button.Content = panel;
            button.Command = Command;
            button.Click += (s, e) => OnItemClick();
            Bind(button, IsEnabledProperty, "IsEnabled");
            button.SetBinding(UIElement.VisibilityProperty, new Binding("IsVisible") { Source = this, Converter = Visible });
            return button;
        }

        internal virtual ButtonBase CreateButton()
        {
            return new Button();
        }

        internal static BarItem Find(FrameworkElement scope, BarItemLink link)
        {
            return scope == null ? null : scope.FindName(link.BarItemName) as BarItem;
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    public class BarCheckItem : BarItem
    {
        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register("IsChecked", typeof(bool?), typeof(BarCheckItem),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public bool? IsChecked
        {
            get { return (bool?)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        internal override void Attach(MenuItem menuItem, FrameworkElement scope)
        {
            base.Attach(menuItem, scope);
            menuItem.IsCheckable = true;
            Bind(menuItem, MenuItem.IsCheckedProperty, "IsChecked", BindingMode.TwoWay);
        }

        internal override ButtonBase CreateButton()
        {
            ToggleButton button = new ToggleButton();
            Bind(button, ToggleButton.IsCheckedProperty, "IsChecked", BindingMode.TwoWay);
            return button;
        }
    }

    // a menu of linked items
    public class BarSubItem : BarItem
    {
        public BarSubItem()
        {
            ItemLinks = new ObservableCollection<BarItemLink>();
        }

        public ObservableCollection<BarItemLink> ItemLinks { get; }

        internal override void Attach(MenuItem menuItem, FrameworkElement scope)
        {
            base.Attach(menuItem, scope);
            foreach (BarItemLink link in ItemLinks)
            {
                BarItem item = Find(scope, link);
                if (item != null)
                    menuItem.Items.Add(item.CreateMenuItem(scope));
            }
        }

        internal override FrameworkElement CreateElement(FrameworkElement scope, bool glyphOnly)
        {
            Menu menu = new Menu();
            menu.Items.Add(CreateMenuItem(scope));
            return menu;
        }
    }

    public class BarStaticItem : BarItem
    {
        internal override FrameworkElement CreateElement(FrameworkElement scope, bool glyphOnly)
        {
            ContentPresenter text = new ContentPresenter { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(4, 0, 4, 0) };
            Bind(text, ContentPresenter.ContentProperty, "Content");
            return text;
        }
    }

    // a slider (TrackBarEditSettings) bound to EditValue
    public class BarEditItem : BarItem
    {
        public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register("EditValue", typeof(object), typeof(BarEditItem),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public BarEditItem()
        {
            EditWidth = double.NaN;
        }

        public object EditValue
        {
            get { return GetValue(EditValueProperty); }
            set { SetValue(EditValueProperty, value); }
        }

        public double EditWidth { get; set; }
        public TrackBarEditSettings EditSettings { get; set; }

        internal override FrameworkElement CreateElement(FrameworkElement scope, bool glyphOnly)
        {
            TrackBarEditSettings settings = EditSettings ?? new TrackBarEditSettings();
            Slider slider = new Slider
            {
                Width = EditWidth,
                Minimum = settings.Minimum,
                Maximum = settings.Maximum,
                SmallChange = settings.SmallStep,
                LargeChange = settings.LargeStep,
                VerticalAlignment = VerticalAlignment.Center
            };
            Bind(slider, RangeBase.ValueProperty, "EditValue", BindingMode.TwoWay);
            Bind(slider, IsEnabledProperty, "IsEnabled");
            return slider;
        }
    }

    public class BarItemLink
    {
        public string BarItemName { get; set; }
    }

    public class BarButtonItemLink : BarItemLink
    {
    }

    public class BarEditItemLink : BarItemLink
    {
    }

    public class BarStaticItemLink : BarItemLink
    {
    }

    public class BarCheckItemLink : BarItemLink
    {
    }

    public class BarSubItemLink : BarItemLink
    {
    }

    public class BarDockInfo
    {
        public BarContainerType ContainerType { get; set; }
    }

    // a context menu showing its bar items and the items its links name
    public class PopupMenu : ContextMenu
    {
        bool linked;

        public PopupMenu()
        {
            ItemLinks = new ObservableCollection<BarItemLink>();
        }

        public ObservableCollection<BarItemLink> ItemLinks { get; }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            BarItem barItem = item as BarItem;
            if (barItem != null && element is MenuItem)
                barItem.Attach((MenuItem)element, PlacementTarget as FrameworkElement);
        }

        protected override void OnOpened(RoutedEventArgs e)
        {
            if (!linked)
            {
                linked = true;
                FrameworkElement scope = PlacementTarget as FrameworkElement;
                foreach (BarItemLink link in ItemLinks)
                {
                    BarItem item = BarItem.Find(scope, link);
                    if (item != null)
                        Items.Add(item.CreateMenuItem(scope));
                }
            }
            base.OnOpened(e);
        }
    }

    // a tool bar showing the items its links name
    public class Bar : ToolBar
    {
        bool linked;

        public Bar()
        {
            ItemLinks = new ObservableCollection<BarItemLink>();
            Loaded += (s, e) =>
            {
                if (linked)
                    return;
                linked = true;
                foreach (BarItemLink link in ItemLinks)
                {
                    BarItem item = BarItem.Find(this, link);
                    if (item != null)
                        Items.Add(item.CreateElement(this, false));
                }
            };
        }

        public string Caption { get; set; }
        public BarDockInfo DockInfo { get; set; }
        public ObservableCollection<BarItemLink> ItemLinks { get; }
    }

    // holds the bar items (Items), shows its bars on top of its content; DXContextMenu gives an element a PopupMenu
    public class BarManager : DockPanel
    {
        public static readonly DependencyProperty DXContextMenuProperty = DependencyProperty.RegisterAttached("DXContextMenu", typeof(PopupMenu), typeof(BarManager),
            new PropertyMetadata(null, (d, e) => ((FrameworkElement)d).ContextMenu = (PopupMenu)e.NewValue));

        public BarManager()
        {
            Items = new ObservableCollection<BarItem>();
            Items.CollectionChanged += (s, e) =>
            {
                if (e.NewItems != null)
                    foreach (BarItem item in e.NewItems)
                        AddLogicalChild(item);
            };
            Bars = new ObservableCollection<Bar>();
            Bars.CollectionChanged += (s, e) =>
            {
                if (e.NewItems != null)
                    foreach (Bar bar in e.NewItems)
                    {
                        SetDock(bar, Dock.Top);
                        Children.Insert(Bars.IndexOf(bar), bar);
                    }
            };
        }

        public ObservableCollection<BarItem> Items { get; }
        public ObservableCollection<Bar> Bars { get; }
        public bool CreateStandardLayout { get; set; }

        public static PopupMenu GetDXContextMenu(DependencyObject element)
        {
            return (PopupMenu)element.GetValue(DXContextMenuProperty);
        }

        public static void SetDXContextMenu(DependencyObject element, PopupMenu value)
        {
            element.SetValue(DXContextMenuProperty, value);
        }
    }
}

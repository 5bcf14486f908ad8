// Stand-in for the DevExpress WPF docking layout (DevExpress.Xpf.Docking; not served on NuGet here): fixed panels side by side
// or stacked (LayoutGroup), tabs (TabbedGroup, DocumentGroup); nothing floats, hides or closes.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/docking", "DevExpress.Xpf.Docking")]

namespace DevExpress.Xpf.Docking
{
    public class BaseLayoutItem : ContentControl
    {
        public static readonly DependencyProperty CaptionProperty = DependencyProperty.Register("Caption", typeof(object), typeof(BaseLayoutItem));

        public BaseLayoutItem()
        {
            ItemWidth = new GridLength(1, GridUnitType.Star);
            AllowClose = AllowFloat = AllowHide = true;
        }

        public object Caption
        {
            get { return GetValue(CaptionProperty); }
            set { SetValue(CaptionProperty, value); }
        }

        // an absolute width keeps the item that wide in a horizontal group; the others share the rest
        public GridLength ItemWidth { get; set; }
        public bool AllowClose { get; set; }
        public bool AllowFloat { get; set; }
        public bool AllowHide { get; set; }
    }

    public class LayoutPanel : BaseLayoutItem
    {
    }

    public class DocumentPanel : LayoutPanel
    {
        public static readonly DependencyProperty CaptionImageProperty = DependencyProperty.Register("CaptionImage", typeof(ImageSource), typeof(DocumentPanel));

        public DocumentPanel()
        {
            ShowCloseButton = AllowContextMenu = AllowMove = AllowDrag = true;
        }

        public ImageSource CaptionImage
        {
            get { return (ImageSource)GetValue(CaptionImageProperty); }
            set { SetValue(CaptionImageProperty, value); }
        }

        public UIElement Control
        {
            get { return Content as UIElement; }
        }

        public bool ShowCloseButton { get; set; }
        public bool AllowContextMenu { get; set; }
        public bool AllowMove { get; set; }
        public bool AllowDrag { get; set; }
    }

    // lays its items out in a row or a column
    [ContentProperty("Items")]
    public class LayoutGroup : BaseLayoutItem
    {
        readonly FillPanel panel = new FillPanel();

        public LayoutGroup()
        {
            Content = panel;
        }

        public UIElementCollection Items
        {
            get { return panel.Children; }
        }

        public Orientation Orientation
        {
            get { return panel.Orientation; }
            set { panel.Orientation = value; }
        }
    }

    // shows its items as tabs headed by their captions
    [ContentProperty("Items")]
    public class TabbedGroup : BaseLayoutItem
    {
        public TabbedGroup()
        {
            Items = new ObservableCollection<BaseLayoutItem>();
            Content = new CaptionTabs { ItemsSource = Items };
        }

        public ObservableCollection<BaseLayoutItem> Items { get; }
    }

    public class DocumentGroup : TabbedGroup
    {
    }

    public class DockLayoutManager : ContentControl
    {
    }

    class CaptionTabs : TabControl
    {
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            Image image = new Image { Height = 16, Margin = new Thickness(0, 0, 4, 0) };
            image.SetBinding(Image.SourceProperty, new Binding("CaptionImage") { Source = item });
            ContentPresenter caption = new ContentPresenter();
            caption.SetBinding(ContentPresenter.ContentProperty, new Binding("Caption") { Source = item });
            StackPanel header = new StackPanel { Orientation = Orientation.Horizontal };
            if (item is DocumentPanel)
                header.Children.Add(image);
            header.Children.Add(caption);
            ((TabItem)element).Header = header;
        }
    }

    // lays its children out in a row or a column: a child with a set width (height in a column), or a dock item with an
    // absolute ItemWidth, keeps it; the others share the rest. With Stack, a column gives each child its own height.
    class FillPanel : Panel
    {
        Orientation orientation;
        internal bool Stack;

        internal Orientation Orientation
        {
            get { return orientation; }
            set { orientation = value; InvalidateMeasure(); }
        }

        bool Horizontal
        {
            get { return orientation == Orientation.Horizontal; }
        }

        double FixedLength(UIElement child)
        {
            FrameworkElement element = child as FrameworkElement;
            if (element == null)
                return double.NaN;
            BaseLayoutItem item = element as BaseLayoutItem;
            if (Horizontal && item != null && item.ItemWidth.IsAbsolute)
                return item.ItemWidth.Value;
            double length = Horizontal ? element.Width : element.Height;
            return length + (Horizontal ? element.Margin.Left + element.Margin.Right : element.Margin.Top + element.Margin.Bottom);
        }

        double[] Lengths(double total)
        {
            UIElement[] children = InternalChildren.Cast<UIElement>().ToArray();
            double[] lengths = new double[children.Length];
            double used = 0;
            int shared = 0;
            for (int i = 0; i < children.Length; i++)
            {
                if (children[i].Visibility == Visibility.Collapsed)
                    continue;
                lengths[i] = FixedLength(children[i]);
                if (double.IsNaN(lengths[i]))
                    shared++;
                else
                    used += lengths[i];
            }
            double share = (Stack && !Horizontal) || double.IsInfinity(total) ? double.PositiveInfinity : Math.Max(0, total - used) / Math.Max(1, shared);
            for (int i = 0; i < lengths.Length; i++)
                if (double.IsNaN(lengths[i]))
                    lengths[i] = share;
            return lengths;
        }

        protected override Size MeasureOverride(Size available)
        {
            double[] lengths = Lengths(Horizontal ? available.Width : available.Height);
            double along = 0, across = 0;
            int i = 0;
            foreach (UIElement child in InternalChildren)
            {
                double length = lengths[i++];
                child.Measure(Horizontal ? new Size(length, available.Height) : new Size(available.Width, length));
                along += Horizontal ? child.DesiredSize.Width : child.DesiredSize.Height;
                across = Math.Max(across, Horizontal ? child.DesiredSize.Height : child.DesiredSize.Width);
            }
            return Horizontal ? new Size(along, across) : new Size(across, along);
        }

        protected override Size ArrangeOverride(Size size)
        {
            double[] lengths = Lengths(Horizontal ? size.Width : size.Height);
            double position = 0;
            int i = 0;
            foreach (UIElement child in InternalChildren)
            {
                double length = lengths[i++];
                if (double.IsInfinity(length))
                    length = Horizontal ? child.DesiredSize.Width : child.DesiredSize.Height;
                child.Arrange(Horizontal ? new Rect(position, 0, length, size.Height) : new Rect(0, position, size.Width, length));
                position += length;
            }
            return size;
        }
    }
}

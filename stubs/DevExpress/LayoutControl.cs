// Stand-in for the DevExpress WPF layout control (DevExpress.Xpf.LayoutControl; not served on NuGet here): groups lay their
// children out in a row or a column (optionally in a group box), items put a label before their content.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using DevExpress.Xpf.Docking;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/layoutcontrol", "DevExpress.Xpf.LayoutControl")]

namespace DevExpress.Xpf.LayoutControl
{
    public enum LayoutGroupView { Group, GroupBox }
    public enum ScrollBars { None, Auto }

    [ContentProperty("Children")]
    public class LayoutGroup : GroupBox
    {
        static readonly ControlTemplate Plain = new ControlTemplate(typeof(GroupBox)) { VisualTree = new FrameworkElementFactory(typeof(ContentPresenter)) };
        internal readonly FillPanel Panel = new FillPanel { Stack = true };

        public UIElementCollection Children
        {
            get { return Panel.Children; }
        }

        public Orientation Orientation
        {
            get { return Panel.Orientation; }
            set { Panel.Orientation = value; }
        }

        public LayoutGroupView View { get; set; }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            if (View != LayoutGroupView.GroupBox)
                Template = Plain;
            Content = Wrap(Panel);
        }

        internal virtual object Wrap(FillPanel panel)
        {
            return panel;
        }
    }

    // the outer group; its item labels share one width
    public class LayoutControl : LayoutGroup
    {
        public LayoutControl()
        {
            System.Windows.Controls.Grid.SetIsSharedSizeScope(this, true);
        }

        public ScrollBars ScrollBars { get; set; }

        internal override object Wrap(FillPanel panel)
        {
            return ScrollBars == ScrollBars.Auto ? new ScrollViewer { Content = panel, VerticalScrollBarVisibility = ScrollBarVisibility.Auto } : (object)panel;
        }
    }

    public class LayoutItem : System.Windows.Controls.Grid
    {
        public LayoutItem()
        {
            ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto, SharedSizeGroup = "Label" });
            ColumnDefinitions.Add(new ColumnDefinition());
        }

        public object Label { get; set; }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            foreach (UIElement child in Children)
                SetColumn(child, 1);
            if (Label != null)
                Children.Add(new TextBlock { Text = Label.ToString(), VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(0, 0, 6, 0) });
        }
    }
}

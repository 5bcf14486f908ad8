// Stand-in for the DevExpress WPF ribbon (DevExpress.Xpf.Ribbon; not served on NuGet here): only its quick-access tool bar,
// a row of buttons for ToolbarItems (Alignment Right puts one at the right end).
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using DevExpress.Xpf.Bars;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/ribbon", "DevExpress.Xpf.Ribbon")]

namespace DevExpress.Xpf.Ribbon
{
    public enum RibbonQuickAccessToolbarShowMode { ShowAbove }

    public class RibbonControl : DockPanel
    {
        public RibbonControl()
        {
            LastChildFill = false;
            ToolbarItems = new ObservableCollection<BarItem>();
        }

        public ObservableCollection<BarItem> ToolbarItems { get; }
        public RibbonQuickAccessToolbarShowMode ToolbarShowMode { get; set; }
        public bool ShowApplicationButton { get; set; }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            foreach (BarItem item in ToolbarItems)
            {
                AddLogicalChild(item);
                FrameworkElement element = item.CreateElement(this, item.RibbonStyle == RibbonItemStyles.SmallWithoutText);
                SetDock(element, item.Alignment == HorizontalAlignment.Right ? Dock.Right : Dock.Left);
                Children.Add(element);
            }
        }
    }
}

/*
 * Declares the state of MainWindow: two static routed commands, flags, the current file name,
 * three timers and cached bitmaps, each starting at false, null, an empty string or its type's
 * default.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Editors;

namespace Client
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>

    public partial class MainWindow : Window
    {
        /// <summary>
        /// Until assigned this holds DateTime.MinValue.
        /// </summary>
        private DateTime LastCaptureTime;
        /// <summary>
        /// These commands are static, so one instance is shared by every MainWindow.
        /// </summary>
        public static RoutedCommand StartCmd = new RoutedCommand();
        public static RoutedCommand SaveCmd = new RoutedCommand();
        private bool IsCapturing = false;
        /// <summary>
        /// Each bitmap stays null until assigned.
        /// </summary>
        private BitmapImage BackgroundBitmap = null;
        private BitmapImage PhotoFrameBitmap = null;
        private BitmapImage PhotoMaskBitmap = null;
        private BitmapImage VideoMaskBitmap = null;
        private BitmapImage CaptureButtonBitmap = null;
        private BitmapImage RecaptureButtonBitmap = null;
        private BitmapImage WriteColorButtonBitmap = null;
        private BitmapImage RewriteButtonBitmap = null;
        private BitmapImage SaveButtonBitmap = null;
        private BitmapImage QueryButtonBitmap = null;

        private string CurrentFileName = "";
        private bool IgnoreChanges = false;
        /// <summary>
        /// The timers start null and must be created before use.
        /// </summary>
        private DispatcherTimer CaptureTimer = null;
        private DispatcherTimer PreviewTimer = null;
        private DispatcherTimer StatusTimer = null;

        private bool IsModified = false;

        /// <summary>
        /// The new modifier hides Window's inherited IsInitialized inside this class; code seeing
        /// the object as a base type still reads the base property.
        /// </summary>
        private new bool IsInitialized;
        private static DispatcherOperationCallback ExitFrameCallback;
    }
}

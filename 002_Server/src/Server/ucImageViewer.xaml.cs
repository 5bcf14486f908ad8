/*
 * Shows one picture beside its record details (ID, user name, client and server times and up to
 * twelve field texts) and prints that picture. Callers fill the control through LoadImage and
 * LoadData. Closing clears those texts, collapses the field groups and raises a bubbling Close
 * routed event. On load it ties the picture's zoom to a slider on the hosting MainWindow and
 * restores the saved print queue and print ticket. An accepted print dialog prints the picture
 * inside margins chosen by ViewType, then writes the ticket to a file and the queue to application
 * settings for the next load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Printing;
using System.IO;
using System.Windows.Media;
using System.Configuration;
using System.Windows.Media.Effects;
using System.Windows.Shapes;

namespace Server
{
    /// <summary>
    /// Interaction logic for ucImageViewer.xaml
    /// </summary>
    public partial class ucImageViewer : UserControl
    {
        /// <summary>
        /// Bubble routing lets handlers on any ancestor element catch Close raised by this control.
        /// </summary>
        public static RoutedEvent CloseEvent = EventManager.RegisterRoutedEvent("Close", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucImageViewer));

        /// <summary>
        /// Wraps the routed event so callers can subscribe with += and -= as with an ordinary
        /// event.
        /// </summary>
        public event RoutedEventHandler OnClose
        {
            add { AddHandler(CloseEvent, value); }
            remove { RemoveHandler(CloseEvent, value); }
        }

        /// <summary>
        /// Path of the last image that was found on disk, or empty when the requested file was
        /// missing.
        /// </summary>
        private String m_strFile = "";

        /// <summary>
        /// Chooses which of three margin sets cmdFilePrint_Click reads: 0, 1 or 2; any other value
        /// prints with zero margins.
        /// </summary>
        private int m_intViewType = 0;
        public int ViewType
        {
            get { return m_intViewType; }
            set { m_intViewType = value; }
        }

        /// <summary>
        /// One dialog lives as long as the control, so the queue and ticket set in the Loaded
        /// handler are the ones the print button uses.
        /// </summary>
        private System.Windows.Controls.PrintDialog pd;

        public ucImageViewer()
        {
            pd = new PrintDialog();
            InitializeComponent();
        }

        private void cmdClose_Click(object sender, RoutedEventArgs e)
        {
            //Close
            tbID.Text = "ID:";
            tbUserName.Text = "UserName:";
            tbClientTime.Text = "ClientTime:";
            tbServerTime.Text = "ServerTime:";
            // Builds the names tbField1 through tbField12 from the loop index.
            for (int i = 0; i < 12; i++)
            {
                System.Windows.Controls.TextBlock tb = (System.Windows.Controls.TextBlock)this.FindName("tbField" + (i + 1).ToString());
                tb.Text = "";
            }
            // Collapses lg1 through lg6; LoadData shows them again two fields per group.
            for (int i = 1; i <= 6; i ++)
            {
                DevExpress.Xpf.LayoutControl.LayoutGroup lg = (DevExpress.Xpf.LayoutControl.LayoutGroup)this.FindName("lg" + i.ToString());
                lg.Visibility = Visibility.Collapsed;
            }

            //Raise Event
            RoutedEventArgs eventArgs = new RoutedEventArgs();
            eventArgs.RoutedEvent = ucImageViewer.CloseEvent;
            this.RaiseEvent(eventArgs);
        }

        public void LoadImage(String strFile)
        {
            // When the file is missing the scroll viewer is collapsed, and cmdFilePrint_Click then
            // skips printing the picture.
            if (File.Exists(strFile))
            {
                imgPicture.Source = App.LoadImage(strFile);
                svwImage.Visibility = Visibility.Visible;
                m_strFile = strFile;
            }
            else
            {
                svwImage.Visibility = Visibility.Collapsed;
                m_strFile = "";
            }
        }

        public void LoadData(int id, string userName, DateTime clientTime, DateTime serverTime, List<String> lFields)
        {
            tbID.Text = "ID: " + id;
            tbUserName.Text = "UserName: " + userName;
            tbClientTime.Text = "ClientTime: " + clientTime.ToString("G");
            tbServerTime.Text = "ServerTime: " + serverTime.ToString("G");

            // Only as many blocks as there are fields are written, so blocks from an earlier call
            // stay unless Close cleared them. (i + 2) / 2 uses integer division: i = 0 and 1 both
            // give lg1, i = 2 gives lg2, and twelve fields fill lg1 to lg6.
            for (int i = 0; i < lFields.Count; i++)
            {
                System.Windows.Controls.TextBlock tb = (System.Windows.Controls.TextBlock)this.FindName("tbField" + (i + 1).ToString());
                tb.Text = lFields[i];
                DevExpress.Xpf.LayoutControl.LayoutGroup lg = (DevExpress.Xpf.LayoutControl.LayoutGroup)this.FindName("lg" + ((i + 2) / 2).ToString());
                lg.Visibility = Visibility.Visible;
            }
        }

        private void ucImageViewer_Loaded(object sender, RoutedEventArgs e)
        {
            // Print Setting
            MainWindow mainWindow = (MainWindow)Window.GetWindow(this);
            // Outside a window there is no slider to bind and no print setup is done.
            if (mainWindow == null)
            {
                return;
            }

            // ScaleTransform
            System.Windows.Data.Binding bindingScale = new System.Windows.Data.Binding();
            bindingScale.Source = mainWindow.bScaleSlider;
            bindingScale.Path = new PropertyPath("Value");
            bindingScale.Mode = System.Windows.Data.BindingMode.OneWay;
            // Binding both axes to the same slider keeps the aspect ratio; a slider value of 1.5
            // shows the picture at 150%.
            System.Windows.Data.BindingOperations.SetBinding(this.stfImage, ScaleTransform.ScaleXProperty, bindingScale);
            System.Windows.Data.BindingOperations.SetBinding(this.stfImage, ScaleTransform.ScaleYProperty, bindingScale);

            // PrintQueue

            if (Properties.Settings.Default.PrintQueue.Length > 0 )
            {
                try
                {
                    // If building the server or the queue throws, the error is ignored, the
                    // default queue stays and the saved ticket is still loaded.
                    pd.PrintQueue = new System.Printing.PrintQueue(new System.Printing.PrintServer(Properties.Settings.Default.PrintServer), Properties.Settings.Default.PrintQueue);
                }
                catch
                {
                }
            }
            else
            {
                return;
            }
            
            

            //PrintTicket
            String strPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
            // Adds a trailing backslash if needed so the relative path can be appended.
            if (strPath.Substring(strPath.Length - 1) != "\\")
            {
                strPath = strPath + "\\";
            }
            strPath = strPath + "AIO_OCR_Server\\photo_print_setting.bin";
            if (File.Exists(strPath))
            {
                using (System.IO.FileStream fs1 = new System.IO.FileStream(strPath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                {
                    pd.PrintTicket = new PrintTicket(fs1);
                }
            }

        }

        private void cmdFilePrint_Click(object sender, RoutedEventArgs e)
        {
            Nullable<Boolean> result = pd.ShowDialog();
            if (result == true)
            {

                // The capabilities for the chosen queue and ticket give the imageable area in
                // device-independent units (96 per inch).
                PrintCapabilities printCapabilities = pd.PrintQueue.GetPrintCapabilities(pd.PrintTicket);

                if (svwImage.Visibility == Visibility.Visible)
                {
                    //打印图片
                    MainWindow mainWindow = (MainWindow)Window.GetWindow(this);
                    double dblTopMM = 0;
                    double dblBottomMM = 0;
                    double dblLeftMM = 0;
                    double dblRightMM = 0;
                    switch (m_intViewType)
                    {
                        case 0:
                            //图片
                            dblTopMM = (double)mainWindow.sptPrintTopPhoto.Value;
                            dblBottomMM = (double)mainWindow.sptPrintBottomPhoto.Value;
                            dblLeftMM = (double)mainWindow.sptPrintLeftPhoto.Value;
                            dblRightMM = (double)mainWindow.sptPrintRightPhoto.Value;
                            break;
                        case 1:
                            //区域
                            dblTopMM = (double)mainWindow.sptPrintTopWindow.Value;
                            dblBottomMM = (double)mainWindow.sptPrintBottomWindow.Value;
                            dblLeftMM = (double)mainWindow.sptPrintLeftWindow.Value;
                            dblRightMM = (double)mainWindow.sptPrintRightWindow.Value;
                            break;
                        case 2:
                            //识别墨迹
                            dblTopMM = (double)mainWindow.sptPrintTopInk.Value;
                            dblBottomMM = (double)mainWindow.sptPrintBottomInk.Value;
                            dblLeftMM = (double)mainWindow.sptPrintLeftInk.Value;
                            dblRightMM = (double)mainWindow.sptPrintRightInk.Value;
                            break;
                    }
                    // Fits the picture to the imageable area. For example, an area of 720 × 960
                    // and a picture of 360 × 240 give min(2, 4) = 2.
                    double dblScaleRate = Math.Min(printCapabilities.PageImageableArea.ExtentWidth / imgPicture.ActualWidth, printCapabilities.PageImageableArea.ExtentHeight / imgPicture.ActualHeight);
                    // The on-screen transform is kept and restored after printing, so the view
                    // returns to its slider zoom.
                    System.Windows.Media.Transform OriginalTransform = imgPicture.LayoutTransform;
                    imgPicture.LayoutTransform = new ScaleTransform(dblScaleRate, dblScaleRate);
                    //每96个单位是1英寸   每2.54厘米有96个单位
                    Size sizPrint = new Size((double)(printCapabilities.PageImageableArea.ExtentWidth - (dblLeftMM + dblRightMM) * 96 / 2.54), (double)(printCapabilities.PageImageableArea.ExtentHeight - (dblTopMM + dblBottomMM) * 96 / 2.54));

                    // For example, a left margin of 1 and a right margin of 1 remove 2 × 96 / 2.54
                    // ≈ 75.6 units, so a 720-wide area leaves about 644.4.
                    imgPicture.Measure(sizPrint);
                    // Places the picture at the imageable origin, moved right and down by the left
                    // and top margins.
                    imgPicture.Arrange(new Rect(new Point(printCapabilities.PageImageableArea.OriginWidth + dblLeftMM * 96 / 2.54, printCapabilities.PageImageableArea.OriginHeight + dblTopMM * 96 / 2.54), sizPrint));
                    pd.PrintVisual(imgPicture, "Image");
                    imgPicture.LayoutTransform = OriginalTransform;
                }

                //保存打印设置
                String strPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
                if (strPath.Substring(strPath.Length - 1) != "\\")
                {
                    strPath = strPath + "\\";
                }

                // The ticket and queue are saved after any accepted dialog, even when no picture
                // was printed.
                strPath = strPath + "AIO_OCR_Server\\photo_print_setting.bin";

                // Creates the folder if it is missing; an existing folder is left as it is.
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(strPath));
                // FileMode.Create replaces any earlier ticket file.
                using (FileStream fs = new FileStream(strPath.ToString(), FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    pd.PrintTicket.SaveTo(fs);

                    // Keeps the hosting server's name and the queue's name so the Loaded handler
                    // can rebuild the same queue next time.
                    Properties.Settings.Default.PrintServer = pd.PrintQueue.HostingPrintServer.Name;
                    Properties.Settings.Default.PrintQueue = pd.PrintQueue.Name;
                    Properties.Settings.Default.Save();
                }
            }
        }

    }
}

/*
 * Runs a sign-in screen that logs on to a duplex sign-in service, lays out a camera view, a
 * looping video, a clock, an ink canvas, up to ten input fields and six image buttons from stored
 * settings, and then lets a guest take a photo, sign and save. frmSignin_Loaded connects or shows
 * a login dialog, creates the timers and calls DoOpenProject, which reads the settings, field and
 * button records. A save click checks the required parts, hides the buttons, and starts a short
 * timer whose tick runs DoSaveData. DoSaveData writes the photo, signature and screen images to
 * disk, sends them with the field values to the service, and resets the screen. The window's Owner
 * must be a MainWindow, because several methods read its camera, resolution and colour controls.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using DevExpress.Xpf.Core;

namespace Client
{
    /// <summary>
    /// 簽到畫面
    /// </summary>
    public partial class frmSignin : Window, SigninService.ISigninServiceCallback, IDisposable
    {
        /// <summary>
        /// The six commands are paired with the CanExecute handlers below, each of which enables
        /// its command only while the matching image button is visible. A command whose button was
        /// hidden by DoLoadButtons or by the save step therefore cannot run through its key or
        /// gesture binding.
        /// </summary>
        public static RoutedCommand CaptureCmd = new RoutedCommand();
        public static RoutedCommand SaveCmd = new RoutedCommand();
        public static RoutedCommand RecaptureCmd = new RoutedCommand();
        public static RoutedCommand RewriteCmd = new RoutedCommand();
        public static RoutedCommand ColorCmd = new RoutedCommand();
        public static RoutedCommand QueryCmd = new RoutedCommand();
        //設定值--------------------------------------------------------------
        private BitmapImage photoMask;
        /// <summary>
        /// Mask for the video player, read and frozen in DoLoadSettings and applied by
        /// DoSetVideoMask only when VideoMaskEnabled is set. photoMask above plays the same role
        /// for the camera view and the photo frame. Null leaves the element unmasked.
        /// </summary>
        private BitmapImage videoMask;
        /// <summary>
        /// Filled from the settings' GetTempVideoPath. DoOpenProject plays it only if the file
        /// exists, so a missing file leaves the player without a source and raises no error.
        /// </summary>
        private string VideoSource = "";
        /// <summary>
        /// Created in frmSignin_Loaded with a 100 ms interval and started by DoOpenProject only
        /// when TimeEnabled is set. It is null until frmSignin_Loaded runs, which is why Clock_Tick
        /// tests it.
        /// </summary>
        private DispatcherTimer clockTimer;   //時間顯示定時器
        /// <summary>
        /// Created only when WebcamEnabled is set, and it stops itself on its first tick, so the
        /// camera is configured once, 2000 ms after the screen is loaded. It stays null when the
        /// camera is disabled.
        /// </summary>
        private DispatcherTimer webcamTimer;   //照相機設定定時器
        /// <summary>
        /// Raw camera frame taken by the capture handler and encoded into the photo file by
        /// DoSaveData. Null means nothing has been captured, which is what the save check tests.
        /// The recapture handler and DoResetScreen set it back to null.
        /// </summary>
        private BitmapSource lastImage;
        /// <summary>
        /// Upright passport image, either cropped from a capture or handed in through DoSetData.
        /// DoPrintPassportSide turns it into PNG bytes for printing, and a null value prints
        /// without a photo.
        /// </summary>
        private BitmapSource passportBitmap;
        //照相機
        private bool WebcamEnabled;
        /// <summary>
        /// Switches capture to passport mode. After a capture the live view is hidden, the frame is
        /// cropped to PassportWidth by PassportHeight, and the crop is shown in imgPassportPhoto.
        /// Without this flag a capture stops the camera device so that the last frame stays on
        /// screen.
        /// </summary>
        private bool PassportPhotoEnabled;
        private double PhotoLeft;
        private double PhotoTop;
        /// <summary>
        /// Size of the camera control on the canvas, 640 by 480 until DoLoadSettings replaces it.
        /// The passport image is fitted inside this box. Several methods declare locals with the
        /// same names that shadow these fields, and only the this. prefix reaches the fields.
        /// </summary>
        private double PhotoWidth = 640;
        private double PhotoHeight = 480;
        /// <summary>
        /// Passport size in camera pixels, computed by DoInitPassportPhoto and used both as the
        /// crop size and as the aspect ratio when the passport image is fitted. Both stay 0 when no
        /// passport record uses a photo, the webcam box is unchecked or the resolution list is
        /// empty.
        /// </summary>
        private double PassportWidth;
        private double PassportHeight;
        private double PhotoAngle;
        /// <summary>
        /// Stored as a transparency percentage and applied as opacity = 1 - value / 100. A value of
        /// 30 gives 0.7 and a value of 0 gives a fully opaque view. The frame, video, button and
        /// field opacities follow the same rule.
        /// </summary>
        private double PhotoOpacity;
        private bool PhotoMaskEnabled;
        private bool FrameEnabled;
        private double FrameOpacity;
        //窗口大小----------------------------------------------------------------
        private double WindowLeft = 0;
        /// <summary>
        /// WindowLeft, WindowTop, WindowWidth and WindowHeight define the screen rectangle that
        /// DoSaveData captures as the window image. Full-screen mode replaces them with the origin
        /// and the primary monitor size.
        /// </summary>
        private double WindowTop = 0;
        private double WindowWidth = 1024;
        private double WindowHeight = 768;
        private bool FullScreen = true;
        //影片與時間
        private bool VideoEnabled;
        private bool VideoMaskEnabled;
        private bool TimeEnabled;
        /// <summary>
        /// Format string passed to DateTime.ToString on every clock tick.
        /// </summary>
        private string TimeFormat = "";
        /// <summary>
        /// Both quality levels go straight to JpegBitmapEncoder.QualityLevel, which accepts only 1
        /// to 100. The defaults are replaced by the settings record.
        /// </summary>
        private int PhotoJpegQuality = 100;
        private int WindowJpegQuality = 100;
        /// <summary>
        /// True only when the settings enable handwriting. Otherwise the ink canvas is hidden, and
        /// a signature is neither demanded nor written by the save step.
        /// </summary>
        private bool WriteEnabled;
        //欄位
        private bool Field1Enabled;
        /// <summary>
        /// Field1Enabled to Field10Enabled are copied from the field records. A field whose record
        /// cannot be read keeps false, so that field stays in its XAML state and is skipped by the
        /// save check.
        /// </summary>
        private bool Field2Enabled;
        private bool Field3Enabled;
        private bool Field4Enabled;
        private bool Field5Enabled;
        private bool Field6Enabled;
        private bool Field7Enabled;
        private bool Field8Enabled;
        private bool Field9Enabled;
        private bool Field10Enabled;
        /// <summary>
        /// Field1NotNull to Field10NotNull make an empty text box block saving, but
        /// imgSaveButton_Click checks them only together with the matching Enabled flag.
        /// </summary>
        private bool Field1NotNull;
        private bool Field2NotNull;
        private bool Field3NotNull;
        private bool Field4NotNull;
        private bool Field5NotNull;
        private bool Field6NotNull;
        private bool Field7NotNull;
        private bool Field8NotNull;
        private bool Field9NotNull;
        private bool Field10NotNull;
        //存檔時暫存的按鈕顯示狀態
        private bool CaptureButtonVisible;
        /// <summary>
        /// Together with CaptureButtonVisible, these fields hold a snapshot taken by
        /// imgSaveButton_Click before it hides every button for the screen capture. DoSaveData
        /// restores them right after the capture, so a button hidden by configuration stays hidden
        /// instead of being shown again.
        /// </summary>
        private bool RecaptureButtonVisible;
        private bool RewriteButtonVisible;
        private bool QueryButtonVisible;
        private bool WriteColorButtonVisible;
        private bool SaveButtonVisible;
        //列印資料
        private string PrintField1 = "";
        /// <summary>
        /// PrintField1 to PrintField10 are copied from the text boxes on the UI thread by
        /// DoPrintPassportSide. printWorker_DoWork runs on a worker thread, so it reads these plain
        /// strings rather than the controls.
        /// </summary>
        private string PrintField2 = "";
        private string PrintField3 = "";
        private string PrintField4 = "";
        private string PrintField5 = "";
        private string PrintField6 = "";
        private string PrintField7 = "";
        private string PrintField8 = "";
        private string PrintField9 = "";
        private string PrintField10 = "";
        //賓客資料
        private int GuestID;
        /// <summary>
        /// Barcode, Seat and GuestID identify the guest, are set through DoSetData and are sent
        /// with the saved record. GuestID 0 means no guest is chosen, and in query input mode the
        /// save button refuses to proceed in that state.
        /// </summary>
        private string Barcode = "";
        private string Seat = "";
        /// <summary>
        /// PNG bytes of passportBitmap, encoded on the UI thread before the print worker starts.
        /// Null when there is no passport image.
        /// </summary>
        private byte[] PrintPhoto;
        //其它參數
        private bool PhotoFileRequired = true;
        /// <summary>
        /// PhotoFileRequired, WindowFileRequired and InkFileRequired decide whether each part is
        /// produced, written to disk and sent. The photo and ink flags also make that part
        /// mandatory before saving. All three are true until DoLoadSettings replaces them.
        /// </summary>
        private bool WindowFileRequired = true;
        private bool InkFileRequired = true;
        /// <summary>
        /// Compared with App.INPUTMODE_QUERY in imgSaveButton_Click. In that mode a guest must be
        /// chosen before saving.
        /// </summary>
        private int InputMode = 1;
        /// <summary>
        /// Only the success box depends on this flag. Failure results and exceptions are always
        /// reported.
        /// </summary>
        private bool SaveSuccessfullMessage = true;
        /// <summary>
        /// Started by the OnServiceStop callback and stopped on its own first tick, so the shutdown
        /// notice and the close run about 10 ms later on this window's dispatcher rather than
        /// inside the callback.
        /// </summary>
        private DispatcherTimer serviceStopTimer;   //服務回應等待定時器
        private DispatcherTimer heartbeatTimer;   //心跳定時器
        /// <summary>
        /// One-shot timer: imgSaveButton_Click starts it, and SaveTimer_Tick stops it before
        /// saving, so the hidden buttons are rendered away before the screen is captured.
        /// </summary>
        private DispatcherTimer saveTimer;   //存檔定時器
        /// <summary>
        /// Only one print job runs at a time, because DoPrintPassportSide starts the worker only
        /// while IsBusy is false.
        /// </summary>
        private readonly BackgroundWorker printWorker = new BackgroundWorker();
        /// <summary>
        /// Side code handed to App.DoPrintPassport, set from the argument of DoPrintPassportSide.
        /// </summary>
        private int PrintSide;

        /// <summary>
        /// 建構式
        /// </summary>
        public frmSignin()
        {
            InitializeComponent();
            // The DoWork handler is attached once here, so each RunWorkerAsync call runs
            // printWorker_DoWork with the field snapshot taken just before it.
            this.printWorker.DoWork += new DoWorkEventHandler(this.printWorker_DoWork);
            //禁用輸入法
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(this, false);
        }
        //---------------------------------------------------------------------
        private void Capture_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // IsVisible is false when the element or any ancestor is hidden or collapsed, or when
            // the window is not shown. A command is therefore disabled both for buttons switched
            // off in the settings and during the save capture.
            e.CanExecute = imgCaptureButton.IsVisible;
        }

        private void Save_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = imgSaveButton.IsVisible;
        }

        private void Recapture_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = imgRecaptureButton.IsVisible;
        }

        private void Rewrite_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = imgRewriteButton.IsVisible;
        }

        private void Color_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = imgWriteColorButton.IsVisible;
        }

        private void Query_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = imgQueryButton.IsVisible;
        }

        /// <summary>
        /// 離開本機系統
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件對象</param>
        private void ExitSystem_Click(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            // The heartbeat is stopped first, so no tick can send a heartbeat for a user who is
            // being logged out. Unsubscribe or logout errors are shown, but Close is outside the
            // try block, so the window closes in every case.
            this.heartbeatTimer.Stop();
            try
            {
                App.ClientProxy.UnsubscribeFromServiceStopEvent();
                App.ClientProxy.Logout(App.UserName);
            }
            catch (Exception ex)
            {
                DevExpress.Xpf.Core.DXMessageBox.Show("錯誤：" + ex.Message, App.Title, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            this.Close();
        }

        private void frmSignin_Loaded(object sender, RoutedEventArgs e)
        {
            // Both canvases take the window's size, so the ink canvas covers the whole window.
            // DoGetInkEncoder later renders cvInk at exactly this Width and Height.
            this.cvBack.Width = this.Width;
            this.cvBack.Height = this.Height;
            this.cvInk.Width = this.Width;
            this.cvInk.Height = this.Height;

            // A configured server address connects and logs in here with the stored credentials.
            // Without one, frmLogin is shown and must supply the user name.
            if (App.ServerIP.Length > 0)
            {
                //設定系統服務客戶端
                App.ClientContext = new InstanceContext(this);
                // InstanceContext(this) makes this window the callback object of the duplex
                // channel, so the service's OnServiceStop call lands on this instance. The
                // endpoint configuration name selects the binding, and the address is replaced
                // just below.
                App.ClientProxy = new SigninService.SigninServiceClient(App.ClientContext, "NetTcpBinding_ISigninService");
                if (App.ServerIP.Contains(":") == false)
                {
                    App.ServerIP += ":8000";
                }
                string l_Address = "net.tcp://" + App.ServerIP + "/SigninService";
                App.ClientProxy.Endpoint.Address = new EndpointAddress(l_Address);
                string l_Result;
                try
                {
                    App.ClientProxy.Open();
                    // If Open or Login throws, the message is shown and the window closes. Login
                    // returns null on success, and any other string is a refusal text that is
                    // shown before closing.
                    l_Result = App.ClientProxy.Login(App.UserName, App.Password);   //進行連線動作
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show(ex.Message, App.Title, MessageBoxButton.OK, MessageBoxImage.Hand);
                    this.Close();
                    return;
                }
                if (l_Result != null)
                {
                    DevExpress.Xpf.Core.DXMessageBox.Show(l_Result, App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    this.Close();
                    return;
                }
            }
            else
            {
                // The user name is cleared before the dialog so that an empty name afterwards
                // means the dialog did not log anyone in, and the window closes.
                App.UserName = ""; //由登入畫面輸入
                App.ClientContext = new InstanceContext(this);
                frmLogin l_LoginForm = new frmLogin();
                l_LoginForm.Owner = this;
                l_LoginForm.ShowDialog();
                if (App.UserName.Length == 0)
                {
                    this.Close();
                    return;
                }
            }

            // This line is reached on both connection paths, so App.ClientProxy must already be
            // set when the login dialog is used. The subscription is what lets the service call
            // OnServiceStop.
            App.ClientProxy.SubscribeToServiceStopEvent();

            //初始化時間刷新定時器
            this.clockTimer = new DispatcherTimer(DispatcherPriority.Normal, this.Dispatcher);
            // All four timers are created before DoOpenProject runs, because DoOpenProject starts
            // clockTimer when the clock is enabled and would find it null otherwise.
            this.clockTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);  //设置定时器间隔为100毫秒
            this.clockTimer.Tick += new EventHandler(this.Clock_Tick);
            //初始化服務回應等待定時器
            this.serviceStopTimer = new DispatcherTimer(DispatcherPriority.Normal, this.Dispatcher);
            this.serviceStopTimer.Interval = new TimeSpan(0, 0, 0, 0, 10);  //设置定时器间隔为10毫秒
            this.serviceStopTimer.Tick += new EventHandler(this.ServiceStop_Tick);//服務回應逾時處理
            //初始化心跳定時器
            this.heartbeatTimer = new DispatcherTimer(DispatcherPriority.Normal, this.Dispatcher);
            this.heartbeatTimer.Interval = new TimeSpan(0, 0, 0, 60, 0);  //设置定时器间隔为60秒
            this.heartbeatTimer.Tick += new EventHandler(this.Heartbeat_Tick);//服務回應心跳
            // The heartbeat timer is the only one started here. The clock, service-stop and save
            // timers start only when their feature or event needs them.
            this.heartbeatTimer.Start();
            //初始化存檔定時器
            this.saveTimer = new DispatcherTimer(DispatcherPriority.Normal, this.Dispatcher);
            this.saveTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);  //设置定时器间隔为100毫秒
            this.saveTimer.Tick += new EventHandler(this.SaveTimer_Tick);

            // DoOpenProject catches its own exceptions, so a broken setting shows a message, but
            // the context-menu items below are still configured.
            DoOpenProject();   //載入畫面

            this.bPrintPassportFront.IsVisible = App.EnableContextMenu;
            this.bPrintPassportBack.IsVisible = App.EnableContextMenu;
            this.bExit.IsVisible = App.EnableContextMenu;
        }

        private void Heartbeat_Tick(object sender, EventArgs e)
        {
            // Nothing is sent until a user name exists. Exceptions from Heartbeat are swallowed,
            // so a lost connection shows no dialog, and the next tick 60 seconds later simply
            // tries again.
            if (App.UserName.Length == 0)
            {
                return;
            }
            try
            {
                App.ClientProxy.Heartbeat(App.UserName);
            }
            catch { }
        }

        private void ServiceStop_Tick(object sender, EventArgs e)
        {
            // The timer is stopped before the modal message box, so further ticks cannot queue
            // more notices while the box is open. Close then raises frmSignin_Closed, which stops
            // the camera and the video.
            this.serviceStopTimer.Stop();
            DevExpress.Xpf.Core.DXMessageBox.Show("服務已停止，系統將關閉", App.Title, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            this.Close();   //關閉主視窗
        }

        private void SaveTimer_Tick(object sender, EventArgs e)//存檔
        {
            // Stopping first makes this a single shot: each save click produces exactly one
            // DoSaveData call, 100 ms after the buttons were hidden.
            this.saveTimer.Stop();
            DoSaveData();
        }

        private void Clock_Tick(object sender, EventArgs e)//显示当前系统时间
        {
            if (this.clockTimer == null)
            {
                return;
            }
            this.lblTime.Text = DateTime.Now.ToString(this.TimeFormat);
        }

        /// <summary>
        /// 依主畫面的選擇設定照相機
        /// </summary>
        private void WebcamTimer_Tick(object sender, EventArgs e)
        {
            if (this.webcamTimer == null)
            {
                return;
            }
            // The tick stops its own timer, so this runs only once. In passport mode the live view
            // starts hidden, and the first capture click reveals it together with the guide.
            this.webcamTimer.Stop();
            if (this.PassportPhotoEnabled == true)
            {
                this.webcam.Visibility = Visibility.Hidden;
            }
            else
            {
                this.webcam.Visibility = Visibility.Visible;
            }
            // A device with an empty moniker is created as a fallback, so webcam.Device is not
            // null for the capture and recapture checks even when no camera is chosen.
            if (this.webcam.Device == null)
            {
                this.webcam.Device = new WebcamCap.CapDevice("");
            }

            //取得照相裝置分辨率
            int width = 0;
            int height = 0;
            // Owner must be the MainWindow, or this cast throws.
            MainWindow l_WindowMain = (MainWindow)this.Owner;
            // Both combo boxes must have values. The resolution text is split on the letter x, so
            // 1280x720 gives width 1280 and height 720, while text without two numbers throws
            // during parsing. Any fallback device is then replaced by a new one with the chosen
            // resolution and moniker.
            if ((l_WindowMain.cmbCamera.EditValue != null) && (l_WindowMain.cmbResolution.EditValue != null))
            {
                string l_StrResolution = l_WindowMain.cmbResolution.EditValue.ToString();
                string[] l_Resolution = l_StrResolution.Split('x');
                width = int.Parse(l_Resolution[0]);
                height = int.Parse(l_Resolution[1]);
                this.webcam.Device = new WebcamCap.CapDevice("");
                this.webcam.Device.SetResolution(width, height);
                string moniker = ((MainWindow)this.Owner).cmbCamera.EditValue.ToString();
                this.webcam.Device.MonikerString = moniker;
            }
        }

        /// <summary>
        /// 關閉視窗時停止照相機與影片
        /// </summary>
        private void frmSignin_Closed(object sender, EventArgs e)
        {
            // The device is stopped before the control is disposed. The video is stopped and
            // closed only when a source was set, which DoOpenProject does only if the video file
            // existed.
            if (this.webcam.Device != null)
            {
                this.webcam.Device.Stop();
                this.webcam.Dispose();
            }
            if (this.videoPlayer.Source != null)
            {
                this.videoPlayer.Stop();
                this.videoPlayer.Close();
            }
        }

        /// <summary>
        /// 載入畫面設定
        /// </summary>
        public void DoOpenProject()
        {
            // The wait cursor covers the whole load, and the finally block restores it even when a
            // step throws. An exception in any step skips every later step and shows a single
            // load-failure message.
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                // DoLoadSettings must come first, because the later steps and the branches below
                // read the camera size, placement, passport mode and mask flags that it fills in.
                DoLoadSettings();
                DoLoadFields();
                DoLoadButtons();
                DoInitPassportPhoto();
                // The camera is configured by webcamTimer two seconds later instead of here. In
                // passport mode the live view stays hidden, and the frame and mask are left to the
                // capture and recapture handlers.
                if (this.WebcamEnabled == true)
                {
                    //延遲設定照相機
                    this.webcamTimer = new DispatcherTimer(DispatcherPriority.Normal, this.Dispatcher);
                    this.webcamTimer.Interval = new TimeSpan(0, 0, 0, 0, 2000);
                    this.webcamTimer.Tick += new EventHandler(this.WebcamTimer_Tick);
                    this.webcamTimer.Start();

                    if (this.PassportPhotoEnabled == true)
                    {
                        this.webcam.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        // In normal mode the frame opacity uses the same percentage rule as the
                        // camera. The frame mask is applied only when both the frame and the photo
                        // mask are enabled.
                        if (this.FrameEnabled == true)
                        {
                            this.imgPhotoFrame.Opacity = 1.0 - (this.FrameOpacity / 100.0);
                            if ((this.PassportPhotoEnabled == true) && (this.webcam.IsVisible == false))
                            {
                                this.imgPhotoFrame.Visibility = Visibility.Hidden;
                            }
                            else
                            {
                                this.imgPhotoFrame.Visibility = Visibility.Visible;
                            }
                            if (this.PhotoMaskEnabled == true)
                            {
                                this.DoSetPhotoFrameMask();
                            }
                        }
                        else
                        {
                            this.imgPhotoFrame.Visibility = Visibility.Hidden;
                        }
                        // The camera's own mask is applied separately from the frame mask, so it
                        // is used even when the frame is disabled.
                        if (this.PhotoMaskEnabled == true)
                        {
                            this.DoSetWebcamMask();
                        }
                    }
                }
                else
                {
                    // With the camera disabled the frame is always hidden, whatever its own
                    // setting says.
                    this.imgPhotoFrame.Visibility = Visibility.Hidden;
                }
                //開啟影片
                if (this.VideoEnabled == true)
                {
                    // The video source is set only for an existing file. The mask is applied
                    // whenever VideoMaskEnabled is set, even if no file could be played.
                    if (File.Exists(this.VideoSource) == true)
                    {
                        this.videoPlayer.Source = new Uri(this.VideoSource);
                        this.videoPlayer.Play();
                    }
                    if (this.VideoMaskEnabled == true)
                    {
                        this.DoSetVideoMask();
                    }
                }
                if (this.TimeEnabled == true)
                {
                    // The clock label is made visible only here, so with the time disabled it
                    // keeps its XAML visibility and clockTimer never runs.
                    this.clockTimer.Start();
                    this.lblTime.Visibility = Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                DevExpress.Xpf.Core.DXMessageBox.Show("載入畫面失敗：" + ex.Message, App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// 依照片尺寸與分辨率設定證件照大小
        /// </summary>
        private void DoInitPassportPhoto()
        {
            // Passport record 1 is read first and record 2 only if record 1 does not use a photo,
            // so the first record with UsePhoto supplies the size. The locals PhotoWidth and
            // PhotoHeight shadow the fields of the same names.
            bool UsePhoto = false;
            double PhotoWidth = 0;
            double PhotoHeight = 0;
            PassportData.PassportRecord l_Passport = new PassportData.PassportRecord();
            l_Passport.OpenReaderFor(1);
            l_Passport.ReadRecord();
            if (l_Passport.UsePhoto == true)
            {
                UsePhoto = true;
                PhotoWidth = l_Passport.PhotoWidth;
                PhotoHeight = l_Passport.PhotoHeight;
            }
            l_Passport.CloseReader();
            if (UsePhoto == false)
            {
                l_Passport = new PassportData.PassportRecord();
                l_Passport.OpenReaderFor(2);
                l_Passport.ReadRecord();
                if (l_Passport.UsePhoto == true)
                {
                    UsePhoto = true;
                    PhotoWidth = l_Passport.PhotoWidth;
                    PhotoHeight = l_Passport.PhotoHeight;
                }
                l_Passport.CloseReader();
            }
            if (UsePhoto == false)
            {
                return;
            }
            double width = 0;
            double height = 0;
            MainWindow l_WindowMain = (MainWindow)this.Owner;
            // With the webcam unchecked or no resolution listed, the method returns and leaves
            // PassportWidth and PassportHeight unchanged, which is 0 on first load.
            if ((l_WindowMain.chkWebcamEnabled.IsChecked.Value == false) || (l_WindowMain.cmbResolution.Items.Count == 0))
            {
                return;
            }
            string strResolution = l_WindowMain.cmbResolution.Text.Trim();
            string[] l_Resolution = strResolution.Split('x');

            // The resolution text is parsed here from the combo box's Text, whereas
            // WebcamTimer_Tick reads its EditValue.
            width = int.Parse(l_Resolution[0]);
            height = int.Parse(l_Resolution[1]);
            // Both sides are divided by App.MMperPixel, so the height-to-width ratio computed next
            // is the same as that of the record's values.
            PhotoWidth /= App.MMperPixel;	//Photo寬pixel
            PhotoHeight /= App.MMperPixel;	//Photo高pixel
            double Scale = PhotoHeight / PhotoWidth;//高/寬
            // The passport shape is fitted inside the camera resolution. For a 35 by 45 record and
            // a 640 by 480 camera, Scale is about 1.286, which is greater than 0.75, so the height
            // becomes 480 and the width about 373.3.
            if (Scale > height / width)
            {
                PhotoHeight = height;
                PhotoWidth = PhotoHeight / Scale;
            }
            else
            {
                PhotoWidth = width;
                PhotoHeight = PhotoWidth * Scale;
            }

            // These sizes are in camera pixels and become the crop rectangle size in the capture
            // handler.
            this.PassportWidth = PhotoWidth;
            this.PassportHeight = PhotoHeight;

            // The same shape is fitted a second time, now into the on-screen camera box. A 400 by
            // 300 box gives a height of 300 and a width of about 233.3 for the 1.286 ratio.
            if (Scale > this.PhotoHeight / this.PhotoWidth)
            {
                PhotoHeight = this.PhotoHeight;
                PhotoWidth = PhotoHeight / Scale;
            }
            else
            {
                PhotoWidth = this.PhotoWidth;
                PhotoHeight = PhotoWidth * Scale;
            }

            this.imgPassportPhoto.Width = PhotoWidth;
            this.imgPassportPhoto.Height = PhotoHeight;
            // The image is centred on the camera box. With the numbers above, its left edge sits
            // (400 - 233.3) / 2, about 83.3, to the right of the camera's left edge.
            Canvas.SetLeft(this.imgPassportPhoto, Canvas.GetLeft(this.webcam) + (this.webcam.Width - this.imgPassportPhoto.Width) / 2);
            Canvas.SetTop(this.imgPassportPhoto, Canvas.GetTop(this.webcam) + (this.webcam.Height - this.imgPassportPhoto.Height) / 2);
        }

        /// <summary>
        /// 讀取畫面設定
        /// </summary>
        private void DoLoadSettings()
        {
            BitmapImage img = null;
            // Reads a single settings record and copies its values into the fields and controls:
            // camera, frame, window rectangle, background, video, clock, ink and save options.
            PhotoBooth.BoothSettings l_Setting = new PhotoBooth.BoothSettings();
            l_Setting.OpenReader();
            l_Setting.LoadRecord();
            //照像機設定------------------------------------------------------------
            this.WebcamEnabled = l_Setting.WebcamEnabled;
            this.PassportPhotoEnabled = l_Setting.PassportPhotoEnabled;
            this.PhotoLeft = l_Setting.PhotoLeft;
            this.PhotoTop = l_Setting.PhotoTop;
            this.PhotoWidth = l_Setting.PhotoWidth;
            this.PhotoHeight = l_Setting.PhotoHeight;
            this.PhotoAngle = l_Setting.PhotoAngle;
            this.PhotoOpacity = l_Setting.PhotoOpacity;
            this.PhotoMaskEnabled = l_Setting.PhotoMaskEnabled;
            this.photoMask = l_Setting.PhotoMaskPicture;

            //图片位置
            Canvas.SetLeft(this.webcam, this.PhotoLeft);
            Canvas.SetTop(this.webcam, this.PhotoTop);
            this.webcam.Width = this.PhotoWidth;
            this.webcam.Height = this.PhotoHeight;
            //图片角度
            this.webcam.Rotation = this.PhotoAngle;
            //图片透明度
            this.webcam.Opacity = 1.0 - (this.PhotoOpacity / 100.0);
            //图片翻轉與旋轉
            this.webcam.RenderTransform = null;
            // ScaleTransform(1, -1) mirrors the view about its top edge, and the translation by
            // Height moves it back into its own rectangle, so a point at y = 10 in a 300-high box
            // ends up at y = 290. The camera picture is therefore shown upside down in place, and
            // the rotation by PhotoAngle is applied after the flip.
            TransformGroup l_tg = new TransformGroup();
            l_tg.Children.Add(new ScaleTransform(1.0, -1.0));
            l_tg.Children.Add(new TranslateTransform(0.0, webcam.Height));
            l_tg.Children.Add(new RotateTransform(webcam.Rotation));
            this.webcam.RenderTransform = l_tg;
            l_tg = null;
            // Freezing makes the bitmap immutable and usable from any thread. The CanFreeze test
            // skips bitmaps that cannot be frozen instead of letting Freeze throw. The same
            // pattern is used for the frame, background and video mask.
            if ((this.photoMask != null) && (this.photoMask.CanFreeze == true))
            {
                this.photoMask.Freeze();
            }

            //照片框訊息--------------------------------------------------------
            this.FrameEnabled = l_Setting.FrameEnabled;
            // The frame picture and its opacity are read only when the frame is enabled. Otherwise
            // imgPhotoFrame keeps its XAML source, and FrameOpacity stays 0.
            if (l_Setting.FrameEnabled == true)
            {
                img = l_Setting.FramePicture;
                if ((img != null) && (img.CanFreeze == true))
                {
                    img.Freeze();
                }
                this.imgPhotoFrame.Source = img;
                this.FrameOpacity = l_Setting.FrameOpacity;
            }

            //窗口大小的設置---------------------------------------------
            this.FullScreen = l_Setting.FullScreen;
            if (l_Setting.FullScreen == true)
            {
                this.WindowLeft = 0.0;
                this.WindowTop = 0.0;
                // Full screen uses the primary monitor's size in pixels, as reported by Windows
                // Forms, as the capture rectangle.
                this.WindowWidth = System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Width;
                this.WindowHeight = System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Height;
            }
            else
            {
                this.WindowLeft = l_Setting.WindowLeft;
                this.WindowTop = l_Setting.WindowTop;
                this.WindowWidth = l_Setting.WindowWidth;
                this.WindowHeight = l_Setting.WindowHeight;
            }
            // ConvertFromString throws on an unparseable colour string. DoOpenProject catches the
            // exception, but then the rest of this method and the later load steps are skipped.
            Color l_Color = (Color)ColorConverter.ConvertFromString(l_Setting.BackColor);
            this.Background = new SolidColorBrush(l_Color);

            //底图设置------------------------
            img = l_Setting.BackPicture;
            if ((img != null) && (img.CanFreeze == true))
            {
                img.Freeze();
            }
            this.imgBack.Source = img;
            //影片訊息--------------------
            this.VideoEnabled = l_Setting.VideoEnabled;
            // The video position, size, rotation and opacity are applied whether or not the video
            // is enabled. Only playback depends on VideoEnabled.
            Canvas.SetLeft(this.videoPlayer, l_Setting.VideoLeft);
            Canvas.SetTop(this.videoPlayer, l_Setting.VideoTop);
            this.videoPlayer.Width = l_Setting.VideoWidth;
            this.videoPlayer.Height = l_Setting.VideoHeight;
            this.videoPlayer.RenderTransform = new RotateTransform(l_Setting.VideoAngle);
            this.videoPlayer.Opacity = 1.0 - (l_Setting.VideoOpacity / 100.0);
            this.VideoMaskEnabled = l_Setting.VideoMaskEnabled;
            img = l_Setting.VideoMaskPicture;
            if ((img != null) && (img.CanFreeze == true))
            {
                img.Freeze();
            }
            this.videoMask = img;

            this.VideoSource = l_Setting.GetTempVideoPath();

            this.PhotoJpegQuality = l_Setting.PhotoJpegQuality;
            this.WindowJpegQuality = l_Setting.WindowJpegQuality;

            //時間-------------------------------------------------------
            this.TimeEnabled = l_Setting.TimeEnabled;
            this.TimeFormat = l_Setting.TimeFormat;
            Canvas.SetLeft(this.lblTime, l_Setting.TimeLeft);
            Canvas.SetTop(this.lblTime, l_Setting.TimeTop);
            this.lblTime.RenderTransform = new RotateTransform(l_Setting.TimeAngle);
            this.lblTime.FontFamily = new System.Windows.Media.FontFamily(l_Setting.TimeFontName);
            this.lblTime.FontSize = l_Setting.TimeFontSize;
            if (l_Setting.TimeFontBold == true)
            {
                this.lblTime.FontWeight = FontWeights.Bold;
            }
            else
            {
                this.lblTime.FontWeight = FontWeights.Normal;
            }
            if (l_Setting.TimeFontItalic == true)
            {
                this.lblTime.FontStyle = FontStyles.Italic;
            }
            else
            {
                this.lblTime.FontStyle = FontStyles.Normal;
            }
            l_Color = (Color)ColorConverter.ConvertFromString(l_Setting.TimeColor);
            this.lblTime.Foreground = new System.Windows.Media.SolidColorBrush(l_Color);
            //手寫開關---------------------------------------------------------------
            if (l_Setting.WriteEnabled == true)
            {
                this.WriteEnabled = true;
                this.cvInk.DefaultDrawingAttributes.Width = l_Setting.WriteWidth;
                this.cvInk.DefaultDrawingAttributes.Height = l_Setting.WriteHeight;
                // StylusTip 0 selects an ellipse tip, and every other value selects a rectangle
                // tip. Colour indexes 0 to 7 pick WriteColor1 to WriteColor8, and an index outside
                // that range keeps the ink canvas's existing default colour.
                this.cvInk.DefaultDrawingAttributes.StylusTip = (l_Setting.StylusTip == 0) ? StylusTip.Ellipse : StylusTip.Rectangle;
                switch (l_Setting.DefaultWriteColorIndex)
                {
                    case 0:
                        this.cvInk.DefaultDrawingAttributes.Color = (Color)ColorConverter.ConvertFromString(l_Setting.WriteColor1);
                        break;
                    case 1:
                        this.cvInk.DefaultDrawingAttributes.Color = (Color)ColorConverter.ConvertFromString(l_Setting.WriteColor2);
                        break;
                    case 2:
                        this.cvInk.DefaultDrawingAttributes.Color = (Color)ColorConverter.ConvertFromString(l_Setting.WriteColor3);
                        break;
                    case 3:
                        this.cvInk.DefaultDrawingAttributes.Color = (Color)ColorConverter.ConvertFromString(l_Setting.WriteColor4);
                        break;
                    case 4:
                        this.cvInk.DefaultDrawingAttributes.Color = (Color)ColorConverter.ConvertFromString(l_Setting.WriteColor5);
                        break;
                    case 5:
                        this.cvInk.DefaultDrawingAttributes.Color = (Color)ColorConverter.ConvertFromString(l_Setting.WriteColor6);
                        break;
                    case 6:
                        this.cvInk.DefaultDrawingAttributes.Color = (Color)ColorConverter.ConvertFromString(l_Setting.WriteColor7);
                        break;
                    case 7:
                        this.cvInk.DefaultDrawingAttributes.Color = (Color)ColorConverter.ConvertFromString(l_Setting.WriteColor8);
                        break;
                }
            }
            else
            {
                // With handwriting off the canvas is only hidden. WriteEnabled stays false, so the
                // save check and DoSaveData skip the signature.
                this.cvInk.Visibility = Visibility.Hidden;
            }
            //其它參數設定---------------------------------------------------------
            this.PhotoFileRequired = l_Setting.PhotoFileRequired;
            this.WindowFileRequired = l_Setting.WindowFileRequired;
            this.InkFileRequired = l_Setting.InkFileRequired;
            this.InputMode = l_Setting.InputMode;
            this.SaveSuccessfullMessage = l_Setting.SaveSuccessfullMessage;
            l_Setting.CloseReader();
            l_Setting = null;
        }

        /// <summary>
        /// 載入按鈕設定
        /// </summary>
        private void DoLoadButtons()
        {
            // All six buttons follow the same pattern. A button is configured only when its record
            // can be read and is marked visible, and otherwise it stays exactly as the XAML
            // defines it. The Owner cast throws if the owner is not a MainWindow.
            MainWindow l_WindowMain = (MainWindow)this.Owner;
            Storage.ButtonRecord l_Button = new Storage.ButtonRecord();
            //拍照button-----------------------------------------------------------
            l_Button.QueryRecord(App.CaptureButtonID);
            if ((l_Button.ReadRecord() == true) && (l_Button.Visible == true))
            {
                this.imgCaptureButton.Source = l_Button.Picture;
                if (l_Button.Picture != null)
                {
                    // A button takes its picture's pixel size. Without a picture it keeps its XAML
                    // size, but its position, opacity and style are still applied.
                    this.imgCaptureButton.Width = l_Button.Picture.PixelWidth;
                    this.imgCaptureButton.Height = l_Button.Picture.PixelHeight;
                }
                Canvas.SetLeft(this.imgCaptureButton, l_Button.Left);
                Canvas.SetTop(this.imgCaptureButton, l_Button.Top);
                this.imgCaptureButton.Opacity = 1.0 - (l_Button.Opacity / 100.0);
                this.imgCaptureButton.Style = l_WindowMain.DoParseButtonStyle(l_Button.GetAnimationStyle());
            }
            l_Button.CloseReader();
            l_Button = null;
            //重拍button-----------------------------------------------------------
            l_Button = new Storage.ButtonRecord();
            l_Button.QueryRecord(App.RecaptureButtonID);
            if ((l_Button.ReadRecord() == true) && (l_Button.Visible == true))
            {
                this.imgRecaptureButton.Source = l_Button.Picture;
                if (l_Button.Picture != null)
                {
                    this.imgRecaptureButton.Width = l_Button.Picture.PixelWidth;
                    this.imgRecaptureButton.Height = l_Button.Picture.PixelHeight;
                }
                Canvas.SetLeft(this.imgRecaptureButton, l_Button.Left);
                Canvas.SetTop(this.imgRecaptureButton, l_Button.Top);
                this.imgRecaptureButton.Opacity = 1.0 - (l_Button.Opacity / 100.0);
                this.imgRecaptureButton.Style = l_WindowMain.DoParseButtonStyle(l_Button.GetAnimationStyle());
            }
            l_Button.CloseReader();
            l_Button = null;
            //顏色button-----------------------------------------------------------
            l_Button = new Storage.ButtonRecord();
            l_Button.QueryRecord(App.WriteColorButtonID);
            if ((l_Button.ReadRecord() == true) && (l_Button.Visible == true))
            {
                this.imgWriteColorButton.Source = l_Button.Picture;
                if (l_Button.Picture != null)
                {
                    this.imgWriteColorButton.Width = l_Button.Picture.PixelWidth;
                    this.imgWriteColorButton.Height = l_Button.Picture.PixelHeight;
                }
                Canvas.SetLeft(this.imgWriteColorButton, l_Button.Left);
                Canvas.SetTop(this.imgWriteColorButton, l_Button.Top);
                this.imgWriteColorButton.Opacity = 1.0 - (l_Button.Opacity / 100.0);
                this.imgWriteColorButton.Style = l_WindowMain.DoParseButtonStyle(l_Button.GetAnimationStyle());
            }
            l_Button.CloseReader();
            l_Button = null;
            //重寫button-----------------------------------------------------------
            l_Button = new Storage.ButtonRecord();
            l_Button.QueryRecord(App.RewriteButtonID);
            if ((l_Button.ReadRecord() == true) && (l_Button.Visible == true))
            {
                this.imgRewriteButton.Source = l_Button.Picture;
                if (l_Button.Picture != null)
                {
                    this.imgRewriteButton.Width = l_Button.Picture.PixelWidth;
                    this.imgRewriteButton.Height = l_Button.Picture.PixelHeight;
                }
                Canvas.SetLeft(this.imgRewriteButton, l_Button.Left);
                Canvas.SetTop(this.imgRewriteButton, l_Button.Top);
                this.imgRewriteButton.Opacity = 1.0 - (l_Button.Opacity / 100.0);
                this.imgRewriteButton.Style = l_WindowMain.DoParseButtonStyle(l_Button.GetAnimationStyle());
            }
            l_Button.CloseReader();
            l_Button = null;
            //存檔button-----------------------------------------------------------
            l_Button = new Storage.ButtonRecord();
            l_Button.QueryRecord(App.SaveButtonID);
            if ((l_Button.ReadRecord() == true) && (l_Button.Visible == true))
            {
                this.imgSaveButton.Source = l_Button.Picture;
                if (l_Button.Picture != null)
                {
                    this.imgSaveButton.Width = l_Button.Picture.PixelWidth;
                    this.imgSaveButton.Height = l_Button.Picture.PixelHeight;
                }
                Canvas.SetLeft(this.imgSaveButton, l_Button.Left);
                Canvas.SetTop(this.imgSaveButton, l_Button.Top);
                this.imgSaveButton.Opacity = 1.0 - (l_Button.Opacity / 100.0);
                this.imgSaveButton.Style = l_WindowMain.DoParseButtonStyle(l_Button.GetAnimationStyle());
            }
            l_Button.CloseReader();
            l_Button = null;
            //詢問button-----------------------------------------------------------
            l_Button = new Storage.ButtonRecord();
            l_Button.QueryRecord(App.QueryButtonID);
            if ((l_Button.ReadRecord() == true) && (l_Button.Visible == true))
            {
                this.imgQueryButton.Source = l_Button.Picture;
                if (l_Button.Picture != null)
                {
                    this.imgQueryButton.Width = l_Button.Picture.PixelWidth;
                    this.imgQueryButton.Height = l_Button.Picture.PixelHeight;
                }
                Canvas.SetLeft(this.imgQueryButton, l_Button.Left);
                Canvas.SetTop(this.imgQueryButton, l_Button.Top);
                this.imgQueryButton.Opacity = 1.0 - (l_Button.Opacity / 100.0);
                this.imgQueryButton.Style = l_WindowMain.DoParseButtonStyle(l_Button.GetAnimationStyle());
            }
            l_Button.CloseReader();
            l_Button = null;
        }

        /// <summary>
        /// 載入欄位設定
        /// </summary>
        private void DoLoadFields()
        {
            FieldSettings.FieldRecord l_Field = new FieldSettings.FieldRecord();
            // All ten fields follow the same pattern. A field is shown only when its record is
            // read and enabled, and a disabled field keeps its XAML visibility.
            l_Field.QueryRecord(App.FieldID1);
            if (l_Field.ReadRecord() == true)
            {
                this.Field1Enabled = l_Field.FieldEnabled;
                this.Field1NotNull = l_Field.FieldNotNull;
                if (this.Field1Enabled == true)
                {
                    this.txtField1.Visibility = Visibility.Visible;
                    Canvas.SetLeft(this.txtField1, l_Field.FieldLeft);
                    Canvas.SetTop(this.txtField1, l_Field.FieldTop);
                    this.txtField1.Width = l_Field.FieldWidth;
                    this.txtField1.Height = l_Field.FieldHeight;
                    // These three window resources are shared by all fields and written by each
                    // enabled field in turn, so after the method they hold the values of the last
                    // enabled field, the one with the highest number.
                    this.Resources["BorderColor"] = (Color)ColorConverter.ConvertFromString(l_Field.BorderColor);
                    this.Resources["BorderThickness"] = new Thickness(l_Field.BorderThickness);
                    this.Resources["CornerRadius"] = new CornerRadius(l_Field.CornerRadius);
                    this.txtField1.Opacity = 1.0 - (l_Field.FieldOpacity / 100.0);
                    this.txtField1.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(l_Field.FieldForeColor));
                    this.txtField1.FontFamily = new System.Windows.Media.FontFamily(l_Field.FieldFontName);
                    this.txtField1.FontSize = l_Field.FieldFontSize;
                    this.txtField1.FontWeight = (l_Field.FieldFontBold == true) ? FontWeights.Bold : FontWeights.Normal;
                    this.txtField1.FontStyle = (l_Field.FieldFontItalic == true) ? FontStyles.Italic : FontStyles.Normal;

                    // A header is shown only for an enabled field. Its Text also names the field
                    // in the save check's message, so a field without a visible header is named by
                    // whatever text the XAML gives that header.
                    if (l_Field.HeaderVisible == true)
                    {
                        this.tbHeader1.Visibility = Visibility.Visible;
                        this.tbHeader1.Text = l_Field.HeaderText;
                        Canvas.SetLeft(this.tbHeader1, l_Field.HeaderLeft);
                        Canvas.SetTop(this.tbHeader1, l_Field.HeaderTop);
                        this.tbHeader1.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(l_Field.HeaderColor));
                        this.tbHeader1.FontFamily = new System.Windows.Media.FontFamily(l_Field.HeaderFontName);
                        this.tbHeader1.FontSize = l_Field.HeaderFontSize;
                        this.tbHeader1.FontWeight = (l_Field.HeaderFontBold == true) ? FontWeights.Bold : FontWeights.Normal;
                        this.tbHeader1.FontStyle = (l_Field.HeaderFontItalic == true) ? FontStyles.Italic : FontStyles.Normal;
                    }
                }
            }
            l_Field.CloseReader();
            l_Field = null;
            //field2--------------------------------------------------
            l_Field = new FieldSettings.FieldRecord();
            l_Field.QueryRecord(App.FieldID2);
            if (l_Field.ReadRecord() == true)
            {
                this.Field2Enabled = l_Field.FieldEnabled;
                this.Field2NotNull = l_Field.FieldNotNull;
                if (this.Field2Enabled == true)
                {
                    this.txtField2.Visibility = Visibility.Visible;
                    Canvas.SetLeft(this.txtField2, l_Field.FieldLeft);
                    Canvas.SetTop(this.txtField2, l_Field.FieldTop);
                    this.txtField2.Width = l_Field.FieldWidth;
                    this.txtField2.Height = l_Field.FieldHeight;
                    this.Resources["BorderColor"] = (Color)ColorConverter.ConvertFromString(l_Field.BorderColor);
                    this.Resources["BorderThickness"] = new Thickness(l_Field.BorderThickness);
                    this.Resources["CornerRadius"] = new CornerRadius(l_Field.CornerRadius);
                    this.txtField2.Opacity = 1.0 - (l_Field.FieldOpacity / 100.0);
                    this.txtField2.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(l_Field.FieldForeColor));
                    this.txtField2.FontFamily = new System.Windows.Media.FontFamily(l_Field.FieldFontName);
                    this.txtField2.FontSize = l_Field.FieldFontSize;
                    this.txtField2.FontWeight = (l_Field.FieldFontBold == true) ? FontWeights.Bold : FontWeights.Normal;
                    this.txtField2.FontStyle = (l_Field.FieldFontItalic == true) ? FontStyles.Italic : FontStyles.Normal;

                    if (l_Field.HeaderVisible == true)
                    {
                        this.tbHeader2.Visibility = Visibility.Visible;
                        this.tbHeader2.Text = l_Field.HeaderText;
                        Canvas.SetLeft(this.tbHeader2, l_Field.HeaderLeft);
                        Canvas.SetTop(this.tbHeader2, l_Field.HeaderTop);
                        this.tbHeader2.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(l_Field.HeaderColor));
                        this.tbHeader2.FontFamily = new System.Windows.Media.FontFamily(l_Field.HeaderFontName);
                        this.tbHeader2.FontSize = l_Field.HeaderFontSize;
                        this.tbHeader2.FontWeight = (l_Field.HeaderFontBold == true) ? FontWeights.Bold : FontWeights.Normal;
                        this.tbHeader2.FontStyle = (l_Field.HeaderFontItalic == true) ? FontStyles.Italic : FontStyles.Normal;
                    }
                }
            }
            l_Field.CloseReader();
            l_Field = null;
            //field3--------------------------------------------------
            l_Field = new FieldSettings.FieldRecord();
            l_Field.QueryRecord(App.FieldID3);
            if (l_Field.ReadRecord() == true)
            {
                this.Field3Enabled = l_Field.FieldEnabled;
                this.Field3NotNull = l_Field.FieldNotNull;
                if (this.Field3Enabled == true)
                {
                    this.txtField3.Visibility = Visibility.Visible;
                    Canvas.SetLeft(this.txtField3, l_Field.FieldLeft);
                    Canvas.SetTop(this.txtField3, l_Field.FieldTop);
                    this.txtField3.Width = l_Field.FieldWidth;
                    this.txtField3.Height = l_Field.FieldHeight;
                    this.Resources["BorderColor"] = (Color)ColorConverter.ConvertFromString(l_Field.BorderColor);
                    this.Resources["BorderThickness"] = new Thickness(l_Field.BorderThickness);
                    this.Resources["CornerRadius"] = new CornerRadius(l_Field.CornerRadius);
                    this.txtField3.Opacity = 1.0 - (l_Field.FieldOpacity / 100.0);
                    this.txtField3.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(l_Field.FieldForeColor));
                    this.txtField3.FontFamily = new System.Windows.Media.FontFamily(l_Field.FieldFontName);
                    this.txtField3.FontSize = l_Field.FieldFontSize;
                    this.txtField3.FontWeight = (l_Field.FieldFontBold == true) ? FontWeights.Bold : FontWeights.Normal;
                    this.txtField3.FontStyle = (l_Field.FieldFontItalic == true) ? FontStyles.Italic : FontStyles.Normal;

                    if (l_Field.HeaderVisible == true)
                    {
                        this.tbHeader3.Visibility = Visibility.Visible;
                        this.tbHeader3.Text = l_Field.HeaderText;
                        Canvas.SetLeft(this.tbHeader3, l_Field.HeaderLeft);
                        Canvas.SetTop(this.tbHeader3, l_Field.HeaderTop);
                        this.tbHeader3.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(l_Field.HeaderColor));
                        this.tbHeader3.FontFamily = new System.Windows.Media.FontFamily(l_Field.HeaderFontName);
                        this.tbHeader3.FontSize = l_Field.HeaderFontSize;
                        this.tbHeader3.FontWeight = (l_Field.HeaderFontBold == true) ? FontWeights.Bold : FontWeights.Normal;
                        this.tbHeader3.FontStyle = (l_Field.HeaderFontItalic == true) ? FontStyles.Italic : FontStyles.Normal;
                    }
                }
            }
            l_Field.CloseReader();
            l_Field = null;
            //field4--------------------------------------------------
            l_Field = new FieldSettings.FieldRecord();
            l_Field.QueryRecord(App.FieldID4);
            if (l_Field.ReadRecord() == true)
            {
                this.Field4Enabled = l_Field.FieldEnabled;
                this.Field4NotNull = l_Field.FieldNotNull;
                if (this.Field4Enabled == true)
                {
                    this.txtField4.Visibility = Visibility.Visible;
                    Canvas.SetLeft(this.txtField4, l_Field.FieldLeft);
                    Canvas.SetTop(this.txtField4, l_Field.FieldTop);
                    this.txtField4.Width = l_Field.FieldWidth;
                    this.txtField4.Height = l_Field.FieldHeight;
                    this.Resources["BorderColor"] = (Color)ColorConverter.ConvertFromString(l_Field.BorderColor);
                    this.Resources["BorderThickness"] = new Thickness(l_Field.BorderThickness);
                    this.Resources["CornerRadius"] = new CornerRadius(l_Field.CornerRadius);
                    this.txtField4.Opacity = 1.0 - (l_Field.FieldOpacity / 100.0);
                    this.txtField4.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(l_Field.FieldForeColor));
                    this.txtField4.FontFamily = new System.Windows.Media.FontFamily(l_Field.FieldFontName);
                    this.txtField4.FontSize = l_Field.FieldFontSize;
                    this.txtField4.FontWeight = (l_Field.FieldFontBold == true) ? FontWeights.Bold : FontWeights.Normal;
                    this.txtField4.FontStyle = (l_Field.FieldFontItalic == true) ? FontStyles.Italic : FontStyles.Normal;

                    if (l_Field.HeaderVisible == true)
                    {
                        this.tbHeader4.Visibility = Visibility.Visible;
                        this.tbHeader4.Text = l_Field.HeaderText;
                        Canvas.SetLeft(this.tbHeader4, l_Field.HeaderLeft);
                        Canvas.SetTop(this.tbHeader4, l_Field.HeaderTop);
                        this.tbHeader4.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(l_Field.HeaderColor));
                        this.tbHeader4.FontFamily = new System.Windows.Media.FontFamily(l_Field.HeaderFontName);
                        this.tbHeader4.FontSize = l_Field.HeaderFontSize;
                        this.tbHeader4.FontWeight = (l_Field.HeaderFontBold == true) ? FontWeights.Bold : FontWeights.Normal;
                        this.tbHeader4.FontStyle = (l_Field.HeaderFontItalic == true) ? FontStyles.Italic : FontStyles.Normal;
                    }
                }
            }
            l_Field.CloseReader();
            l_Field = null;
            //field5--------------------------------------------------
            l_Field = new FieldSettings.FieldRecord();
            l_Field.QueryRecord(App.FieldID5);
            if (l_Field.ReadRecord() == true)
            {
                this.Field5Enabled = l_Field.FieldEnabled;
                this.Field5NotNull = l_Field.FieldNotNull;
                if (this.Field5Enabled == true)
                {
                    this.txtField5.Visibility = Visibility.Visible;
                    Canvas.SetLeft(this.txtField5, l_Field.FieldLeft);
                    Canvas.SetTop(this.txtField5, l_Field.FieldTop);
                    this.txtField5.Width = l_Field.FieldWidth;
                    this.txtField5.Height = l_Field.FieldHeight;
                    this.Resources["BorderColor"] = (Color)ColorConverter.ConvertFromString(l_Field.BorderColor);
                    this.Resources["BorderThickness"] = new Thickness(l_Field.BorderThickness);
                    this.Resources["CornerRadius"] = new CornerRadius(l_Field.CornerRadius);
                    this.txtField5.Opacity = 1.0 - (l_Field.FieldOpacity / 100.0);
                    this.txtField5.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(l_Field.FieldForeColor));
                    this.txtField5.FontFamily = new System.Windows.Media.FontFamily(l_Field.FieldFontName);
                    this.txtField5.FontSize = l_Field.FieldFontSize;
                    this.txtField5.FontWeight = (l_Field.FieldFontBold == true) ? FontWeights.Bold : FontWeights.Normal;
                    this.txtField5.FontStyle = (l_Field.FieldFontItalic == true) ? FontStyles.Italic : FontStyles.Normal;

                    if (l_Field.HeaderVisible == true)
                    {
                        this.tbHeader5.Visibility = Visibility.Visible;
                        this.tbHeader5.Text = l_Field.HeaderText;
                        Canvas.SetLeft(this.tbHeader5, l_Field.HeaderLeft);
                        Canvas.SetTop(this.tbHeader5, l_Field.HeaderTop);
                        this.tbHeader5.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(l_Field.HeaderColor));
                        this.tbHeader5.FontFamily = new System.Windows.Media.FontFamily(l_Field.HeaderFontName);
                        this.tbHeader5.FontSize = l_Field.HeaderFontSize;
                        this.tbHeader5.FontWeight = (l_Field.HeaderFontBold == true) ? FontWeights.Bold : FontWeights.Normal;
                        this.tbHeader5.FontStyle = (l_Field.HeaderFontItalic == true) ? FontStyles.Italic : FontStyles.Normal;
                    }
                }
            }
            l_Field.CloseReader();
            l_Field = null;
            //field6--------------------------------------------------
            l_Field = new FieldSettings.FieldRecord();
            l_Field.QueryRecord(App.FieldID6);
            if (l_Field.ReadRecord() == true)
            {
                this.Field6Enabled = l_Field.FieldEnabled;
                this.Field6NotNull = l_Field.FieldNotNull;
                if (this.Field6Enabled == true)
                {
                    this.txtField6.Visibility = Visibility.Visible;
                    Canvas.SetLeft(this.txtField6, l_Field.FieldLeft);
                    Canvas.SetTop(this.txtField6, l_Field.FieldTop);
                    this.txtField6.Width = l_Field.FieldWidth;
                    this.txtField6.Height = l_Field.FieldHeight;
                    this.Resources["BorderColor"] = (Color)ColorConverter.ConvertFromString(l_Field.BorderColor);
                    this.Resources["BorderThickness"] = new Thickness(l_Field.BorderThickness);
                    this.Resources["CornerRadius"] = new CornerRadius(l_Field.CornerRadius);
                    this.txtField6.Opacity = 1.0 - (l_Field.FieldOpacity / 100.0);
                    this.txtField6.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(l_Field.FieldForeColor));
                    this.txtField6.FontFamily = new System.Windows.Media.FontFamily(l_Field.FieldFontName);
                    this.txtField6.FontSize = l_Field.FieldFontSize;
                    this.txtField6.FontWeight = (l_Field.FieldFontBold == true) ? FontWeights.Bold : FontWeights.Normal;
                    this.txtField6.FontStyle = (l_Field.FieldFontItalic == true) ? FontStyles.Italic : FontStyles.Normal;

                    if (l_Field.HeaderVisible == true)
                    {
                        this.tbHeader6.Visibility = Visibility.Visible;
                        this.tbHeader6.Text = l_Field.HeaderText;
                        Canvas.SetLeft(this.tbHeader6, l_Field.HeaderLeft);
                        Canvas.SetTop(this.tbHeader6, l_Field.HeaderTop);
                        this.tbHeader6.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(l_Field.HeaderColor));
                        this.tbHeader6.FontFamily = new System.Windows.Media.FontFamily(l_Field.HeaderFontName);
                        this.tbHeader6.FontSize = l_Field.HeaderFontSize;
                        this.tbHeader6.FontWeight = (l_Field.HeaderFontBold == true) ? FontWeights.Bold : FontWeights.Normal;
                        this.tbHeader6.FontStyle = (l_Field.HeaderFontItalic == true) ? FontStyles.Italic : FontStyles.Normal;
                    }
                }
            }
            l_Field.CloseReader();
            l_Field = null;
            //field7--------------------------------------------------
            l_Field = new FieldSettings.FieldRecord();
            l_Field.QueryRecord(App.FieldID7);
            if (l_Field.ReadRecord() == true)
            {
                this.Field7Enabled = l_Field.FieldEnabled;
                this.Field7NotNull = l_Field.FieldNotNull;
                if (this.Field7Enabled == true)
                {
                    this.txtField7.Visibility = Visibility.Visible;
                    Canvas.SetLeft(this.txtField7, l_Field.FieldLeft);
                    Canvas.SetTop(this.txtField7, l_Field.FieldTop);
                    this.txtField7.Width = l_Field.FieldWidth;
                    this.txtField7.Height = l_Field.FieldHeight;
                    this.Resources["BorderColor"] = (Color)ColorConverter.ConvertFromString(l_Field.BorderColor);
                    this.Resources["BorderThickness"] = new Thickness(l_Field.BorderThickness);
                    this.Resources["CornerRadius"] = new CornerRadius(l_Field.CornerRadius);
                    this.txtField7.Opacity = 1.0 - (l_Field.FieldOpacity / 100.0);
                    this.txtField7.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(l_Field.FieldForeColor));
                    this.txtField7.FontFamily = new System.Windows.Media.FontFamily(l_Field.FieldFontName);
                    this.txtField7.FontSize = l_Field.FieldFontSize;
                    this.txtField7.FontWeight = (l_Field.FieldFontBold == true) ? FontWeights.Bold : FontWeights.Normal;
                    this.txtField7.FontStyle = (l_Field.FieldFontItalic == true) ? FontStyles.Italic : FontStyles.Normal;

                    if (l_Field.HeaderVisible == true)
                    {
                        this.tbHeader7.Visibility = Visibility.Visible;
                        this.tbHeader7.Text = l_Field.HeaderText;
                        Canvas.SetLeft(this.tbHeader7, l_Field.HeaderLeft);
                        Canvas.SetTop(this.tbHeader7, l_Field.HeaderTop);
                        this.tbHeader7.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(l_Field.HeaderColor));
                        this.tbHeader7.FontFamily = new System.Windows.Media.FontFamily(l_Field.HeaderFontName);
                        this.tbHeader7.FontSize = l_Field.HeaderFontSize;
                        this.tbHeader7.FontWeight = (l_Field.HeaderFontBold == true) ? FontWeights.Bold : FontWeights.Normal;
                        this.tbHeader7.FontStyle = (l_Field.HeaderFontItalic == true) ? FontStyles.Italic : FontStyles.Normal;
                    }
                }
            }
            l_Field.CloseReader();
            l_Field = null;
            //field8--------------------------------------------------
            l_Field = new FieldSettings.FieldRecord();
            l_Field.QueryRecord(App.FieldID8);
            if (l_Field.ReadRecord() == true)
            {
                this.Field8Enabled = l_Field.FieldEnabled;
                this.Field8NotNull = l_Field.FieldNotNull;
                if (this.Field8Enabled == true)
                {
                    this.txtField8.Visibility = Visibility.Visible;
                    Canvas.SetLeft(this.txtField8, l_Field.FieldLeft);
                    Canvas.SetTop(this.txtField8, l_Field.FieldTop);
                    this.txtField8.Width = l_Field.FieldWidth;
                    this.txtField8.Height = l_Field.FieldHeight;
                    this.Resources["BorderColor"] = (Color)ColorConverter.ConvertFromString(l_Field.BorderColor);
                    this.Resources["BorderThickness"] = new Thickness(l_Field.BorderThickness);
                    this.Resources["CornerRadius"] = new CornerRadius(l_Field.CornerRadius);
                    this.txtField8.Opacity = 1.0 - (l_Field.FieldOpacity / 100.0);
                    this.txtField8.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(l_Field.FieldForeColor));
                    this.txtField8.FontFamily = new System.Windows.Media.FontFamily(l_Field.FieldFontName);
                    this.txtField8.FontSize = l_Field.FieldFontSize;
                    this.txtField8.FontWeight = (l_Field.FieldFontBold == true) ? FontWeights.Bold : FontWeights.Normal;
                    this.txtField8.FontStyle = (l_Field.FieldFontItalic == true) ? FontStyles.Italic : FontStyles.Normal;

                    if (l_Field.HeaderVisible == true)
                    {
                        this.tbHeader8.Visibility = Visibility.Visible;
                        this.tbHeader8.Text = l_Field.HeaderText;
                        Canvas.SetLeft(this.tbHeader8, l_Field.HeaderLeft);
                        Canvas.SetTop(this.tbHeader8, l_Field.HeaderTop);
                        this.tbHeader8.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(l_Field.HeaderColor));
                        this.tbHeader8.FontFamily = new System.Windows.Media.FontFamily(l_Field.HeaderFontName);
                        this.tbHeader8.FontSize = l_Field.HeaderFontSize;
                        this.tbHeader8.FontWeight = (l_Field.HeaderFontBold == true) ? FontWeights.Bold : FontWeights.Normal;
                        this.tbHeader8.FontStyle = (l_Field.HeaderFontItalic == true) ? FontStyles.Italic : FontStyles.Normal;
                    }
                }
            }
            l_Field.CloseReader();
            l_Field = null;
            //field9--------------------------------------------------
            l_Field = new FieldSettings.FieldRecord();
            l_Field.QueryRecord(App.FieldID9);
            if (l_Field.ReadRecord() == true)
            {
                this.Field9Enabled = l_Field.FieldEnabled;
                this.Field9NotNull = l_Field.FieldNotNull;
                if (this.Field9Enabled == true)
                {
                    this.txtField9.Visibility = Visibility.Visible;
                    Canvas.SetLeft(this.txtField9, l_Field.FieldLeft);
                    Canvas.SetTop(this.txtField9, l_Field.FieldTop);
                    this.txtField9.Width = l_Field.FieldWidth;
                    this.txtField9.Height = l_Field.FieldHeight;
                    this.Resources["BorderColor"] = (Color)ColorConverter.ConvertFromString(l_Field.BorderColor);
                    this.Resources["BorderThickness"] = new Thickness(l_Field.BorderThickness);
                    this.Resources["CornerRadius"] = new CornerRadius(l_Field.CornerRadius);
                    this.txtField9.Opacity = 1.0 - (l_Field.FieldOpacity / 100.0);
                    this.txtField9.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(l_Field.FieldForeColor));
                    this.txtField9.FontFamily = new System.Windows.Media.FontFamily(l_Field.FieldFontName);
                    this.txtField9.FontSize = l_Field.FieldFontSize;
                    this.txtField9.FontWeight = (l_Field.FieldFontBold == true) ? FontWeights.Bold : FontWeights.Normal;
                    this.txtField9.FontStyle = (l_Field.FieldFontItalic == true) ? FontStyles.Italic : FontStyles.Normal;

                    if (l_Field.HeaderVisible == true)
                    {
                        this.tbHeader9.Visibility = Visibility.Visible;
                        this.tbHeader9.Text = l_Field.HeaderText;
                        Canvas.SetLeft(this.tbHeader9, l_Field.HeaderLeft);
                        Canvas.SetTop(this.tbHeader9, l_Field.HeaderTop);
                        this.tbHeader9.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(l_Field.HeaderColor));
                        this.tbHeader9.FontFamily = new System.Windows.Media.FontFamily(l_Field.HeaderFontName);
                        this.tbHeader9.FontSize = l_Field.HeaderFontSize;
                        this.tbHeader9.FontWeight = (l_Field.HeaderFontBold == true) ? FontWeights.Bold : FontWeights.Normal;
                        this.tbHeader9.FontStyle = (l_Field.HeaderFontItalic == true) ? FontStyles.Italic : FontStyles.Normal;
                    }
                }
            }
            l_Field.CloseReader();
            l_Field = null;
            //field10--------------------------------------------------
            l_Field = new FieldSettings.FieldRecord();
            l_Field.QueryRecord(App.FieldID10);
            if (l_Field.ReadRecord() == true)
            {
                this.Field10Enabled = l_Field.FieldEnabled;
                this.Field10NotNull = l_Field.FieldNotNull;
                if (this.Field10Enabled == true)
                {
                    this.txtField10.Visibility = Visibility.Visible;
                    Canvas.SetLeft(this.txtField10, l_Field.FieldLeft);
                    Canvas.SetTop(this.txtField10, l_Field.FieldTop);
                    this.txtField10.Width = l_Field.FieldWidth;
                    this.txtField10.Height = l_Field.FieldHeight;
                    this.Resources["BorderColor"] = (Color)ColorConverter.ConvertFromString(l_Field.BorderColor);
                    this.Resources["BorderThickness"] = new Thickness(l_Field.BorderThickness);
                    this.Resources["CornerRadius"] = new CornerRadius(l_Field.CornerRadius);
                    this.txtField10.Opacity = 1.0 - (l_Field.FieldOpacity / 100.0);
                    this.txtField10.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(l_Field.FieldForeColor));
                    this.txtField10.FontFamily = new System.Windows.Media.FontFamily(l_Field.FieldFontName);
                    this.txtField10.FontSize = l_Field.FieldFontSize;
                    this.txtField10.FontWeight = (l_Field.FieldFontBold == true) ? FontWeights.Bold : FontWeights.Normal;
                    this.txtField10.FontStyle = (l_Field.FieldFontItalic == true) ? FontStyles.Italic : FontStyles.Normal;

                    if (l_Field.HeaderVisible == true)
                    {
                        this.tbHeader10.Visibility = Visibility.Visible;
                        this.tbHeader10.Text = l_Field.HeaderText;
                        Canvas.SetLeft(this.tbHeader10, l_Field.HeaderLeft);
                        Canvas.SetTop(this.tbHeader10, l_Field.HeaderTop);
                        this.tbHeader10.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(l_Field.HeaderColor));
                        this.tbHeader10.FontFamily = new System.Windows.Media.FontFamily(l_Field.HeaderFontName);
                        this.tbHeader10.FontSize = l_Field.HeaderFontSize;
                        this.tbHeader10.FontWeight = (l_Field.HeaderFontBold == true) ? FontWeights.Bold : FontWeights.Normal;
                        this.tbHeader10.FontStyle = (l_Field.HeaderFontItalic == true) ? FontStyles.Italic : FontStyles.Normal;
                    }
                }
            }
            l_Field.CloseReader();
            l_Field = null;
        }

        /// <summary>
        /// 影片播放完畢後重頭播放
        /// </summary>
        /// <param name="sender">觸發此事件的源對象</param>
        /// <param name="e">事件對象</param>
        private void videoPlayer_MediaEnded(object sender, RoutedEventArgs e)
        {
            // Setting the position back to zero on MediaEnded is what makes the video loop.
            this.videoPlayer.Position = new TimeSpan(0, 0, 0);
        }

        /// <summary>
        /// 設置照相畫面遮罩
        /// </summary>
        private void DoSetWebcamMask()
        {
            // Without a mask picture nothing is set. In passport mode with the live view hidden
            // the method also returns, and the capture and recapture handlers call it again once
            // the view is shown.
            if (this.photoMask == null)
            {
                return;
            }
            //如果相機未開啟則不設定遮罩
            if ((this.PassportPhotoEnabled == true) && (this.webcam.IsVisible == false))
            {
                return;
            }
            // The mask is part of the camera element, so the element's vertical flip from
            // DoLoadSettings applies to it too. Flipping the mask picture in advance cancels that
            // flip, so the mask appears upright over the flipped camera picture.
            ScaleTransform l_tf = new ScaleTransform(1.0, -1.0);
            TransformedBitmap l_tb = new TransformedBitmap();
            l_tb.BeginInit();
            l_tb.Source = this.photoMask;
            l_tb.Transform = l_tf;
            l_tb.EndInit();
            var brush = new ImageBrush(l_tb);
            brush.Stretch = Stretch.Fill;
            this.webcam.OpacityMask = brush;
        }

        /// <summary>
        /// 設置照片框遮罩
        /// </summary>
        private void DoSetPhotoFrameMask()
        {
            if (this.photoMask == null)
            {
                return;
            }

            //如果相機未開啟則不設定遮罩
            if ((this.PassportPhotoEnabled == true) && (this.webcam.IsVisible == false))
            {
                return;
            }
            // The photo frame has no flip transform, so the same mask picture is used as it is.
            var brush = new ImageBrush(this.photoMask);
            brush.Stretch = Stretch.Fill;
            this.imgPhotoFrame.OpacityMask = brush;
        }

        /// <summary>
        /// 設置影片遮罩
        /// </summary>
        private void DoSetVideoMask()
        {
            if (this.videoMask == null)
            {
                return;
            }
            var brush = new ImageBrush(this.videoMask);
            brush.Stretch = Stretch.Fill;
            this.videoPlayer.OpacityMask = brush;
        }

        /// <summary>
        /// 重寫处理事件
        /// </summary>
        private void imgRewriteButton_Click(object sender, MouseButtonEventArgs e)
        {
            // The ink canvas is cleared. DoResetScreen also calls this handler to clear the
            // signature after a save.
            this.cvInk.Strokes.Clear();
        }

        /// <summary>
        /// 拍照处理事件
        /// </summary>
        private void imgCaptureButton_Click(object sender, MouseButtonEventArgs e)
        {
            // The guards return silently when there is no device, no frame yet, or the device is
            // stopped, which is the case after a normal-mode capture until the recapture handler
            // restarts it.
            if ((this.WebcamEnabled == false) || (this.webcam.Device == null))
            {
                //没有启动攝像机
                return;
            }
            if (this.webcam.CurrentBitmap == null)
            {
                //没有数据
                return;
            }
            if (this.webcam.Device.IsRunning == false)
            {
                //攝影机未運行
                return;
            }
            // In passport mode a click while the live view is hidden only brings back the view,
            // the frame, the masks and the guide. The next click then takes the picture.
            if ((this.PassportPhotoEnabled == true) && (this.webcam.IsVisible == false))
            {
                //重新顯示照相畫面
                this.webcam.Visibility = Visibility.Visible;
                if (this.FrameEnabled == true)
                {
                    this.imgPhotoFrame.Visibility = Visibility.Visible;
                    if (this.PhotoMaskEnabled == true)
                    {
                        this.DoSetPhotoFrameMask();
                    }
                }
                if (this.PhotoMaskEnabled == true)
                {
                    this.DoSetWebcamMask();
                }
                this.DoDrawPassportGuide();
                return;
            }
            // Passport mode keeps the device running and hides the view, so the next click can
            // show a live picture at once. Normal mode stops the device so that the captured frame
            // stays on screen.
            if (this.PassportPhotoEnabled == true)
            {
                this.webcam.Visibility = Visibility.Hidden;
            }
            else
            {
                this.webcam.Device.Stop();
            }

            this.lastImage = this.webcam.CurrentBitmap;
            //裁切證件照
            if (this.PassportPhotoEnabled == true)
            {
                double width, height;
                MainWindow l_WindowMain = (MainWindow)this.Owner;
                string strResolution = l_WindowMain.cmbResolution.Text.Trim();
                string[] l_Resolution = strResolution.Split('x');

                // The camera resolution is parsed again from the combo box text, in the same WxH
                // form as in DoInitPassportPhoto.
                width = int.Parse(l_Resolution[0]);
                height = int.Parse(l_Resolution[1]);

                // The crop offset centres the passport rectangle in camera pixels. For a 400 by
                // 300 box, a 233.3 by 300 guide and a 640 by 480 camera, bx is (400 - 233.3) * 640
                // / 400 / 2, about 133, and by is 0.
                int bx = (int)((this.webcam.Width - this.imgPassportPhoto.Width) * width / this.webcam.Width / 2);
                int by = (int)((this.webcam.Height - this.imgPassportPhoto.Height) * height / this.webcam.Height / 2);
                double PhotoWidth = 0;
                double PhotoHeight = 0;
                // The display box is re-fitted to the passport ratio, because the guide drawing
                // may have given imgPassportPhoto a different size.
                double Scale = this.PassportHeight / this.PassportWidth;//高/寬
                if (Scale > this.PhotoHeight / this.PhotoWidth)
                {
                    PhotoHeight = this.PhotoHeight;
                    PhotoWidth = PhotoHeight / Scale;
                }
                else
                {
                    PhotoWidth = this.PhotoWidth;
                    PhotoHeight = PhotoWidth * Scale;
                }

                this.imgPassportPhoto.Width = PhotoWidth;
                this.imgPassportPhoto.Height = PhotoHeight;
                Canvas.SetLeft(this.imgPassportPhoto, Canvas.GetLeft(this.webcam));
                Canvas.SetTop(this.imgPassportPhoto, Canvas.GetTop(this.webcam));

                // The crop is PassportWidth by PassportHeight camera pixels taken from the offset
                // above. In the example it covers x from 133 to about 506 of a 640-wide frame.
                CroppedBitmap cb1 = new CroppedBitmap(this.lastImage, new System.Windows.Int32Rect(bx, by, (int)this.PassportWidth, (int)this.PassportHeight));
                //照片翻轉
                RotateTransform rt = new RotateTransform(180);
                ScaleTransform st = new ScaleTransform(-1, 1);
                TransformGroup tg = new TransformGroup();
                tg.Children.Add(rt);
                tg.Children.Add(st);
                var tb = new TransformedBitmap(cb1, tg);
                // Two clones are made, one for display and one kept in passportBitmap for
                // printing.
                this.imgPassportPhoto.Source = tb.Clone();
                this.passportBitmap = tb.Clone();
                this.imgPassportPhoto.RenderTransform = null;
                tg = new TransformGroup();
                // The translation centres the image horizontally over the camera box. With equal
                // heights of 300 and widths of 400 and 233.3 it is about (83.3, 0), and the
                // camera's rotation is applied afterwards.
                tg.Children.Add(new TranslateTransform((this.webcam.Width - this.imgPassportPhoto.Width) / 2, this.imgPassportPhoto.Height + (this.webcam.Height - this.imgPassportPhoto.Height) / 2 - this.webcam.Height));
                tg.Children.Add(new RotateTransform(this.webcam.Rotation));
                this.imgPassportPhoto.RenderTransform = tg;
                this.imgPassportPhoto.Visibility = Visibility.Visible;
                this.webcam.Visibility = Visibility.Hidden;
                this.imgPhotoFrame.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// 重拍处理事件
        /// </summary>
        private void imgRecaptureButton_Click(object sender, MouseButtonEventArgs e)
        {
            // The device is restarted if a normal-mode capture stopped it, and the live view is
            // shown again. In passport mode the frame, the masks and the guide are redrawn.
            // Clearing lastImage means a new capture is needed before a photo can be saved.
            if ((this.WebcamEnabled == false) || (this.webcam.Device == null))
            {
                return;
            }
            if (this.webcam.Device.IsRunning == false)
            {
                //启动攝影机
                this.webcam.Device.Start();
            }

            //显示webcam
            this.webcam.Visibility = Visibility.Visible;
            if (this.PassportPhotoEnabled == true)
            {
                if (this.FrameEnabled == true)
                {
                    this.imgPhotoFrame.Visibility = Visibility.Visible;
                    if (this.PhotoMaskEnabled == true)
                    {
                        this.DoSetPhotoFrameMask();
                    }
                }
                if (this.PhotoMaskEnabled == true)
                {
                    this.DoSetWebcamMask();
                }
                this.DoDrawPassportGuide();
            }
            this.lastImage = null;
        }

        /// <summary>
        /// 接收快捷键关闭事件处理
        /// </summary>
        private void frmSignin_KeyDown(object sender, KeyEventArgs e)
        {
            // Modifiers must be exactly Control, so Ctrl+Shift+X does not exit. Because the exit
            // handler ignores its arguments, null can be passed to it.
            if ((Keyboard.Modifiers == ModifierKeys.Control) && (e.Key == Key.X))
            {
                this.ExitSystem_Click(null, null);
            }
        }

        private void imgQueryButton_Click(object sender, MouseButtonEventArgs e)
        {
            // The query dialog is modal and owned by this window.
            frmQuery query = new frmQuery();
            query.Owner = this;
            query.ShowDialog();
        }

        /// <summary>
        /// 显示颜色选项面板
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件对象</param>
        private void imgWriteColorButton_Click(object sender, MouseButtonEventArgs e)
        {
            MainWindow l_Window = (MainWindow)this.Owner;
            // The colour dialog is seeded with the current ink colour, and its eight swatches are
            // filled from the owner MainWindow's WriteColor1 to WriteColor8 brushes.
            frmWriteColor l_ChildForm = new frmWriteColor();
            l_ChildForm.Owner = this;
            l_ChildForm.WriteColor = this.cvInk.DefaultDrawingAttributes.Color;
            l_ChildForm.rcColor1.Fill = new SolidColorBrush(l_Window.WriteColor1.Color);
            l_ChildForm.rcColor2.Fill = new SolidColorBrush(l_Window.WriteColor2.Color);
            l_ChildForm.rcColor3.Fill = new SolidColorBrush(l_Window.WriteColor3.Color);
            l_ChildForm.rcColor4.Fill = new SolidColorBrush(l_Window.WriteColor4.Color);
            l_ChildForm.rcColor5.Fill = new SolidColorBrush(l_Window.WriteColor5.Color);
            l_ChildForm.rcColor6.Fill = new SolidColorBrush(l_Window.WriteColor6.Color);
            l_ChildForm.rcColor7.Fill = new SolidColorBrush(l_Window.WriteColor7.Color);
            l_ChildForm.rcColor8.Fill = new SolidColorBrush(l_Window.WriteColor8.Color);
            l_ChildForm.ShowDialog();
            l_ChildForm = null;
        }

        /// <summary>
        /// 存檔处理事件
        /// </summary>
        private void imgSaveButton_Click(object sender, MouseButtonEventArgs e)
        {
            // The checks run in a fixed order and stop at the first failure: guest, photo,
            // signature, then fields 1 to 10. Each failure shows a message and saves nothing.
            if ((this.InputMode == App.INPUTMODE_QUERY) && (this.GuestID == 0))
            {
                DevExpress.Xpf.Core.DXMessageBox.Show("請先輸入條碼或選擇賓客，才可執行存檔動作", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            // A photo is demanded only when it is both required and the camera is enabled. The
            // same pair of flags controls photo output in DoSaveData, so lastImage is never null
            // there.
            if ((this.PhotoFileRequired == true) && (this.WebcamEnabled == true) && (this.lastImage == null))
            {
                //拍照檔案設定為必要存檔
                DevExpress.Xpf.Core.DXMessageBox.Show("請先擷取影像，才可執行存檔動作", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            // The signature is checked under the same pair of flags that DoSaveData uses for the
            // ink output. This ensures DoGetInkEncoder always receives at least one stroke.
            if ((this.InkFileRequired == true) && (this.WriteEnabled == true) && (this.cvInk.Strokes.Count == 0))
            {
                DevExpress.Xpf.Core.DXMessageBox.Show("請先輸入簽名，才可執行存檔動作", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            // Text.Length == 0 is the test, so a field holding only spaces passes. The message
            // names the field by its header text, and focus moves to the empty box.
            if ((this.Field1Enabled == true) && (this.Field1NotNull == true) && (this.txtField1.Text.Length == 0))
            {
                DevExpress.Xpf.Core.DXMessageBox.Show("請輸入" + this.tbHeader1.Text + "欄位資料，才可執行存檔動作", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                this.txtField1.Focus();
                return;
            }
            if ((this.Field2Enabled == true) && (this.Field2NotNull == true) && (this.txtField2.Text.Length == 0))
            {
                DevExpress.Xpf.Core.DXMessageBox.Show("請輸入" + this.tbHeader2.Text + "欄位資料，才可執行存檔動作", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                this.txtField2.Focus();
                return;
            }
            if ((this.Field3Enabled == true) && (this.Field3NotNull == true) && (this.txtField3.Text.Length == 0))
            {
                DevExpress.Xpf.Core.DXMessageBox.Show("請輸入" + this.tbHeader3.Text + "欄位資料，才可執行存檔動作", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                this.txtField3.Focus();
                return;
            }
            if ((this.Field4Enabled == true) && (this.Field4NotNull == true) && (this.txtField4.Text.Length == 0))
            {
                DevExpress.Xpf.Core.DXMessageBox.Show("請輸入" + this.tbHeader4.Text + "欄位資料，才可執行存檔動作", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                this.txtField4.Focus();
                return;
            }
            if ((this.Field5Enabled == true) && (this.Field5NotNull == true) && (this.txtField5.Text.Length == 0))
            {
                DevExpress.Xpf.Core.DXMessageBox.Show("請輸入" + this.tbHeader5.Text + "欄位資料，才可執行存檔動作", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                this.txtField5.Focus();
                return;
            }
            if ((this.Field6Enabled == true) && (this.Field6NotNull == true) && (this.txtField6.Text.Length == 0))
            {
                DevExpress.Xpf.Core.DXMessageBox.Show("請輸入" + this.tbHeader6.Text + "欄位資料，才可執行存檔動作", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                this.txtField6.Focus();
                return;
            }
            if ((this.Field7Enabled == true) && (this.Field7NotNull == true) && (this.txtField7.Text.Length == 0))
            {
                DevExpress.Xpf.Core.DXMessageBox.Show("請輸入" + this.tbHeader7.Text + "欄位資料，才可執行存檔動作", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                this.txtField7.Focus();
                return;
            }
            if ((this.Field8Enabled == true) && (this.Field8NotNull == true) && (this.txtField8.Text.Length == 0))
            {
                DevExpress.Xpf.Core.DXMessageBox.Show("請輸入" + this.tbHeader8.Text + "欄位資料，才可執行存檔動作", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                this.txtField8.Focus();
                return;
            }
            if ((this.Field9Enabled == true) && (this.Field9NotNull == true) && (this.txtField9.Text.Length == 0))
            {
                DevExpress.Xpf.Core.DXMessageBox.Show("請輸入" + this.tbHeader9.Text + "欄位資料，才可執行存檔動作", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                this.txtField9.Focus();
                return;
            }
            if ((this.Field10Enabled == true) && (this.Field10NotNull == true) && (this.txtField10.Text.Length == 0))
            {
                DevExpress.Xpf.Core.DXMessageBox.Show("請輸入" + this.tbHeader10.Text + "欄位資料，才可執行存檔動作", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                this.txtField10.Focus();
                return;
            }

            // When a screen image is wanted, the current button visibility is recorded and every
            // button is hidden. saveTimer then delays the save by 100 ms, so the next render
            // removes the buttons before the screen is captured.
            if (this.WindowFileRequired == true)
            {
                this.CaptureButtonVisible = this.imgCaptureButton.IsVisible;
                this.RecaptureButtonVisible = this.imgRecaptureButton.IsVisible;
                this.RewriteButtonVisible = this.imgRewriteButton.IsVisible;
                this.QueryButtonVisible = this.imgQueryButton.IsVisible;
                this.WriteColorButtonVisible = this.imgWriteColorButton.IsVisible;
                this.SaveButtonVisible = this.imgSaveButton.IsVisible;
                //擷取畫面時隱藏操作按鈕
                this.imgCaptureButton.SetVisible(false);
                this.imgRecaptureButton.SetVisible(false);
                this.imgRewriteButton.SetVisible(false);
                this.imgQueryButton.SetVisible(false);
                this.imgWriteColorButton.SetVisible(false);
                this.imgSaveButton.SetVisible(false);
            }
            //延遲存檔,讓畫面先更新
            this.saveTimer.Start();
        }

        /// <summary>
        /// 寫入檔案與資料庫
        /// </summary>
        private void DoSaveData()
        {
            //檔名設置----------------------------------------------------------
            string BasePath = Path.ChangeExtension(App.ProjectFile, null) + @"\";
            // The project file path without its extension names the data folder, so a project file
            // event.prj gives a folder event beside it. One GUID names the Ink, Photo and Photo1
            // files of a single save, which ties the three together.
            string myGuid = Guid.NewGuid().ToString();
            this.DoCheckFolders();    //檢查目錄
            string inkPath = BasePath + @"Ink\" + myGuid + ".jpg";
            string photoPath = BasePath + @"Photo\" + myGuid + ".jpg";
            string windowPath = BasePath + @"Photo1\" + myGuid + ".jpg";

            FileStream l_FileStream = null;
            JpegBitmapEncoder l_JpegEncoder = null;
            PngBitmapEncoder l_PngEncoder = null;
            //寫入簽名檔----------------------------------------------
            if ((this.InkFileRequired == true) && (this.WriteEnabled == true))
            {
                // The signature is written as PNG, cropped to the stroke bounds by
                // DoGetInkEncoder, even though the file name ends in .jpg.
                l_PngEncoder = this.DoGetInkEncoder();
                using (var fileStream = new FileStream(inkPath, FileMode.Create))
                {
                    l_PngEncoder.Save(fileStream);
                }
            }

            //寫入照片檔----------------------------------------------
            if ((this.PhotoFileRequired == true) && (this.WebcamEnabled == true))
            {
                // The photo is encoded with a horizontal flip plus a 180-degree rotation, which is
                // a vertical flip, so the saved file matches the upright orientation shown by the
                // live view.
                l_FileStream = new FileStream(photoPath, FileMode.Create);
                l_JpegEncoder = new JpegBitmapEncoder();
                l_JpegEncoder.QualityLevel = this.PhotoJpegQuality;

                //翻轉圖像
                l_JpegEncoder.FlipHorizontal = true;
                l_JpegEncoder.Rotation = Rotation.Rotate180;

                l_JpegEncoder.Frames.Add(BitmapFrame.Create(this.lastImage));
                l_JpegEncoder.Save(l_FileStream);
                l_FileStream.Close();
                l_JpegEncoder = null;
                l_FileStream.Dispose();
            }
            //輸出畫面----------------------------------
            BitmapSource l_WindowImage = null;
            if (this.WindowFileRequired == true)
            {
                // The screen is captured over the rectangle of the window fields while the buttons
                // are still hidden.
                l_WindowImage = ScreenCapture.ScreenCapturer.CaptureScreen((int)this.WindowLeft,
                                                                          (int)this.WindowTop,
                                                                          (int)this.WindowWidth,
                                                                          (int)this.WindowHeight,
                                                                          false);
                // The window file is written only when the capture returned an image.
                if (l_WindowImage != null)
                {
                    l_FileStream = new FileStream(windowPath, FileMode.Create);
                    l_JpegEncoder = new JpegBitmapEncoder();
                    l_JpegEncoder.QualityLevel = this.WindowJpegQuality;
                    l_JpegEncoder.Frames.Add(BitmapFrame.Create(l_WindowImage));
                    l_JpegEncoder.Save(l_FileStream);
                    l_FileStream.Close();
                    l_JpegEncoder = null;
                    l_FileStream.Dispose();
                }

                // The button states are restored right after the capture, whether or not a window
                // image was obtained.
                this.imgCaptureButton.SetVisible(this.CaptureButtonVisible);
                this.imgRecaptureButton.SetVisible(this.RecaptureButtonVisible);
                this.imgRewriteButton.SetVisible(this.RewriteButtonVisible);
                this.imgQueryButton.SetVisible(this.QueryButtonVisible);
                this.imgWriteColorButton.SetVisible(this.WriteColorButtonVisible);
                this.imgSaveButton.SetVisible(this.SaveButtonVisible);
            }

            //寫入資料庫--------------------------------
            System.IO.MemoryStream l_PhotoStream = new System.IO.MemoryStream();
            // Each part is encoded a second time, into memory, for the service. A part that is not
            // produced leaves its stream empty, so the record carries an empty byte array for it.
            System.IO.MemoryStream l_InkStream = new System.IO.MemoryStream();
            System.IO.MemoryStream l_WindowStream = new System.IO.MemoryStream();
            //拍照檔案
            if ((this.PhotoFileRequired == true) && (this.WebcamEnabled == true))
            {
                l_JpegEncoder = new JpegBitmapEncoder();
                l_JpegEncoder.QualityLevel = this.PhotoJpegQuality;

                //翻轉圖像
                l_JpegEncoder.FlipHorizontal = true;
                l_JpegEncoder.Rotation = Rotation.Rotate180;

                l_JpegEncoder.Frames.Add(BitmapFrame.Create(this.lastImage));
                l_JpegEncoder.Save(l_PhotoStream);
                // MemoryStream.ToArray still returns the bytes after Close, which is why the
                // streams can be closed here and read further down.
                l_PhotoStream.Close();
                l_JpegEncoder = null;
            }
            //輸出畫面
            if (this.WindowFileRequired == true)
            {
                l_JpegEncoder = new JpegBitmapEncoder();
                l_JpegEncoder.QualityLevel = this.WindowJpegQuality;
                l_JpegEncoder.Frames.Add(BitmapFrame.Create(l_WindowImage));
                l_JpegEncoder.Save(l_WindowStream);
                l_WindowStream.Close();
                l_JpegEncoder = null;
            }

            //簽名檔
            if ((this.InkFileRequired == true) && (this.WriteEnabled == true))
            {
                // The ink encoder is rebuilt, because an encoder that has already saved once
                // cannot save again.
                l_PngEncoder = this.DoGetInkEncoder();
                l_PngEncoder.Save(l_InkStream);
            }

            // The record carries the guest identity, the text of all ten boxes whether enabled or
            // not, the local client time, the user name and the three images.
            SigninService.ClientPresenceData dataRow = new SigninService.ClientPresenceData();
            dataRow.GuestID = this.GuestID;
            dataRow.Field1 = this.txtField1.Text;
            dataRow.Field2 = this.txtField2.Text;
            dataRow.Field3 = this.txtField3.Text;
            dataRow.Field4 = this.txtField4.Text;
            dataRow.Field5 = this.txtField5.Text;
            dataRow.Field6 = this.txtField6.Text;
            dataRow.Field7 = this.txtField7.Text;
            dataRow.Field8 = this.txtField8.Text;
            dataRow.Field9 = this.txtField9.Text;
            dataRow.Field10 = this.txtField10.Text;
            dataRow.Barcode = this.Barcode;
            dataRow.Seat = this.Seat;
            dataRow.ClientTime = DateTime.Now;
            dataRow.UserName = App.UserName;
            dataRow.IP = "";
            dataRow.PhotoFile = l_PhotoStream.ToArray();    //拍照檔案
            dataRow.WindowFile = l_WindowStream.ToArray();  //輸出畫面檔案
            dataRow.InkFile = l_InkStream.ToArray();        //簽名檔案
            int result = 0;
            try
            {
                // The result codes are 0 for success, 1 for failure and 2 for a seat number that
                // already exists. DoResetScreen runs after any result that does not throw, so the
                // screen is cleared for the next guest even after codes 1 and 2.
                result = App.ClientProxy.AddPresence(dataRow);
                if (result == 0)
                {
                    if (this.SaveSuccessfullMessage == true)
                    {
                        DevExpress.Xpf.Core.DXMessageBox.Show("本次填寫資料儲存成功", App.Title, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
                else if (result == 1)
                {
                    DevExpress.Xpf.Core.DXMessageBox.Show("本次填寫資料儲存失敗", App.Title, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                else if (result == 2)
                {
                    DevExpress.Xpf.Core.DXMessageBox.Show("座位序號已存在，須先清除座位序號後才可執行本動作", App.Title, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                this.DoResetScreen();
            }
            catch (Exception ex)
            {
                // After an exception the method returns before DoResetScreen, so the photo,
                // signature and entered text remain on screen for another attempt.
                DevExpress.Xpf.Core.DXMessageBox.Show(ex.Message, App.Title, MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            finally
            {
                dataRow = null;
            }
            l_PhotoStream.Dispose();
            l_InkStream.Dispose();
            l_WindowStream.Dispose();
        }

        /// <summary>
        /// 存檔後把畫面復歸
        /// </summary>
        private void DoResetScreen()
        {
            // The captured image, the passport image, the signature and the guest data are
            // cleared. The recapture handler restarts the camera and, in passport mode, redraws
            // the guide, and it ignores the null arguments.
            this.lastImage = null;
            this.passportBitmap = null;
            this.imgPassportPhoto.Source = null;
            this.imgRecaptureButton_Click(null, null);
            this.imgRewriteButton_Click(null, null);
            this.GuestID = 0;
            this.Barcode = "";
            this.Seat = "";
            this.txtField1.Text = "";
            this.txtField2.Text = "";
            this.txtField3.Text = "";
            this.txtField4.Text = "";
            this.txtField5.Text = "";
            this.txtField6.Text = "";
            this.txtField7.Text = "";
            this.txtField8.Text = "";
            this.txtField9.Text = "";
            this.txtField10.Text = "";
        }

        /// <summary>
        /// 刪除賓客所屬資料
        /// </summary>
        public void DoDeleteGuestData()
        {
            // Only the guest identity and the ten text boxes are cleared. Unlike DoResetScreen,
            // the captured photo, the passport image and the signature are left as they are.
            this.GuestID = 0;
            this.Barcode = "";
            this.Seat = "";
            this.txtField1.Text = "";
            this.txtField2.Text = "";
            this.txtField3.Text = "";
            this.txtField4.Text = "";
            this.txtField5.Text = "";
            this.txtField6.Text = "";
            this.txtField7.Text = "";
            this.txtField8.Text = "";
            this.txtField9.Text = "";
            this.txtField10.Text = "";
        }

        /// <summary>
        /// 檢查目錄是否存在,不存在則建立
        /// </summary>
        private void DoCheckFolders()
        {
            // The folder is the project file path without its extension, the same base that
            // DoSaveData uses. The Ink, Photo and Photo1 subfolders are created when they are
            // missing, so the file writes that follow have a target.
            string BasePath = Path.ChangeExtension(App.ProjectFile, null);
            if (Directory.Exists(BasePath) == false)
            {
                Directory.CreateDirectory(BasePath);
            }
            string subPath = BasePath + @"\Ink";
            if (Directory.Exists(subPath) == false)
            {
                Directory.CreateDirectory(subPath);
            }
            subPath = BasePath + @"\Photo";
            if (Directory.Exists(subPath) == false)
            {
                Directory.CreateDirectory(subPath);
            }
            subPath = BasePath + @"\Photo1";
            if (Directory.Exists(subPath) == false)
            {
                Directory.CreateDirectory(subPath);
            }
        }

        /// <summary>
        /// 登出並關閉服務連線
        /// </summary>
        public void Dispose()
        {
            // Logout and Close are attempted only while the channel is Opened. A faulted or closed
            // proxy is left untouched.
            this.heartbeatTimer.Stop();
            if (App.ClientProxy != null)
            {
                if (App.ClientProxy.State == CommunicationState.Opened)
                {
                    App.ClientProxy.UnsubscribeFromServiceStopEvent();   //退訂服務退出通知事件
                    App.ClientProxy.Logout(App.UserName);                //登出服務
                    App.ClientProxy.Close();
                }
            }
        }

        public void OnServiceStop()
        {
            // The service callback only starts the timer. The notice and the close happen in
            // ServiceStop_Tick on this window's dispatcher.
            this.serviceStopTimer.Start();   //啟動服務回應等待定時器
        }

        /// <summary>
        /// 設定賓客資料
        /// </summary>
        public void DoSetData(int guestID, string field1, string field2, string field3, string field4, string field5,
                              string field6, string field7, string field8, string field9, string field10,
                              string barcode, string seat, BitmapImage photo)
        {
            // Fills in a chosen guest: identity, the ten texts and a photo, which becomes both the
            // displayed image and the print image. Nothing here checks the photo for null.
            this.GuestID = guestID;
            this.Barcode = barcode;
            this.Seat = seat;
            txtField1.Text = field1;
            txtField2.Text = field2;
            txtField3.Text = field3;
            txtField4.Text = field4;
            txtField5.Text = field5;
            txtField6.Text = field6;
            txtField7.Text = field7;
            txtField8.Text = field8;
            txtField9.Text = field9;
            txtField10.Text = field10;
            imgPassportPhoto.Source = photo;
            passportBitmap = photo;
            // In passport mode the photo is fitted into the camera box at the PassportHeight to
            // PassportWidth ratio and replaces the live view, using the same sizing and
            // translation as the capture handler.
            if (this.PassportPhotoEnabled == true)
            {
                double PhotoWidth = 0;
                double PhotoHeight = 0;
                double Scale = this.PassportHeight / this.PassportWidth;//高/寬
                if (Scale > this.PhotoHeight / this.PhotoWidth)
                {
                    PhotoHeight = this.PhotoHeight;
                    PhotoWidth = PhotoHeight / Scale;
                }
                else
                {
                    PhotoWidth = this.PhotoWidth;
                    PhotoHeight = PhotoWidth * Scale;
                }

                this.imgPassportPhoto.Width = PhotoWidth;
                this.imgPassportPhoto.Height = PhotoHeight;
                Canvas.SetLeft(this.imgPassportPhoto, Canvas.GetLeft(this.webcam));
                Canvas.SetTop(this.imgPassportPhoto, Canvas.GetTop(this.webcam));
                this.imgPassportPhoto.RenderTransform = null;
                TransformGroup tg = new TransformGroup();
                tg.Children.Add(new TranslateTransform((this.webcam.Width - this.imgPassportPhoto.Width) / 2, this.imgPassportPhoto.Height + (this.webcam.Height - this.imgPassportPhoto.Height) / 2 - this.webcam.Height));
                tg.Children.Add(new RotateTransform(this.webcam.Rotation));
                this.imgPassportPhoto.RenderTransform = tg;
                this.imgPassportPhoto.Visibility = Visibility.Visible;
                this.webcam.Visibility = Visibility.Hidden;
                this.imgPhotoFrame.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// 轉換簽名畫布為PngBitmapEncoder
        /// </summary>
        private PngBitmapEncoder DoGetInkEncoder()
        {
            // dpi and baseDpi are both 96, so the bitmap has exactly the canvas's width and height
            // in pixels, for example 1024 by 768 for a 1024 by 768 canvas.
            double dpi = 96;
            double baseDpi = 96;
            Size size = new Size(this.cvInk.Width, this.cvInk.Height);
            var bitmap = new RenderTargetBitmap(
                    (int)(size.Width / dpi * baseDpi),
                    (int)(size.Height / dpi * baseDpi),
                    baseDpi,
                    baseDpi,
                    PixelFormats.Default);

            // The canvas is drawn through a VisualBrush into a DrawingVisual and rendered into the
            // bitmap, which captures the strokes as shown.
            DrawingVisual drawingVisual = new DrawingVisual();
            using (DrawingContext drawingContext = drawingVisual.RenderOpen())
            {
                drawingContext.DrawRectangle(new VisualBrush(this.cvInk), null, new Rect(new System.Windows.Point(), new System.Windows.Size(this.cvInk.Width, this.cvInk.Height)));
            }
            bitmap.Render(drawingVisual);

            // The bitmap is cropped to the stroke bounds, clamped to the canvas. Bounds with Left
            // -3 and Width 300 give nLeft 0 and nWidth 300, and a Right of 1030 on a 1024-wide
            // canvas gives a width of 1024 - nLeft. Callers reach this method only when at least
            // one stroke exists.
            int nLeft = (int)this.cvInk.Strokes.GetBounds().Left;
            int nTop = (int)this.cvInk.Strokes.GetBounds().Top;
            int nWidth = (int)this.cvInk.Strokes.GetBounds().Width;
            int nHeight = (int)this.cvInk.Strokes.GetBounds().Height;
            if (nLeft < 0) nLeft = 0;
            if (nTop < 0) nTop = 0;
            if (this.cvInk.Strokes.GetBounds().Right >= this.cvInk.Width) nWidth = (int)this.cvInk.Width - nLeft;
            if (this.cvInk.Strokes.GetBounds().Bottom >= this.cvInk.Height) nHeight = (int)this.cvInk.Height - nTop;

            var cb2 = new CroppedBitmap(bitmap, new System.Windows.Int32Rect(nLeft, nTop, nWidth, nHeight));
            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(cb2));
            return encoder;
        }

        private void bCapture_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            // These menu items forward to the image button handlers with null arguments, which
            // those handlers do not use.
            this.imgCaptureButton_Click(null, null);
        }
        private void bSave_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            this.imgSaveButton_Click(null, null);
        }
        private void bRecapture_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            this.imgRecaptureButton_Click(null, null);
        }
        private void bRewrite_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            this.imgRewriteButton_Click(null, null);
        }
        private void bColor_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            this.imgWriteColorButton_Click(null, null);
        }
        private void bQuery_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            this.imgQueryButton_Click(null, null);
        }

        /// <summary>
        /// 繪製證件照取景框
        /// </summary>
        private void DoDrawPassportGuide()
        {
            //未啟用證件照則不設定
            if (this.PassportPhotoEnabled == false)
            {
                // Nothing is drawn outside passport mode, or while the camera reports a frame rate
                // of 0.
                return;
            }
            if (this.webcam.Framerate == 0)//未執行
            {
                return;
            }
            bool UsePhoto = false;
            double PhotoWidth = 0;
            double PhotoHeight = 0;
            double width, height;
            MainWindow l_WindowMain = (MainWindow)this.Owner;
            // The resolution is parsed from the combo box text in WxH form, as elsewhere in this
            // class.
            string strResolution = l_WindowMain.cmbResolution.Text.Trim();
            string[] l_Resolution = strResolution.Split('x');
            width = int.Parse(l_Resolution[0]);
            height = int.Parse(l_Resolution[1]);

            // The passport size is chosen as in DoInitPassportPhoto: record 1 if it uses a photo,
            // otherwise record 2. When neither uses one, the guide image is hidden.
            PassportData.PassportRecord l_Passport = new PassportData.PassportRecord();
            l_Passport.OpenReaderFor(1);
            l_Passport.ReadRecord();
            if (l_Passport.UsePhoto == true)
            {
                UsePhoto = true;
                PhotoWidth = l_Passport.PhotoWidth;
                PhotoHeight = l_Passport.PhotoHeight;
            }
            l_Passport.CloseReader();
            if (UsePhoto == false)
            {
                l_Passport = new PassportData.PassportRecord();
                l_Passport.OpenReaderFor(2);
                l_Passport.ReadRecord();
                if (l_Passport.UsePhoto == true)
                {
                    UsePhoto = true;
                    PhotoWidth = l_Passport.PhotoWidth;
                    PhotoHeight = l_Passport.PhotoHeight;
                }
                l_Passport.CloseReader();
            }
            l_Passport = null;
            if (UsePhoto == false)//沒有照片設定就不執行
            {
                this.imgPassportPhoto.Visibility = Visibility.Hidden;
                return;
            }
            // The passport size is converted to pixels and fitted into the camera resolution, so a
            // 35 by 45 record with a 640 by 480 camera gives about 373.3 by 480.
            PhotoWidth /= App.MMperPixel;	//Photo寬pixel
            PhotoHeight /= App.MMperPixel;	//Photo高pixel
            double Scale = PhotoHeight / PhotoWidth;//高/寬

            if (Scale > height / width)
            {
                PhotoHeight = height;
                PhotoWidth = PhotoHeight / Scale;
            }
            else
            {
                PhotoWidth = width;
                PhotoHeight = PhotoWidth * Scale;
            }

            // The fitted size is scaled from camera pixels to the on-screen box. For a 400 by 300
            // box, 373.3 by 480 becomes 233.3 by 300.
            this.imgPassportPhoto.Width = PhotoWidth * this.webcam.Width / width;//按比例給photo賦值寬度和高度
            this.imgPassportPhoto.Height = PhotoHeight * this.webcam.Height / height;

            // The result is fitted once more into the box, keeping its ratio, so the guide can
            // never exceed the camera view.
            Scale = this.imgPassportPhoto.Height / this.imgPassportPhoto.Width;//高/寬
            if (Scale > this.webcam.Height / this.webcam.Width)
            {
                this.imgPassportPhoto.Height = this.webcam.Height;
                this.imgPassportPhoto.Width = this.imgPassportPhoto.Height / Scale;
            }
            else
            {
                this.imgPassportPhoto.Width = this.webcam.Width;
                this.imgPassportPhoto.Height = this.imgPassportPhoto.Width * Scale;
            }
            Canvas.SetLeft(this.imgPassportPhoto, Canvas.GetLeft(this.webcam));
            Canvas.SetTop(this.imgPassportPhoto, Canvas.GetTop(this.webcam));
            //繪製取景框
            var drawingVisual = new DrawingVisual();
            using (DrawingContext drawingContext = drawingVisual.RenderOpen())
            {
                // Both brushes come from fixed colour strings, and only the first one is used by
                // the two pens.
                var brush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#0000a0"));
                var brush1 = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#0000f0"));
                //外框
                Pen p = new Pen(brush, 5);
                // The dash pattern is measured in pen thicknesses, so with a 5-wide pen each dash
                // and gap is 15 units long.
                p.DashStyle = new DashStyle(new double[] { 3, 3 }, 0);
                //中心十字線
                Pen p1 = new Pen(brush, 5);
                // The guide is drawn in camera-pixel units. In the example the centre is (186.7,
                // 240), and each arm of the cross is one eighth of the shorter side, about 46.7.
                Point poin = new Point(PhotoWidth / 2, PhotoHeight / 2);
                double k = 0.0;
                if (PhotoWidth < PhotoHeight)
                {
                    k = PhotoWidth / 8;
                }
                else
                {
                    k = PhotoHeight / 8;
                }
                drawingContext.DrawRectangle(null, p, new Rect(0, 0, PhotoWidth, PhotoHeight));
                drawingContext.DrawLine(p1, new Point(poin.X - k, poin.Y), new Point(poin.X + k, poin.Y));
                drawingContext.DrawLine(p1, new Point(poin.X, poin.Y - k), new Point(poin.X, poin.Y + k));
            }
            // The drawing is frozen before it is wrapped in a DrawingImage, which makes it
            // immutable.
            drawingVisual.Drawing.Freeze();
            this.imgPassportPhoto.Source = new DrawingImage(drawingVisual.Drawing);
            this.imgPassportPhoto.RenderTransform = null;
            TransformGroup tg = new TransformGroup();
            // Like the camera view, the guide is flipped about its top edge, shifted down by its
            // own height plus half the free space, and then rotated by PhotoAngle. This keeps it
            // centred and aligned over the flipped live view.
            tg.Children.Add(new ScaleTransform(1.0, -1.0));
            tg.Children.Add(new TranslateTransform((this.webcam.Width - this.imgPassportPhoto.Width) / 2, this.imgPassportPhoto.Height + (this.webcam.Height - this.imgPassportPhoto.Height) / 2));
            tg.Children.Add(new RotateTransform(this.PhotoAngle));
            this.imgPassportPhoto.RenderTransform = tg;
            this.imgPassportPhoto.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// 列印資料處理事件
        /// </summary>
        private void printWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Only snapshot fields are read here, never the controls. The photo bytes are passed
            // only while passportBitmap is still non-null when the worker runs.
            App.DoPrintPassport(this.PrintSide,
                                this.PrintField1, this.PrintField2, this.PrintField3, this.PrintField4,
                                this.PrintField5, this.PrintField6, this.PrintField7, this.PrintField8,
                                this.PrintField9, this.PrintField10,
                                this.Seat, (this.passportBitmap == null) ? null : this.PrintPhoto);
        }

        /// <summary>
        /// 列印證件
        /// </summary>
        /// <param name="obverseOrReserve">1:正面 2:背面</param>
        private void DoPrintPassportSide(int obverseOrReserve)
        {
            // A PrintDialog without a PrintQueue means no printer is available, and nothing is
            // printed.
            PrintDialog printDialog = new PrintDialog();   //打印对话框
            if (printDialog.PrintQueue == null)   //未安裝打印機
            {
                System.Windows.MessageBox.Show("請先安裝打印機", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            // The side, the texts and the photo are copied on the UI thread before the worker
            // starts, so the worker does not need to touch the controls or the unfrozen passport
            // bitmap.
            if (this.printWorker.IsBusy == false)
            {
                this.PrintSide = obverseOrReserve;
                this.PrintField1 = txtField1.Text;
                this.PrintField2 = txtField2.Text;
                this.PrintField3 = txtField3.Text;
                this.PrintField4 = txtField4.Text;
                this.PrintField5 = txtField5.Text;
                this.PrintField6 = txtField6.Text;
                this.PrintField7 = txtField7.Text;
                this.PrintField8 = txtField8.Text;
                this.PrintField9 = txtField9.Text;
                this.PrintField10 = txtField10.Text;
                if (this.passportBitmap == null)
                {
                    this.PrintPhoto = null;
                }
                else
                {
                    this.PrintPhoto = this.DoBitmapToBytes(this.passportBitmap);
                }

                this.printWorker.RunWorkerAsync();
                return;
            }
            // When the worker is still busy with an earlier print, this box is shown and the
            // request is dropped.
            System.Windows.MessageBox.Show("警告信息", App.Title, MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// 打印證件正面処理事件
        /// </summary>
        private void bPrintPassportFront_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            // Side 1 is passed here and side 2 by the back-side handler. Both go through
            // DoPrintPassportSide.
            this.DoPrintPassportSide(1);
        }

        /// <summary>
        /// 打印證件背面処理事件
        /// </summary>
        private void bPrintPassportBack_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            this.DoPrintPassportSide(2);
        }

        /// <summary>
        /// BitmapSource变成byte[]
        /// </summary>
        private byte[] DoBitmapToBytes(BitmapSource bitmap)
        {
            // The whole bitmap is encoded as a single PNG frame, and the stream's bytes are
            // returned.
            MemoryStream l_Stream = new MemoryStream();
            PngBitmapEncoder l_Encoder = new PngBitmapEncoder();
            l_Encoder.Frames.Add(BitmapFrame.Create(bitmap));
            l_Encoder.Save(l_Stream);
            return l_Stream.ToArray();
        }
    }
}

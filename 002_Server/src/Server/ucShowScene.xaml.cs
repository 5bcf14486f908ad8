/*
 * Edits and previews one show scene on the canvas cvBack: a background colour or picture, an
 * optional video, a clock label, and either a photo slideshow with animated transition effects or
 * a ring of pictures that rotates step by step and now and then enlarges one picture. Scenes
 * appear as items in navGroupScene, whose Tag holds the scene ID, with 0 for a scene not yet
 * saved; DoGetShowScene fills the editors from App.WCFService and DoSaveShowScene sends them back.
 * While isloading is set, editor handlers still update the preview but do not raise the bubbling
 * DataChanged event, which every user edit otherwise raises. DispatcherTimers drive the preview;
 * the three ring timers stop themselves on each tick and are restarted only when an animation
 * completes, so their steps never overlap. Picture files are read from folders under
 * App.OutputFolder, oldest last-write time first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Threading;
using DevExpress.Xpf.NavBar;
using Microsoft.Win32;
using System.IO;
using TransitionEffects;
using DevExpress.Xpf.Editors;
using SigninService;
using System.ServiceModel;

namespace Server
{
    /// <summary>
    /// ucShowScene.xaml 的交互逻辑
    /// </summary>
    public partial class ucShowScene : UserControl
    {
        /// <summary>
        /// Identifies the DataChanged event.
        /// </summary>
        public static readonly RoutedEvent DataChangedEvent = EventManager.RegisterRoutedEvent("DataChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucShowScene));

        /// <summary>
        /// Raised through DoViewChange whenever a scene setting is edited by the user; because the
        /// routing strategy is Bubble, any ancestor element can listen for DataChangedEvent without
        /// holding a reference to this control.
        /// </summary>
        public event RoutedEventHandler DataChanged
        {
            add { AddHandler(DataChangedEvent, value); }
            remove { RemoveHandler(DataChangedEvent, value); }
        }
        /// <summary>
        /// True while DoGetShowScene, DoCloseShowScene or DoClearShowScenes push values into the
        /// editors, so the change handlers those values trigger refresh the preview without raising
        /// DataChanged.
        /// </summary>
        private bool isloading = false;
        /// <summary>
        /// Full path of the background video; the empty string means no video, and DoGetShowScene
        /// only starts playback when it is non-empty.
        /// </summary>
        private string videofilename = "";
        /// <summary>
        /// Background picture kept so DoSaveShowScene can store it; null means no picture, and
        /// DoGetShowScene then clears imgBack instead of calling DoBackPictureUpdate.
        /// </summary>
        private BitmapImage backpicture = null;
        /// <summary>
        /// Frame picture shown over the photo slideshow; it is only assigned to imgPhotoFrame when
        /// the frame checkbox is on.
        /// </summary>
        private BitmapImage frameimage = null;
        /// <summary>
        /// Mask applied by RefreshPictureMask to both slideshow images; null makes that method do
        /// nothing.
        /// </summary>
        private BitmapImage photomaskimage = null;
        /// <summary>
        /// Mask applied by RefreshVideoMask to the video player; null makes that method do nothing.
        /// </summary>
        private BitmapImage videomaskimage = null;
        /// <summary>
        /// Clock timer, created in ucShowScene_Loaded and started or stopped by the time checkbox;
        /// it is null until the control has loaded.
        /// </summary>
        private DispatcherTimer timer = null;

        /// <summary>
        /// Slideshow timer, created in ucShowScene_Loaded and not started there;
        /// optShowPhoto_Click, cmbPictureType_EditValueChanged and DoGetShowScene start it, and
        /// several methods treat a stopped timer as a signal to clear both pictures.
        /// </summary>
        private DispatcherTimer scenetimer = null;
        /// <summary>
        /// Holds the slideshow file list that GetPictures fills and the current, previous and next
        /// photos that ShowPhoto and doubleAnimation_Completed read.
        /// </summary>
        private PhotoSlideShow photoshow = new PhotoSlideShow();

        #region Photo Files

        /// <summary>
        /// One generator shared by the transition choice in ShowPhoto, the random seed for
        /// randomized effects, and the random enlarge mode in EnlargeCurrenetPicture.
        /// </summary>
        Random random = new Random();
        #endregion

        #region Three Ellipse Pictures 

        /// <summary>
        /// One entry per ring slot, in the order the slots were created around the ellipse; each
        /// entry names its Image control in cvBack's name scope and carries the slot's current
        /// Position, the file it shows (empty when none), a Step counter and the two animations
        /// that move it.
        /// </summary>
        private List<EllipsePicture> ellipsePictures = new List<EllipsePicture>();

        /// <summary>
        /// Drives one ring rotation per tick; created and started by DrawEllipsePictures, stopped
        /// inside its own tick and restarted by storyboard_Completed once the rotation finishes.
        /// </summary>
        private DispatcherTimer circularanimatimer = null;

        /// <summary>
        /// Waits the enlarge interval before each enlargement; it stops inside its own tick and is
        /// restarted by enlargedkeeptimer_Tick.
        /// </summary>
        private DispatcherTimer enlargeanimatimer = null;

        /// <summary>
        /// Holds the enlarged picture on screen; started by enlargeStoryboard_Completed and stopped
        /// inside its own tick.
        /// </summary>
        private DispatcherTimer enlargedkeeptimer = null;

        /// <summary>
        /// Position in the oldest-first file list for the ring; InitEllipsePictures leaves it at
        /// the number of slots filled and ChangeEllipsePictureByStepTimer moves it forward or wraps
        /// it to 0.
        /// </summary>
        private int imageStep = 0;

        /// <summary>
        /// Position in the same file list for the enlarged picture, kept apart from imageStep so
        /// the enlarged sequence runs through the files on its own.
        /// </summary>
        private int enlargedImageStep = 0;

        /// <summary>
        /// True from the start of an enlargement until enlargedkeeptimer_Tick hides it;
        /// cmdApplyEllipsePicture_Click waits on it before rebuilding the ring.
        /// </summary>
        private bool bAnimationState = false;

        #endregion

        #region Transition Effects

        /// <summary>
        /// Static, so every instance shares the same effect objects; in random mode ShowPhoto picks
        /// one of these 15 groups uniformly and then one member uniformly, so a lone effect in a
        /// small group comes up more often: Shrink has a chance of 1/15 × 1/5 = 1/75, while Wave
        /// has 1/15 × 1/2 = 1/30. The Ripple group holds five separate instances of the same
        /// effect.
        /// </summary>
        private static TransitionEffect[][] TransitionEffectSets = new TransitionEffect[][]
        {
            new TransitionEffect[] { new ShrinkTransitionEffect(), new BlindsTransitionEffect(), new CloudRevealTransitionEffect(), new RandomCircleRevealTransitionEffect(), new FadeTransitionEffect() },
            new TransitionEffect[] { new WaveTransitionEffect(), new RadialWiggleTransitionEffect() },
            new TransitionEffect[] { new BloodTransitionEffect(), new CircleStretchTransitionEffect() },
            new TransitionEffect[] { new DisolveTransitionEffect(), new DropFadeTransitionEffect() },
            new TransitionEffect[] { new RotateCrumbleTransitionEffect(), new WaterTransitionEffect(), new CrumbleTransitionEffect() },
            new TransitionEffect[] { new RadialBlurTransitionEffect(), new CircularBlurTransitionEffect() },
            new TransitionEffect[] { new PixelateTransitionEffect(), new PixelateInTransitionEffect(), new PixelateOutTransitionEffect() },
            new TransitionEffect[]
            {
                new SwirlGridTransitionEffect(Math.PI * 4.0),
                new SwirlGridTransitionEffect(Math.PI * 16.0),
                new SmoothSwirlGridTransitionEffect(Math.PI * 4.0),
                new SmoothSwirlGridTransitionEffect(Math.PI * 16.0),
                new SmoothSwirlGridTransitionEffect(-Math.PI * 8.0),
                new SmoothSwirlGridTransitionEffect(-Math.PI * 6.0)
            },
            new TransitionEffect[] { new MostBrightTransitionEffect(), new LeastBrightTransitionEffect(), new SaturateTransitionEffect() },
            new TransitionEffect[]
            {
                new BandedSwirlTransitionEffect(Math.PI / 5.0, 50.0),
                new BandedSwirlTransitionEffect(Math.PI, 10.0),
                new BandedSwirlTransitionEffect(-Math.PI, 10.0)
            },
            new TransitionEffect[]
            {
                new CircleRevealTransitionEffect() { FuzzyAmount = 0.0 },
                new CircleRevealTransitionEffect() { FuzzyAmount = 0.1 },
                new CircleRevealTransitionEffect() { FuzzyAmount = 0.5 }
            },
            new TransitionEffect[]
            {
                new LineRevealTransitionEffect() { LineOrigin = new Point(-0.2, -0.2), LineNormal = new Point(1.0, 0.0), LineOffset = new Point(1.4, 0.0), FuzzyAmount = 0.2 },
                new LineRevealTransitionEffect() { LineOrigin = new Point(1.2, -0.2), LineNormal = new Point(-1.0, 0.0), LineOffset = new Point(-1.4, 0.0), FuzzyAmount = 0.2 },
                new LineRevealTransitionEffect() { LineOrigin = new Point(-0.2, -0.2), LineNormal = new Point(0.0, 1.0), LineOffset = new Point(0.0, 1.4), FuzzyAmount = 0.2 },
                new LineRevealTransitionEffect() { LineOrigin = new Point(-0.2, 1.2), LineNormal = new Point(0.0, -1.0), LineOffset = new Point(0.0, -1.4), FuzzyAmount = 0.2 },
                new LineRevealTransitionEffect() { LineOrigin = new Point(-0.2, -0.2), LineNormal = new Point(1.0, 1.0), LineOffset = new Point(1.4, 1.4), FuzzyAmount = 0.2 },
                new LineRevealTransitionEffect() { LineOrigin = new Point(1.2, 1.2), LineNormal = new Point(-1.0, -1.0), LineOffset = new Point(-1.4, -1.4), FuzzyAmount = 0.2 },
                new LineRevealTransitionEffect() { LineOrigin = new Point(1.2, -0.2), LineNormal = new Point(-1.0, 1.0), LineOffset = new Point(-1.4, 1.4), FuzzyAmount = 0.2 },
                new LineRevealTransitionEffect() { LineOrigin = new Point(-0.2, 1.2), LineNormal = new Point(1.0, -1.0), LineOffset = new Point(1.4, -1.4), FuzzyAmount = 0.2 }
            },
            new TransitionEffect[] { new RippleTransitionEffect(), new RippleTransitionEffect(), new RippleTransitionEffect(), new RippleTransitionEffect(), new RippleTransitionEffect() },
            new TransitionEffect[]
            {
                new SlideInTransitionEffect() { SlideAmount = new Point(1.0, 0.0) },
                new SlideInTransitionEffect() { SlideAmount = new Point(0.0, 1.0) },
                new SlideInTransitionEffect() { SlideAmount = new Point(-1.0, 0.0) },
                new SlideInTransitionEffect() { SlideAmount = new Point(0.0, -1.0) }
            },
            new TransitionEffect[]
            {
                new SwirlTransitionEffect(Math.PI * 4.0),
                new SwirlTransitionEffect(-Math.PI * 4.0),
                new SwirlTransitionEffect(Math.PI * 4.0),
                new SwirlTransitionEffect(-Math.PI * 4.0)
            }
        };

        /// <summary>
        /// Holds 26 entries for the numbered transition choices; combo index i from 2 upward
        /// selects entry (i - 2) % 26, so index 2 gives Shrink and index 28 wraps back to Shrink.
        /// The first 16 entries hold one effect each, and the later ones hold groups from which
        /// ShowPhoto picks a member at random.
        /// </summary>
        private static TransitionEffect[][] TransitionEffectSetsByMode = new TransitionEffect[][]
        {
            new TransitionEffect[] { new ShrinkTransitionEffect() },
            new TransitionEffect[] { new BlindsTransitionEffect() },
            new TransitionEffect[] { new CloudRevealTransitionEffect() },
            new TransitionEffect[] { new RandomCircleRevealTransitionEffect() },
            new TransitionEffect[] { new FadeTransitionEffect() },
            new TransitionEffect[] { new WaveTransitionEffect() },
            new TransitionEffect[] { new RadialWiggleTransitionEffect() },
            new TransitionEffect[] { new BloodTransitionEffect() },
            new TransitionEffect[] { new CircleStretchTransitionEffect() },
            new TransitionEffect[] { new DisolveTransitionEffect() },
            new TransitionEffect[] { new DropFadeTransitionEffect() },
            new TransitionEffect[] { new RotateCrumbleTransitionEffect() },
            new TransitionEffect[] { new WaterTransitionEffect() },
            new TransitionEffect[] { new CrumbleTransitionEffect() },
            new TransitionEffect[] { new RadialBlurTransitionEffect() },
            new TransitionEffect[] { new CircularBlurTransitionEffect() },
            new TransitionEffect[] { new PixelateTransitionEffect(), new PixelateInTransitionEffect(), new PixelateOutTransitionEffect() },
            new TransitionEffect[]
            {
                new SwirlGridTransitionEffect(Math.PI * 4.0),
                new SwirlGridTransitionEffect(Math.PI * 16.0),
                new SmoothSwirlGridTransitionEffect(Math.PI * 4.0),
                new SmoothSwirlGridTransitionEffect(Math.PI * 16.0),
                new SmoothSwirlGridTransitionEffect(-Math.PI * 8.0),
                new SmoothSwirlGridTransitionEffect(-Math.PI * 6.0)
            },
            new TransitionEffect[] { new MostBrightTransitionEffect(), new LeastBrightTransitionEffect() },
            new TransitionEffect[] { new SaturateTransitionEffect() },
            new TransitionEffect[]
            {
                new BandedSwirlTransitionEffect(Math.PI / 5.0, 50.0),
                new BandedSwirlTransitionEffect(Math.PI, 10.0),
                new BandedSwirlTransitionEffect(-Math.PI, 10.0)
            },
            new TransitionEffect[]
            {
                new CircleRevealTransitionEffect() { FuzzyAmount = 0.0 },
                new CircleRevealTransitionEffect() { FuzzyAmount = 0.1 },
                new CircleRevealTransitionEffect() { FuzzyAmount = 0.5 }
            },
            new TransitionEffect[]
            {
                new LineRevealTransitionEffect() { LineOrigin = new Point(-0.2, -0.2), LineNormal = new Point(1.0, 0.0), LineOffset = new Point(1.4, 0.0), FuzzyAmount = 0.2 },
                new LineRevealTransitionEffect() { LineOrigin = new Point(1.2, -0.2), LineNormal = new Point(-1.0, 0.0), LineOffset = new Point(-1.4, 0.0), FuzzyAmount = 0.2 },
                new LineRevealTransitionEffect() { LineOrigin = new Point(-0.2, -0.2), LineNormal = new Point(0.0, 1.0), LineOffset = new Point(0.0, 1.4), FuzzyAmount = 0.2 },
                new LineRevealTransitionEffect() { LineOrigin = new Point(-0.2, 1.2), LineNormal = new Point(0.0, -1.0), LineOffset = new Point(0.0, -1.4), FuzzyAmount = 0.2 },
                new LineRevealTransitionEffect() { LineOrigin = new Point(-0.2, -0.2), LineNormal = new Point(1.0, 1.0), LineOffset = new Point(1.4, 1.4), FuzzyAmount = 0.2 },
                new LineRevealTransitionEffect() { LineOrigin = new Point(1.2, 1.2), LineNormal = new Point(-1.0, -1.0), LineOffset = new Point(-1.4, -1.4), FuzzyAmount = 0.2 },
                new LineRevealTransitionEffect() { LineOrigin = new Point(1.2, -0.2), LineNormal = new Point(-1.0, 1.0), LineOffset = new Point(-1.4, 1.4), FuzzyAmount = 0.2 },
                new LineRevealTransitionEffect() { LineOrigin = new Point(-0.2, 1.2), LineNormal = new Point(1.0, -1.0), LineOffset = new Point(1.4, -1.4), FuzzyAmount = 0.2 }
            },
            new TransitionEffect[] { new RippleTransitionEffect(), new RippleTransitionEffect(), new RippleTransitionEffect(), new RippleTransitionEffect(), new RippleTransitionEffect() },
            new TransitionEffect[]
            {
                new SlideInTransitionEffect() { SlideAmount = new Point(1.0, 0.0) },
                new SlideInTransitionEffect() { SlideAmount = new Point(0.0, 1.0) },
                new SlideInTransitionEffect() { SlideAmount = new Point(-1.0, 0.0) },
                new SlideInTransitionEffect() { SlideAmount = new Point(0.0, -1.0) }
            },
            new TransitionEffect[]
            {
                new SwirlTransitionEffect(Math.PI * 4.0),
                new SwirlTransitionEffect(-Math.PI * 4.0),
                new SwirlTransitionEffect(Math.PI * 4.0),
                new SwirlTransitionEffect(-Math.PI * 4.0)
            }
        };

        #endregion

        /// <summary>
        /// Only builds the XAML tree; the timers and the slider binding that the preview needs are
        /// set up later in ucShowScene_Loaded, which needs the host window.
        /// </summary>
        public ucShowScene()
        {
            InitializeComponent();
        }

        /// <summary>
        /// do change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoViewChange(object sender, EditValueChangedEventArgs e)
        {
            // Loading pushes many values into the editors; returning here keeps those programmatic
            // changes from marking the scene as edited.
            if (isloading)
                return;
            // A new RoutedEventArgs tied to DataChangedEvent is raised from this control and
            // bubbles up through its ancestors.
            RoutedEventArgs eNew = new RoutedEventArgs();
            eNew.RoutedEvent = ucShowScene.DataChangedEvent;
            this.RaiseEvent(eNew);
        }
        /// <summary>
        /// The canvas colour is applied before the isloading test, so a scene being loaded still
        /// repaints with its stored colour.
        /// </summary>
        private void DoBackColorChanged(object sender, RoutedEventArgs e)
        {
            cvBack.Background = new SolidColorBrush(this.BackColor.Color);
            if (isloading)
                return;
            DoViewChange(null, null);
        }

        /// <summary>
        /// Lets the user choose a background picture, rejects pictures larger than 3840×2160, then
        /// redraws the background and raises DataChanged.
        /// </summary>
        private void cmdBackPicture_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openfile = new OpenFileDialog();
            openfile.Title = "Select Background Picture";
            openfile.DefaultExt = ".png";
            openfile.Filter = "Image Files|*.png;*.jpg;*.hdp;*.jpeg;*.tif;*.gif;*.bmp;*.ico;*.wdp";
            if (openfile.ShowDialog() == false)
            {
                return;
            }
            BitmapImage img1 = App.LoadImage(openfile.FileName);
            // Either side too large rejects the file: 3840×2160 passes, while 4000×3000 fails on
            // both width and height and the current background stays unchanged.
            if (img1.PixelWidth > 3840 || img1.PixelHeight > 2160)
            {
                MessageBox.Show("Sorry, we don't support the picture, Pixel Width : " + img1.PixelWidth.ToString() + " Pixel Height : " + img1.PixelHeight.ToString() + " , maximum resolution support : 3840*2160", App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            // The accepted file is loaded again with App.LoadImage and kept in backpicture, which
            // DoSaveShowScene later stores.
            this.backpicture = App.LoadImage(openfile.FileName);
            DoBackPictureUpdate();
            DoViewChange(null, null);
        }

        /// <summary>
        /// Clears both the stored picture and the displayed drawing; the background colour stays,
        /// because it is painted on cvBack itself.
        /// </summary>
        private void cmdDeleteBackPicture_Click(object sender, RoutedEventArgs e)
        {
            this.backpicture = null;
            this.imgBack.Source = null;
            DoViewChange(null, null);
        }
        /// <summary>
        /// 重画背景图片
        /// </summary>
        private void DoBackPictureUpdate()
        {
            // Renders backpicture stretched to cvBack's current Width and Height, so it must run
            // again whenever the canvas size changes; DoApplyCanvasSize does not call it.
            DrawingGroup newDrawing = new DrawingGroup();
            DrawingGroup drawingGroup = new DrawingGroup();
            DrawingVisual drawingVisual = new DrawingVisual();

            // The transparent rectangle covers the same canvas-sized area as the picture, so the
            // drawing's bounds span the whole canvas rectangle.
            using (DrawingContext dc = drawingVisual.RenderOpen())
            {
                //背景图片
                dc.DrawImage(backpicture, new Rect(0, 0, cvBack.Width, cvBack.Height));
                //透明背景
                dc.DrawRectangle(Brushes.Transparent, null, new Rect(0, 0, cvBack.Width, cvBack.Height));
            }
            //限制图片区域
            RectangleGeometry cropRegion = new RectangleGeometry(new Rect(0, 0, cvBack.Width, cvBack.Height));
            // The clip uses the same canvas rectangle, so nothing drawn outside the canvas area
            // shows in imgBack.
            drawingVisual.Drawing.ClipGeometry = cropRegion;

            //冻结，提高性能
            drawingVisual.Drawing.Freeze();
            // imgBack shows the frozen drawing through a DrawingImage instead of the bitmap
            // itself, so the shown size follows the canvas rectangle used above.
            this.imgBack.Source = new DrawingImage(drawingVisual.Drawing);
        }
        /// <summary>
        /// Turning the video on only resumes playback when a source has already been set; turning
        /// it off stops and closes the player and hides it, but keeps videofilename so saving still
        /// records the file.
        /// </summary>
        private void chkVideoEnabled_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (this.chkVideoEnabled.IsChecked.Value == true)
            {
                videoPlayer.Visibility = System.Windows.Visibility.Visible;
                if (videoPlayer.Source != null)
                {
                    videoPlayer.Play();
                }
            }
            else
            {
                if (videoPlayer != null)
                {
                    videoPlayer.Stop();
                    videoPlayer.Close();
                }
                videoPlayer.Visibility = System.Windows.Visibility.Hidden;
            }
            // The player is shown or stopped before this test, so loading a scene also applies the
            // stored video state.
            if (isloading)
                return;
            DoViewChange(null, null);
        }

        /// <summary>
        /// Choosing a file starts playback at once and shows the player even if the video checkbox
        /// is off; the position and size spinners are not applied until cmdApplyVideoSize_Click
        /// runs.
        /// </summary>
        private void cmdBackVideo_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openfile = new OpenFileDialog();
            openfile.Title = "Select Background Video";
            openfile.DefaultExt = ".mp4";
            openfile.Filter = "Video Files|*.mp4;*.wmv";
            if (openfile.ShowDialog() == false)
            {
                return;
            }
            this.videofilename = openfile.FileName;
            // The Uri is built from the full path returned by the dialog, so it is an absolute
            // file URI.
            this.videoPlayer.Source = new Uri(this.videofilename);
            videoPlayer.Play();
            videoPlayer.Visibility = System.Windows.Visibility.Visible;
            DoViewChange(null, null);
        }

        /// <summary>
        /// Clears the stored path and stops, closes and detaches the player, then raises
        /// DataChanged.
        /// </summary>
        private void cmdDeleteBackVideo_Click(object sender, RoutedEventArgs e)
        {
            this.videofilename = "";
            if (videoPlayer != null)
            {
                videoPlayer.Stop();
                videoPlayer.Close();
                videoPlayer.Source = null;
            }
            videoPlayer.Visibility = System.Windows.Visibility.Hidden;
            DoViewChange(null, null);
        }

        /// <summary>
        /// Shared handler for spinners whose values only take effect through an Apply button; it
        /// only marks the scene as changed.
        /// </summary>
        private void spt_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (isloading)
                return;
            DoViewChange(null, null);
        }

        /// <summary>
        /// Copies the video spinners onto the player; the spinners are not applied while they are
        /// edited, only here or from DoGetShowScene.
        /// </summary>
        private void cmdApplyVideoSize_Click(object sender, RoutedEventArgs e)
        {
            Canvas.SetLeft(videoPlayer, (double)sptVideoLeft.Value);
            Canvas.SetTop(videoPlayer, (double)sptVideoTop.Value);
            videoPlayer.Width = (double)sptVideoWidth.Value;
            videoPlayer.Height = (double)sptVideoHeight.Value;
            // The opacity spinner is a transparency percentage: 0 gives Opacity 1.0, fully
            // visible, and 30 gives 1.0 - 30 / 100 = 0.7.
            videoPlayer.Opacity = 1.0 - (double)sptVideoOpacity.Value / 100.0;
            videoPlayer.RenderTransform = new RotateTransform((double)sptVideoAngle.Value);
        }

        /// <summary>
        /// Enabling the mask with no mask picture loaded leaves the player unmasked, because
        /// RefreshVideoMask returns early when videomaskimage is null.
        /// </summary>
        private void chkVideoMaskEnabled_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (chkVideoMaskEnabled.IsChecked.Value == true)
            {
                RefreshVideoMask();
            }
            else
            {
                videoPlayer.OpacityMask = null;
            }
            if (isloading)
                return;
            DoViewChange(null, null);
        }

        private void cmdVideoMaskPicture_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openfile = new OpenFileDialog();
            openfile.Title = "Select Mask Picture";
            openfile.DefaultExt = ".bmp";
            openfile.Filter = "Image Files|*.png;*.jpg;*.hdp;*.jpeg;*.tif;*.gif;*.bmp;*.ico;*.wdp";
            if (openfile.ShowDialog() == false)
            {
                return;
            }
            // The new picture becomes the mask right away, even when the mask checkbox is off.
            this.videomaskimage = App.LoadImage(openfile.FileName);
            RefreshVideoMask();
            DoViewChange(null, null);
        }

        /// <summary>
        /// delete video mask picture
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdDeleteVideoMaskPicture_Click(object sender, RoutedEventArgs e)
        {
            // Clears both the stored mask and the one on the player; the checkbox keeps its state.
            this.videomaskimage = null;
            this.videoPlayer.OpacityMask = null;
            DoViewChange(null, null);
        }

        /// <summary>
        /// refresh video mask 
        /// </summary>
        private void RefreshVideoMask()
        {
            // With no mask image there is nothing to build, so any mask already on the player
            // stays as it is.
            if (this.videomaskimage == null)
                return;
            ImageBrush maskimg = new ImageBrush(this.videomaskimage);
            // Fill stretches the mask over the player's whole area whatever the mask's own aspect
            // ratio, so its alpha channel lines up with the video's edges.
            maskimg.Stretch = Stretch.Fill;
            this.videoPlayer.OpacityMask = maskimg;
        }
        /// <summary>
        /// Apply picture position and size
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdApplyPictureSize_Click(object sender, RoutedEventArgs e)
        {
            // Moves, sizes and rotates the cvPicture container that holds both slideshow images,
            // so they move together.
            Canvas.SetLeft(this.cvPicture, (double)sptPictureLeft.Value);
            Canvas.SetTop(this.cvPicture, (double)sptPictureTop.Value);
            this.cvPicture.Width = (double)sptPictureWidth.Value;
            this.cvPicture.Height = (double)sptPictureHeight.Value;
            this.cvPicture.RenderTransform = new RotateTransform((double)sptPictureAngle.Value);
            // Transparency is applied only to currentPicture, using the same percentage rule as
            // the video: 25 gives Opacity 0.75.
            this.currentPicture.Opacity = 1.0 - (double)sptPictureOpacity.Value / 100.0;
        }
        /// <summary>
        /// Only shows or hides the frame; the frame picture itself stays assigned.
        /// </summary>
        private void chkFrameEnabled_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (chkFrameEnabled.IsChecked.Value == true)
            {
                imgPhotoFrame.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                imgPhotoFrame.Visibility = System.Windows.Visibility.Hidden;
            }
            if (isloading)
                return;
            DoViewChange(null, null);
        }

        private void cmdFramePicture_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openfile = new OpenFileDialog();
            openfile.Title = "Select Frame Picture";
            openfile.DefaultExt = ".png";
            openfile.Filter = "Image Files|*.png;*.jpg;*.hdp;*.jpeg;*.tif;*.gif;*.bmp;*.ico;*.wdp";
            if (openfile.ShowDialog() == false)
            {
                return;
            }
            // The picture is shown at once whatever the checkbox state; visibility is still
            // controlled by chkFrameEnabled.
            this.frameimage = App.LoadImage(openfile.FileName);
            imgPhotoFrame.Source = this.frameimage;
            DoViewChange(null, null);
        }

        private void cmdDeleteFramePicture_Click(object sender, RoutedEventArgs e)
        {
            this.frameimage = null;
            imgPhotoFrame.Source = null;
            DoViewChange(null, null);
        }

        /// <summary>
        /// Same transparency rule as the picture and video: a spinner value of 0 leaves the frame
        /// fully visible.
        /// </summary>
        private void cmdApplyFrame_Click(object sender, RoutedEventArgs e)
        {
            imgPhotoFrame.Opacity = 1.0 - (double)sptFrameOpacity.Value / 100.0;
        }

        /// <summary>
        /// The mask is applied only when it is enabled and a picture has been chosen; otherwise
        /// both slideshow images are unmasked.
        /// </summary>
        private void chkPictureMaskEnabled_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (chkPictureMaskEnabled.IsChecked.Value == true && this.photomaskimage != null)
            {
                RefreshPictureMask();
            }
            else
            {
                oldPicture.OpacityMask = currentPicture.OpacityMask = null;
            }
            if (isloading)
                return;
            DoViewChange(null, null);
        }

        private void cmdPictureMaskPicture_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openfile = new OpenFileDialog();
            openfile.Title = "Select Mask Picture";
            openfile.DefaultExt = ".bmp";
            openfile.Filter = "Image Files|*.png;*.jpg;*.hdp;*.jpeg;*.tif;*.gif;*.bmp;*.ico;*.wdp";
            if (openfile.ShowDialog() == false)
            {
                return;
            }
            // Choosing a picture applies the mask at once, even when the mask checkbox is off.
            this.photomaskimage = App.LoadImage(openfile.FileName);
            RefreshPictureMask();
            DoViewChange(null, null);
        }

        private void cmdDeletePictureMaskPicture_Click(object sender, RoutedEventArgs e)
        {
            this.photomaskimage = null;
            this.oldPicture.OpacityMask = this.currentPicture.OpacityMask = null;
            DoViewChange(null, null);
        }

        /// <summary>
        /// Builds one ImageBrush and puts it on both oldPicture and currentPicture, so the outgoing
        /// and incoming images of a transition carry the same mask.
        /// </summary>
        private void RefreshPictureMask()
        {
            if (this.photomaskimage == null)
                return;
            // The mask is wrapped in a TransformedBitmap with no Transform assigned before it
            // becomes the brush image.
            TransformedBitmap flippedImage = new TransformedBitmap();
            flippedImage.BeginInit();
            flippedImage.Source = this.photomaskimage;
            flippedImage.EndInit();
            ImageBrush maskimg = new ImageBrush(flippedImage);
            maskimg.Stretch = Stretch.Fill;
            this.oldPicture.OpacityMask = this.currentPicture.OpacityMask = maskimg;
        }
        /// <summary>
        /// Relies on timer having been created in ucShowScene_Loaded; starting it makes ResetClocks
        /// update the label every 300 ms.
        /// </summary>
        private void chkTimeEnabled_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {

            if (chkTimeEnabled.IsChecked.Value == true)
            {
                timer.Start();
                lblTime.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                lblTime.Visibility = System.Windows.Visibility.Hidden;
                timer.Stop();
            }
            if (isloading)
                return;
            DoViewChange(null, null);
        }

        /// <summary>
        /// DoViewChange itself ignores calls made while isloading is set, so this handler needs no
        /// check of its own.
        /// </summary>
        private void TimeColor_ColorChanged(object sender, RoutedEventArgs e)
        {
            DoViewChange(null, null);
        }

        /// <summary>
        /// A negative index means nothing is selected, so there is no font name to apply.
        /// </summary>
        private void cmbTimeFontName_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (this.cmbTimeFontName.SelectedIndex < 0)
                return;
            lblTime.FontFamily = new FontFamily(this.cmbTimeFontName.SelectedItem.ToString());
            if (isloading)
                return;
            DoViewChange(null, null);
        }

        /// <summary>
        /// The colour is applied before the isloading test, so a loaded scene shows its stored
        /// clock colour.
        /// </summary>
        private void TimeColor_SelectedColorChanged(object sender, RoutedEventArgs e)
        {
            lblTime.Foreground = new SolidColorBrush(this.TimeColor.Color);
            if (isloading)
                return;
            DoViewChange(null, null);
        }

        private void cmbTimeFontSize_SelectedIndexChanged(object sender, EditValueChangedEventArgs e)
        {
            // Reads the combo's text rather than its selected item, so the text must parse as a
            // number in the current culture, such as 12 or 24.
            lblTime.FontSize = double.Parse(this.cmbTimeFontSize.Text);
            if (isloading)
                return;
            DoViewChange(null, null);
        }

        /// <summary>
        /// Maps the checkbox directly onto FontWeights.Bold or Normal for the clock label.
        /// </summary>
        private void chkTimeFontBold_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (chkTimeFontBold.IsChecked.Value == true)
            {
                lblTime.FontWeight = System.Windows.FontWeights.Bold;
            }
            else
            {
                lblTime.FontWeight = System.Windows.FontWeights.Normal;
            }
            if (isloading)
                return;
            DoViewChange(null, null);
        }

        /// <summary>
        /// Maps the checkbox directly onto FontStyles.Italic or Normal for the clock label.
        /// </summary>
        private void chkTimeFontItalic_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (chkTimeFontItalic.IsChecked.Value == true)
            {
                lblTime.FontStyle = System.Windows.FontStyles.Italic;
            }
            else
            {
                lblTime.FontStyle = System.Windows.FontStyles.Normal;
            }
            if (isloading)
                return;
            DoViewChange(null, null);
        }


        /// <summary>
        /// verify validate numbers
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sptCircularInterval_Validate(object sender, DevExpress.Xpf.Editors.ValidationEventArgs e)
        {
            // Rejects values below 1 and any text that does not parse as a double: 1.5 passes,
            // while 0.5 and abc are both marked invalid with the same error text.
            string strTemp = e.Value.ToString();
            try
            {
                if (double.Parse(strTemp) < 1)
                {
                    e.IsValid = false;
                    e.ErrorContent = "error";
                }
            }
            catch
            {
                e.IsValid = false;
                e.ErrorContent = "error";
            }

        }

        /// <summary>
        /// apply time data
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdApplyTime_Click(object sender, RoutedEventArgs e)
        {
            // Position and angle of the clock are applied only here or from DoGetShowScene, not
            // while the spinners are edited.
            Canvas.SetLeft(this.lblTime, (double)sptTimeLeft.Value);
            Canvas.SetTop(this.lblTime, (double)sptTimeTop.Value);
            lblTime.RenderTransform = new RotateTransform((double)sptTimeAngle.Value);
        }

        /// <summary>
        /// 增加展示方案
        /// </summary>
        public void DoAddShowScene()
        {
            // The new item is not saved; its Tag of 0 makes DoSaveShowScene send it as a new
            // record and DoGetShowScene fill in default settings.
            NavBarItem newMenu = new NavBarItem();
            newMenu.Content = "(New Show Scene)";
            newMenu.Tag = 0;
            // The icon is resolved relative to the application, the same icon DoGetShowScenes uses
            // for stored scenes.
            newMenu.ImageSource = new BitmapImage(new Uri("Images/batchlist16.png", UriKind.Relative));
            this.navGroupScene.Items.Add(newMenu);
        }

        /// <summary>
        /// delete show scene 
        /// </summary>
        public void DoDeleteShowScene()
        {
            if (this.navGroupScene.SelectedItem == null)
            {
                MessageBox.Show("No Show Scene found", App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            // Answering No leaves the scene and the service untouched.
            if (MessageBox.Show("Are you sure to delete the current show scene?", App.Title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
            {
                return;
            }
            // The Tag holds the stored scene ID, or 0 for a scene that has never been saved; that
            // value is passed to the service as it is.
            int iSceneID = int.Parse(this.navGroupScene.SelectedItem.Tag.ToString());
            App.WCFService.DeleteShowScene(iSceneID);
            //delete
            this.navGroupScene.Items.Remove(this.navGroupScene.SelectedItem);
            // After a delete the first remaining scene is selected; when none remain, the settings
            // tabs are disabled because nothing is left to edit.
            if (this.navGroupScene.Items.Count > 0)
            {
                this.navGroupScene.SelectedItemIndex = 0;
            }
            else
            {
                this.tabGroup.IsEnabled = false;
            }
        }

        /// <summary>
        /// clear all show scenes
        /// </summary>
        public void DoClearShowScenes()
        {
            // isloading stays set while the preview is reset, so the editor changes made by
            // DoClose do not raise DataChanged.
            isloading = true;
            //停止显示，避免出现错误
            DoClose();
            //unSelect
            this.navGroupScene.SelectedItemIndex = -1;            
            // Items are cleared after the selection has been reset to -1, so no removed item is
            // left selected.
            this.navGroupScene.Items.Clear();
            isloading = false;
        }
        /// <summary>
        /// rename show scene 
        /// </summary>
        public void DoRenameShowScene()
        {
            // Needs a selected scene; the rename dialog reads the current name from the item's
            // Content.
            if (this.navGroupScene.SelectedItem == null)
            {
                MessageBox.Show("No Show Scene found", App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            frmShowSceneRename frmShowSceneRename = new frmShowSceneRename();
            frmShowSceneRename.txtSceneName.Text = this.navGroupScene.SelectedItem.Content.ToString();
            // The dialog gets a reference to this control, so it can reach the scene list while it
            // is open.
            frmShowSceneRename.uShowScene = this;
            frmShowSceneRename.Owner = Window.GetWindow(this);
            frmShowSceneRename.ShowDialog();
            // Raised after the dialog closes whether or not the name was changed, since the dialog
            // result is not checked.
            DoViewChange(null, null);
        }

        /// <summary>
        /// set canvas size
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public void DoApplyCanvasSize(int width, int height)
        {
            // Only resizes the canvas; the background drawing keeps its old size until
            // DoBackPictureUpdate runs again.
            this.cvBack.Width = width;
            this.cvBack.Height = height;
        }
        /// <summary>
        /// get show scenes from database
        /// </summary>
        public void DoGetShowScenes()
        {
            // Rebuilds the list from the service; each item's Tag is the stored SceneID, which
            // later selection, save and delete calls parse back with int.Parse.
            this.navGroupScene.Items.Clear();
            List<ShowSceneBriefData> scenelist = App.WCFService.GetShowScenes();
            for (int iLoop = 0; iLoop < scenelist.Count; iLoop++)
            {
                NavBarItem newMenu = new NavBarItem();
                newMenu.Content = scenelist[iLoop].SceneName;
                newMenu.Tag = scenelist[iLoop].SceneID;
                newMenu.ImageSource = new BitmapImage(new Uri("Images/batchlist16.png", UriKind.Relative));
                this.navGroupScene.Items.Add(newMenu);
            }

        }

        /// <summary>
        /// Moves the player back to the start when the video reaches its end.
        /// </summary>
        private void videoPlayer_MediaEnded(object sender, RoutedEventArgs e)
        {
            videoPlayer.Position = new TimeSpan(0, 0, 0);
        }
        /// <summary>
        /// 显示状态所有的时间定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucShowScene_Loaded(object sender, RoutedEventArgs e)
        {
            // The cast assumes the host window is a MainWindow; its scale slider and
            // IsShowWindowOpen are used throughout this control.
            MainWindow main = (MainWindow)Window.GetWindow(this);
            Binding bindx = new Binding();
            bindx.Source = main.bScaleSlider;
            bindx.Path = new PropertyPath("Value");
            bindx.Mode = BindingMode.OneWay;
            // The same one-way binding drives both ScaleX and ScaleY, so moving the slider zooms
            // the canvas without changing its aspect ratio.
            BindingOperations.SetBinding(cvBackScale, ScaleTransform.ScaleXProperty, bindx);
            BindingOperations.SetBinding(cvBackScale, ScaleTransform.ScaleYProperty, bindx);

            //时间的定时器
            timer = new DispatcherTimer(DispatcherPriority.Input, this.Dispatcher);
            // The clock label is refreshed every 300 ms, often enough that a shown seconds field
            // changes on time.
            timer.Interval = new TimeSpan(0, 0, 0, 0, 300);

            timer.Tick += new EventHandler(ResetClocks);

            //imagepreview
            this.scenetimer = new DispatcherTimer(DispatcherPriority.Input, this.Dispatcher);
            // The spinner value is cast to int, so a fractional interval is truncated to whole
            // seconds: 2.9 gives 2 s.
            this.scenetimer.Interval = new TimeSpan(0, 0, (int)this.sptInterval.Value);
            // The timer is left stopped here; it only runs once a scene with the slideshow enabled
            // is shown.
            this.scenetimer.Tick += new EventHandler(scenetimer_Tick);
        }

        /// <summary>
        /// show picture
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void scenetimer_Tick(object sender, EventArgs e)
        {
            //如果表单界面没有启动，则继续等待，否则不运行。
            if (optShowPhoto.IsChecked.Value == false)
                return;
            // The preview pauses while the main window reports that its show window is open, so
            // both do not animate at once.
            if (((MainWindow)Window.GetWindow(this)).IsShowWindowOpen())
                return;
            // With no file list or an empty one there is nothing to advance to, so the current
            // pictures stay.
            if (this.photoshow.ImageFiles == null)
                return;
            if (this.photoshow.ImageFiles.Count == 0)
                return;
            // A missing or stopped timer means the slideshow has been turned off, so both images
            // are cleared instead of advanced.
            if (this.scenetimer == null)
            {
                this.oldPicture.Source = null;//old
                this.currentPicture.Source = null;
                return;
            }
            if (!this.scenetimer.IsEnabled)
            {
                this.oldPicture.Source = null;
                this.currentPicture.Source = null;
                return;
            }
            //下一个
            if (this.optShowPhoto.IsChecked.Value == true)
            {
                // The photo show moves on one photo per tick; ShowPhoto then reads its current and
                // previous photos.
                this.photoshow.MoveNext();
            }
            // Transition index 0 means no effect: the old image is hidden and the new photo
            // replaces it at once; every other index animates a transition with the old image
            // shown beneath.
            if (this.cmbTransitionEffect.SelectedIndex == 0)
            {
                oldPicture.Visibility = Visibility.Hidden;
                ShowPhoto(false);
            }
            else
            {
                oldPicture.Visibility = Visibility.Visible;
                ShowPhoto(true);
            }
            // Checked again after the switch in case the timer was stopped while the photo
            // changed, so no picture remains on screen.
            if (!this.scenetimer.IsEnabled)
            {
                this.oldPicture.Source = null;//old
                this.currentPicture.Source = null;
            }
        }

        /// <summary>
        /// Puts the current photo in currentPicture and the previous one in oldPicture; with a
        /// transition, the effect on currentPicture blends from a VisualBrush of oldPicture to the
        /// new photo as its Progress runs from 0 to 1.
        /// </summary>
        private void ShowPhoto(bool useTransition)
        {
            if (this.photoshow != null)
            {
                if (useTransition == true)
                {
                    this.currentPicture.Source = this.photoshow.CurrentPhoto;
                    this.oldPicture.Source = this.photoshow.PreviousPhoto;
                    // The effect goes on currentPicture only, so any effect left on oldPicture is
                    // removed to keep the captured old image plain.
                    this.oldPicture.Effect = null;

                    TransitionEffect[][] effectsets = TransitionEffectSets;
                    // A random effect is always drawn first and replaced below for indices above
                    // 1, so index 1 keeps this fully random choice.
                    TransitionEffect[] effectset = effectsets[random.Next(effectsets.Length)];
                    TransitionEffect effect = effectset[random.Next(effectset.Length)];

                    if (this.cmbTransitionEffect.SelectedIndex > 1)
                    {
                        effectsets = TransitionEffectSetsByMode;
                        // Example: index 5 selects entry 3, RandomCircleReveal; index 19 selects
                        // entry 17, the swirl-grid group, from which one of six effects is drawn.
                        effectset = effectsets[(this.cmbTransitionEffect.SelectedIndex - 2) % effectsets.Length];
                        int effectIndex = random.Next(0, effectset.Length);
                        effect = effectset[effectIndex];
                    }

                    // Only the fully random mode gives randomized effects a fresh seed, so the
                    // chosen-effect modes keep whatever seed the shared instance already has.
                    if (this.cmbTransitionEffect.SelectedIndex == 1)
                    {
                        RandomizedTransitionEffect randomizedEffect = effect as RandomizedTransitionEffect;
                        if (randomizedEffect != null)
                        {
                            randomizedEffect.RandomSeed = random.NextDouble();
                        }
                    }

                    // The transition lasts 2 s and holds its end value; with both ratios at 0.5 it
                    // speeds up over the first second and slows down over the second.
                    DoubleAnimation doubleAnimation = new DoubleAnimation(0, 1, new Duration(TimeSpan.FromSeconds(2)), FillBehavior.HoldEnd);
                    doubleAnimation.AccelerationRatio = 0.5;
                    doubleAnimation.DecelerationRatio = 0.5;
                    // The handler removes the effect once the transition ends; because the effect
                    // objects are static and shared, the same instance may be animated again on a
                    // later tick.
                    doubleAnimation.Completed += new EventHandler(doubleAnimation_Completed);
                    // Starting a new animation on Progress replaces any one still running on the
                    // same shared effect instance.
                    effect.BeginAnimation(TransitionEffect.ProgressProperty, doubleAnimation);

                    // Use a VisualBrush to avoid locking up with referencing issues using
                    // an ImageBrush to the Image Source of the old picture.
                    VisualBrush vb = new VisualBrush(oldPicture);
                    // The Viewbox is given in absolute units equal to oldPicture's rendered size,
                    // so the brush maps the whole old image onto the effect's input.
                    vb.Viewbox = new Rect(0, 0, oldPicture.ActualWidth, oldPicture.ActualHeight);
                    vb.ViewboxUnits = BrushMappingMode.Absolute;

                    // Set the OldImage to our VisualBrush.
                    effect.OldImage = vb;

                    //Show
                    currentPicture.Effect = effect;
                }
                else
                {
                    // Without a transition both images are set directly; oldPicture was hidden by
                    // the caller, so only the new photo is visible.
                    this.currentPicture.Source = this.photoshow.CurrentPhoto;
                    this.oldPicture.Source = this.photoshow.PreviousPhoto;
                }
            }
        }

        /// <summary>
        /// 动画结束以后调入下一幅图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void doubleAnimation_Completed(object sender, EventArgs e)
        {
            // Removing the effect leaves the new photo shown plainly in currentPicture.
            this.currentPicture.Effect = null;
            //Switch image with newImage to avoid re-referencing issues.
            if (this.photoshow != null)
            {
                if (this.scenetimer.IsEnabled)
                {
                    // While the slideshow runs, oldPicture is given the photo show's next photo.
                    this.oldPicture.Source = this.photoshow.NextPhoto;
                }
            }
            // A missing or stopped slideshow timer means the show was turned off during the
            // transition, so both images are cleared.
            if (this.scenetimer == null)
            {
                this.oldPicture.Source = null;//old
                this.currentPicture.Source = null;
                return;
            }
            if (!this.scenetimer.IsEnabled)
            {
                this.oldPicture.Source = null;
                this.currentPicture.Source = null;
                return;
            }
        }

        /// <summary>
        /// 重置时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResetClocks(object sender, EventArgs e)
        {
            // The timer may still tick after the checkbox is turned off, so the label is not
            // updated then.
            if (chkTimeEnabled.IsChecked.Value == false)
                return;
            if (this.timer == null)
                return;

            // The combo's text is used as a .NET date and time format string, so a format such as
            // HH:mm:ss at 14:05:09 shows 14:05:09.
            lblTime.Text = DateTime.Now.ToString(this.cmbTimeFormat.Text);
        }

        /// <summary>
        /// 关闭展示方案，但不改变背景
        /// </summary>
        public void DoCloseShowScene()
        {
            // Deselects the scene and resets the preview under isloading, so no DataChanged is
            // raised; the canvas size and the scene list stay as they are.
            isloading = true;
            this.navGroupScene.SelectedItemIndex = -1;
            this.DoClose();
            isloading = false;
        }

        /// <summary>
        /// 关闭屏幕所有的图片、内容，恢复初始值
        /// </summary>
        private void DoClose()
        {
            //停止完全图片播放
            if (this.scenetimer != null)
            {
                // Every timer is stopped first, so no tick runs against controls that the rest of
                // this method removes or resets.
                this.scenetimer.Stop();
            }

            if (this.timer != null)
            {
                this.timer.Stop();
            }

            if (this.circularanimatimer != null)
            {
                this.circularanimatimer.Stop();
            }

            if (this.enlargeanimatimer != null)
            {
                this.enlargeanimatimer.Stop();
            }

            if (this.enlargedkeeptimer != null)
            {
                this.enlargedkeeptimer.Stop();
            }


            //delete ->ellipse pictures
            DeleteEllipsePictures();
            // The ring controls are removed and their names unregistered, so a later
            // DrawEllipsePictures can register the same names again.
            DeleteCurrentEllipsePicture();
            //null->file
            this.backpicture = null;
            // Clearing the stored pictures and video path means a later save cannot carry them
            // over from the previous scene.
            this.frameimage = null;
            this.photomaskimage = null;
            this.videomaskimage = null;
            this.videofilename = "";
            // The player is closed and its source cleared so no video from the previous scene
            // keeps playing.
            this.videoPlayer.Close();
            this.videoPlayer.Source = null;
            //重置各个面板
            //参数
            optShowPhoto.IsChecked = false;
            // Defaults: slideshow mode 0, picture type 0, transition index 1 (fully random) and an
            // interval of 3 seconds.
            this.cmbShowMode.SelectedIndex = 0;
            this.cmbPictureType.SelectedIndex = 0;
            this.cmbTransitionEffect.SelectedIndex = 1;
            this.sptInterval.EditValue = 3;

            this.sptPictureLeft.EditValue =  0;
            this.sptPictureTop.EditValue =  0;
            // Default picture box of 640×480 at the canvas origin, the same size as the default
            // video box below.
            this.sptPictureWidth.EditValue =  640;
            this.sptPictureHeight.EditValue =  480;
            this.sptPictureAngle.EditValue =  0;
            // Transparency 0 means fully visible under the 1 - value / 100 rule.
            this.sptPictureOpacity.EditValue =  0;

            chkFrameEnabled.IsChecked = false;
            this.sptFrameOpacity.EditValue =  0;

            chkPictureMaskEnabled.IsChecked = false;

            // Resetting the colour editor also repaints cvBack through DoBackColorChanged, which
            // applies the colour before its isloading test.
            BackColor.Color = Colors.White;

            chkVideoEnabled.IsChecked = false;
            this.sptVideoLeft.EditValue =  0;
            this.sptVideoTop.EditValue =  0;
            this.sptVideoWidth.EditValue =  640;
            this.sptVideoHeight.EditValue =  480;
            this.sptVideoAngle.EditValue =  0;
            this.sptVideoOpacity.EditValue =  0;
            chkVideoMaskEnabled.IsChecked = false;

            chkTimeEnabled.IsChecked = false;
            this.cmbTimeFormat.SelectedIndex = 0;
            TimeColor.Color = Colors.Black;
            // The font name editor is reset to the same family that is assigned to lblTime below.
            this.cmbTimeFontName.EditValue =  "Microsoft YaHei";
            this.cmbTimeFontSize.EditValue =  12;
            this.sptTimeLeft.EditValue =  0;
            this.sptTimeTop.EditValue =  0;
            this.sptTimeAngle.EditValue =  0;

            // The label's position, angle, colour, font and size are set directly, because
            // position and angle are only applied by cmdApplyTime_Click and not when the spinners
            // change.
            Canvas.SetLeft(this.lblTime, 0);
            Canvas.SetTop(this.lblTime, 0);
            this.lblTime.Foreground = Brushes.Black;
            this.lblTime.FontFamily = new FontFamily("Microsoft YaHei");
            this.lblTime.FontSize = 12;
            this.lblTime.RenderTransform = new RotateTransform(0);

            // All displayed images are cleared so the previous scene leaves nothing behind on the
            // canvas.
            this.imgBack.Source = null;
            this.imgPhotoFrame.Source = null;
            this.oldPicture.Source = null;
            this.currentPicture.Source = null;
        }

        /// <summary>
        /// Switches between the slideshow panel and the ring panel; the two checks are independent,
        /// so the ring branch below also runs after the photo branch when its option is checked.
        /// </summary>
        private void optShowPhoto_Click(object sender, RoutedEventArgs e)
        {
            if (this.optShowPhoto.IsChecked.Value == true)
            {
                this.lgPhoto.Visibility = System.Windows.Visibility.Visible;
                this.lgEllipsePicture.Visibility = System.Windows.Visibility.Collapsed;
                // The ring controls and the enlarged picture are removed before the slideshow
                // appears, so they do not cover it.
                DeleteEllipsePictures();
                DeleteCurrentEllipsePicture();
                //Photo
                cvPicture.Visibility = System.Windows.Visibility.Visible;
                oldPicture.Visibility = System.Windows.Visibility.Visible;
                if (this.chkFrameEnabled.IsChecked.Value == true)
                {
                    imgPhotoFrame.Source = this.frameimage;
                    imgPhotoFrame.Visibility = System.Windows.Visibility.Visible;
                    // Calling the Apply handlers directly reapplies the stored frame opacity and
                    // picture placement without a button press.
                    this.cmdApplyFrame_Click(null, null);
                }
                cmdApplyPictureSize_Click(null, null);
                // The slideshow starts only with a file list, a selected scene and at least one
                // file; the direct tick shows a photo at once instead of after the first interval.
                if (this.photoshow.ImageFiles != null)
                {
                    if (this.navGroupScene.SelectedItem != null)
                    {
                        if (this.photoshow.ImageFiles.Count > 0)
                        {
                            this.scenetimer.Start();
                            this.scenetimer_Tick(null, null);
                        }
                    }
                }
            }
            else
            {
                // Stopping the slideshow clears both images and hides the frame, so no still photo
                // remains.
                this.scenetimer.Stop();
                cvPicture.Visibility = System.Windows.Visibility.Collapsed;
                this.oldPicture.Source = null;//old
                this.currentPicture.Source = null;//new
                oldPicture.Visibility = System.Windows.Visibility.Hidden;
                imgPhotoFrame.Visibility = System.Windows.Visibility.Hidden;
            }

            // DrawEllipsePictures has just created circularanimatimer if needed, so it is not null
            // here; enlargeanimatimer is only started under the same enlarge-mode test that makes
            // DrawEnlargePicture create it.
            if (optShowEllipsePicture.IsChecked.Value == true)
            {
                this.lgPhoto.Visibility = System.Windows.Visibility.Collapsed;
                this.lgEllipsePicture.Visibility = System.Windows.Visibility.Visible;
                DrawEllipsePictures();
                this.circularanimatimer.Start();
                if (this.cmbEllipsePictureEnlargeMode.SelectedIndex > 0)
                {
                    this.enlargeanimatimer.Start();
                }
            }

            if (isloading)
                return;
            DoViewChange(null, null);
        }

        /// <summary>
        /// 绘制三个椭圆形图片
        /// </summary>
        private void DrawEllipsePictures()
        {
            //清除原来的内容
            DeleteEllipsePictures();
            // Deletion must come before ellipsePictures.Clear, because both delete methods find
            // the controls by the names stored in the list, and the names must be unregistered
            // before they are registered again.
            DeleteCurrentEllipsePicture();
            ellipsePictures.Clear();

            // The spinner values are truncated to int, so a centre of 960.7 becomes 960.
            int paraX = (int)sptEllipseCenterX.Value;
            int paraY = (int)sptEllipseCenterY.Value;
            int diameterX = (int)sptEllipseDiameterX.Value;
            int diameterY = (int)sptEllipseDiameterY.Value;
            int pictureNumber = (int)sptEllipsePictureCount.Value;

            // One step is 360 / n degrees in radians: 8 pictures give 45°, about 0.785 rad. A
            // count of 0 gives an infinite step, but the loop below then creates no slots.
            double angleStep = Math.PI / 180.0;
            angleStep = angleStep * 360 / pictureNumber;
            for (int iLoop = 0; iLoop < pictureNumber; iLoop++)
            {
                Point newPos = new Point();
                // The first two half-diameter terms cancel, leaving centerX + (diameterX / 2) ·
                // cos(angle), with integer halving: centre 960 and diameter 1720 put slot 0 at 960
                // + 860 = 1820 and slot 2 (90°) at 960.
                newPos.X = paraX - diameterX / 2 + diameterX / 2 + diameterX / 2 * Math.Cos(iLoop * angleStep);
                newPos.Y = paraY - diameterY / 2 + diameterY / 2 + diameterY / 2 * Math.Sin(iLoop * angleStep);
                //图片中心点位置
                newPos.X -= (double)sptEllipsePictureMaxWidth.Value / 2.0;
                newPos.Y -= (double)sptEllipsePictureMaxHeight.Value / 2.0;
                Image img = new Image();
                // Names image0, image1 and so on are unique per slot and are how later methods
                // find each control through cvBack's name scope.
                img.Name = "image" + iLoop.ToString();
                img.Width = (double)sptEllipsePictureMaxWidth.Value;
                img.Height = (double)sptEllipsePictureMaxHeight.Value;
                // Uniform keeps each picture's aspect ratio inside the box of maximum width and
                // height.
                img.Stretch = System.Windows.Media.Stretch.Uniform;
                cvBack.Children.Add(img);
                // RegisterName throws when the name is already registered in the scope, which is
                // why the old ring is deleted before new slots are created.
                cvBack.RegisterName(img.Name, img);
                Canvas.SetLeft(img, newPos.X);
                Canvas.SetTop(img, newPos.Y);
                // Lower-numbered slots are drawn on top: slot 0 gets 1000 and slot 7 gets 993, all
                // below the enlarged picture at 2000.
                Panel.SetZIndex(img, 1000 - iLoop);
                // Step starts at the slot index, so the slots reach the slot count one per
                // rotation and circularanimatimer_Tick replaces exactly one picture each time.
                ellipsePictures.Add(new EllipsePicture() { ImageControlName = img.Name, Position = newPos, ImageFile = "", Step = iLoop, daX = new DoubleAnimation(), daY = new DoubleAnimation() });
            }
            for (int iLoop = 0; iLoop < pictureNumber; iLoop++)
            {
                // Index 0 means no easing; indices 1 to 24 come in threes for one easing function
                // each, ordered EaseIn, EaseOut, EaseInOut, and the same easing object is shared
                // by the slot's X and Y animations.
                if (this.cmbCircularEasingFunction.SelectedIndex > 0)
                {
                    PowerEase pw = new PowerEase();
                    CircleEase ce = new CircleEase();
                    BounceEase be = new BounceEase();
                    ElasticEase ee = new ElasticEase();
                    BackEase back = new BackEase();
                    CubicEase cubic = new CubicEase();
                    QuinticEase quintic = new QuinticEase();
                    SineEase sine = new SineEase();

                    switch (this.cmbCircularEasingFunction.SelectedIndex)
                    {
                        //缓动函数
                        case 1:
                            // Indices 1 to 3 select PowerEase.
                            pw.EasingMode = EasingMode.EaseIn;
                            ellipsePictures[iLoop].daX.EasingFunction = pw;
                            ellipsePictures[iLoop].daY.EasingFunction = pw;
                            break;
                        case 2:
                            pw.EasingMode = EasingMode.EaseOut;
                            ellipsePictures[iLoop].daX.EasingFunction = pw;
                            ellipsePictures[iLoop].daY.EasingFunction = pw;
                            break;
                        case 3:
                            pw.EasingMode = EasingMode.EaseInOut;
                            ellipsePictures[iLoop].daX.EasingFunction = pw;
                            ellipsePictures[iLoop].daY.EasingFunction = pw;
                            break;

                        case 4:
                            // Indices 4 to 6 select CircleEase; index 4, CircleEase with EaseIn,
                            // is the default for a new scene.
                            ce.EasingMode = EasingMode.EaseIn;
                            ellipsePictures[iLoop].daX.EasingFunction = ce;
                            ellipsePictures[iLoop].daY.EasingFunction = ce;
                            break;
                        case 5:
                            ce.EasingMode = EasingMode.EaseOut;
                            ellipsePictures[iLoop].daX.EasingFunction = ce;
                            ellipsePictures[iLoop].daY.EasingFunction = ce;
                            break;
                        case 6:
                            ce.EasingMode = EasingMode.EaseInOut;
                            ellipsePictures[iLoop].daX.EasingFunction = ce;
                            ellipsePictures[iLoop].daY.EasingFunction = ce;
                            break;

                        case 7:
                            // Indices 7 to 9 select BounceEase.
                            be.EasingMode = EasingMode.EaseIn;
                            ellipsePictures[iLoop].daX.EasingFunction = be;
                            ellipsePictures[iLoop].daY.EasingFunction = be;
                            break;
                        case 8:
                            be.EasingMode = EasingMode.EaseOut;
                            ellipsePictures[iLoop].daX.EasingFunction = be;
                            ellipsePictures[iLoop].daY.EasingFunction = be;
                            break;
                        case 9:
                            be.EasingMode = EasingMode.EaseInOut;
                            ellipsePictures[iLoop].daX.EasingFunction = be;
                            ellipsePictures[iLoop].daY.EasingFunction = be;
                            break;

                        case 10:
                            // Indices 10 to 12 select ElasticEase.
                            ee.EasingMode = EasingMode.EaseIn;
                            ellipsePictures[iLoop].daX.EasingFunction = ee;
                            ellipsePictures[iLoop].daY.EasingFunction = ee;
                            break;
                        case 11:
                            ee.EasingMode = EasingMode.EaseOut;
                            ellipsePictures[iLoop].daX.EasingFunction = ee;
                            ellipsePictures[iLoop].daY.EasingFunction = ee;
                            break;
                        case 12:
                            ee.EasingMode = EasingMode.EaseInOut;
                            ellipsePictures[iLoop].daX.EasingFunction = ee;
                            ellipsePictures[iLoop].daY.EasingFunction = ee;
                            break;

                        case 13:
                            // Indices 13 to 15 select BackEase.
                            back.EasingMode = EasingMode.EaseIn;
                            ellipsePictures[iLoop].daX.EasingFunction = back;
                            ellipsePictures[iLoop].daY.EasingFunction = back;
                            break;
                        case 14:
                            back.EasingMode = EasingMode.EaseOut;
                            ellipsePictures[iLoop].daX.EasingFunction = back;
                            ellipsePictures[iLoop].daY.EasingFunction = back;
                            break;
                        case 15:
                            back.EasingMode = EasingMode.EaseInOut;
                            ellipsePictures[iLoop].daX.EasingFunction = back;
                            ellipsePictures[iLoop].daY.EasingFunction = back;
                            break;

                        case 16:
                            // Indices 16 to 18 select CubicEase.
                            cubic.EasingMode = EasingMode.EaseIn;
                            ellipsePictures[iLoop].daX.EasingFunction = cubic;
                            ellipsePictures[iLoop].daY.EasingFunction = cubic;
                            break;
                        case 17:
                            cubic.EasingMode = EasingMode.EaseOut;
                            ellipsePictures[iLoop].daX.EasingFunction = cubic;
                            ellipsePictures[iLoop].daY.EasingFunction = cubic;
                            break;
                        case 18:
                            cubic.EasingMode = EasingMode.EaseInOut;
                            ellipsePictures[iLoop].daX.EasingFunction = cubic;
                            ellipsePictures[iLoop].daY.EasingFunction = cubic;
                            break;

                        case 19:
                            // Indices 19 to 21 select QuinticEase.
                            quintic.EasingMode = EasingMode.EaseIn;
                            ellipsePictures[iLoop].daX.EasingFunction = quintic;
                            ellipsePictures[iLoop].daY.EasingFunction = quintic;
                            break;
                        case 20:
                            quintic.EasingMode = EasingMode.EaseOut;
                            ellipsePictures[iLoop].daX.EasingFunction = quintic;
                            ellipsePictures[iLoop].daY.EasingFunction = quintic;
                            break;
                        case 21:
                            quintic.EasingMode = EasingMode.EaseInOut;
                            ellipsePictures[iLoop].daX.EasingFunction = quintic;
                            ellipsePictures[iLoop].daY.EasingFunction = quintic;
                            break;
                        case 22:
                            // Indices 22 to 24 select SineEase.
                            sine.EasingMode = EasingMode.EaseIn;
                            ellipsePictures[iLoop].daX.EasingFunction = sine;
                            ellipsePictures[iLoop].daY.EasingFunction = sine;
                            break;
                        case 23:
                            sine.EasingMode = EasingMode.EaseOut;
                            ellipsePictures[iLoop].daX.EasingFunction = sine;
                            ellipsePictures[iLoop].daY.EasingFunction = sine;
                            break;
                        case 24:
                            sine.EasingMode = EasingMode.EaseInOut;
                            ellipsePictures[iLoop].daX.EasingFunction = sine;
                            ellipsePictures[iLoop].daY.EasingFunction = sine;
                            break;
                        // Any index above 24 leaves the animations without an easing function.
                        default:
                            break;
                    }
                }
            }

            //载入图片
            this.InitEllipsePictures();

            // The timer is created once and its Tick handler attached only then, so rebuilding the
            // ring reuses it instead of adding a second handler; the spinner is in seconds, so 1.5
            // becomes 1500 ms.
            if (this.circularanimatimer == null)
            {
                this.circularanimatimer = new DispatcherTimer(DispatcherPriority.Input, this.Dispatcher);
                this.circularanimatimer.Interval = System.TimeSpan.FromMilliseconds((double)this.sptCircularInterval.Value * 1000);
                this.circularanimatimer.Tick += new EventHandler(circularanimatimer_Tick);
                this.circularanimatimer.Start();
            }
            else
            {
                this.circularanimatimer.Interval = System.TimeSpan.FromMilliseconds((double)this.sptCircularInterval.Value * 1000);
                this.circularanimatimer.Start();
            }


            //enlarge
            DrawEnlargePicture();
        }

        /// <summary>
        /// 放大图片
        /// </summary>
        private void DrawEnlargePicture()
        {
            // Enlarge mode 0 turns enlarging off: no enlarge control is created and neither
            // enlarge timer is created or updated.
            if (this.cmbEllipsePictureEnlargeMode.SelectedIndex == 0)
            {
                return;
            }
            //图片中心点位置
            int paraX = (int)sptEllipseCenterX.Value;
            int paraY = (int)sptEllipseCenterY.Value;
            // Modes above 3 need a ucRotateImage and the others a plain Image, because
            // EnlargeCurrenetPicture only animates a mode when the control has the matching type;
            // random mode 1 gets an Image here, which EnlargeCurrenetPicture replaces each time.
            if (this.cmbEllipsePictureEnlargeMode.SelectedIndex > 3)
            {
                ucRotateImage img = new ucRotateImage();
                img.Name = "imageenlarge";
                // The control starts at zero size at the ellipse centre, so nothing shows until
                // the first enlargement animates it outward.
                img.Width = 0;
                img.Height = 0;
                cvBack.Children.Add(img);
                cvBack.RegisterName(img.Name, img);
                Canvas.SetLeft(img, paraX);
                Canvas.SetTop(img, paraY);
                // Z-index 2000 keeps the enlarged picture above every ring picture, whose indices
                // are at most 1000.
                Panel.SetZIndex(img, 2000);
            }
            else
            {
                Image img = new Image();
                img.Name = "imageenlarge";
                img.Width = 0;
                img.Height = 0;
                img.Stretch = System.Windows.Media.Stretch.Uniform;
                cvBack.Children.Add(img);
                cvBack.RegisterName(img.Name, img);
                Canvas.SetLeft(img, paraX);
                Canvas.SetTop(img, paraY);
                Panel.SetZIndex(img, 2000);
            }
            // The keep timer is only created or updated here; enlargeStoryboard_Completed starts
            // it once an enlargement finishes.
            if (this.enlargedkeeptimer == null)
            {
                this.enlargedkeeptimer = new DispatcherTimer(DispatcherPriority.Input, this.Dispatcher);
                // The keep duration spinner is in seconds: 2 keeps the enlarged picture on screen
                // for 2000 ms.
                this.enlargedkeeptimer.Interval = System.TimeSpan.FromMilliseconds((double)this.sptEnlargedEllipsePictureKeepDuration.Value * 1000);
                this.enlargedkeeptimer.Tick += new EventHandler(enlargedkeeptimer_Tick);
            }
            else
            {
                this.enlargedkeeptimer.Interval = System.TimeSpan.FromMilliseconds((double)this.sptEnlargedEllipsePictureKeepDuration.Value * 1000);
            }
            // Starting this timer schedules the first enlargement one interval after the ring is
            // drawn.
            if (this.enlargeanimatimer == null)
            {
                this.enlargeanimatimer = new DispatcherTimer(DispatcherPriority.Input, this.Dispatcher);
                this.enlargeanimatimer.Interval = System.TimeSpan.FromMilliseconds((double)this.sptEllipsePictureEnlargeInterval.Value * 1000);
                this.enlargeanimatimer.Tick += new EventHandler(enlargeanimatimer_Tick);
                this.enlargeanimatimer.Start();
            }
            else
            {
                this.enlargeanimatimer.Interval = System.TimeSpan.FromMilliseconds((double)this.sptEllipsePictureEnlargeInterval.Value * 1000);
                this.enlargeanimatimer.Start();
            }

        }
        /// <summary>
        /// 隔一段时间放大显示图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void enlargeanimatimer_Tick(object sender, EventArgs e)
        {
            // Stopped first so each enlargement happens once; if the ring option is off or the
            // show window is open, nothing restarts it until the ring is drawn again or the option
            // is clicked.
            this.enlargeanimatimer.Stop();
            if (this.optShowEllipsePicture.IsChecked.Value == false)
                return;
            //如果表单界面没有启动，则继续等待，否则不运行。
            if (((MainWindow)Window.GetWindow(this)).IsShowWindowOpen())
                return;
            // Starts the enlargement; the cycle then runs through enlargeStoryboard_Completed, the
            // keep timer, and back to this timer.
            this.EnlargeCurrenetPicture();
        }
        /// <summary>
        /// 放大图片保持一段时间以后缩小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void enlargedkeeptimer_Tick(object sender, EventArgs e)
        {
            // bAnimationState is cleared before the early returns, so a waiting
            // cmdApplyEllipsePicture_Click can proceed even when the preview is paused.
            this.enlargedkeeptimer.Stop();
            this.bAnimationState = false;
            if (this.optShowEllipsePicture.IsChecked.Value == false)
                return;
            //如果表单界面没有启动，则继续等待，否则不运行。
            if (((MainWindow)Window.GetWindow(this)).IsShowWindowOpen())
                return;

            // The enlarge control may be an Image or a ucRotateImage depending on the mode, so
            // both types are checked.
            object element = this.cvBack.FindName("imageenlarge");

            if (element is Image)
            {
                (element as Image).Width = 0;
                (element as Image).Height = 0;
                (element as Image).Visibility = System.Windows.Visibility.Hidden;
            }
            if (element is ucRotateImage)
            {
                (element as ucRotateImage).Width = 0;
                (element as ucRotateImage).Height = 0;
                (element as ucRotateImage).Visibility = System.Windows.Visibility.Hidden;
            }
            //continue
            this.enlargeanimatimer.Start();
        }
        /// <summary>
        /// 三个椭圆形图片每隔一段时间更新图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void circularanimatimer_Tick(object sender, EventArgs e)
        {
            // Stopped first so no second rotation starts before storyboard_Completed restarts the
            // timer at the end of this one.
            this.circularanimatimer.Stop();
            if (this.optShowEllipsePicture.IsChecked.Value == false)
                return;
            //如果表单界面没有启动，则继续等待，否则不运行。
            if (((MainWindow)Window.GetWindow(this)).IsShowWindowOpen())
                return;
            //获取文件夹所有的图片文件，做个循环，顺序播放
            int nReadyToChanged = this.GetLoadedEllipsePictures();
            // Slots are filled in order from slot 0, so the count of filled slots is also the
            // index of the first empty one: with 3 of 8 filled, slot 3 is loaded next.
            if (nReadyToChanged < this.ellipsePictures.Count)
            {
                this.ChangeEllipsePictureByStepTimer(nReadyToChanged);
            }
            else
            {
                //循序取图片
                for (int iLoop = 0; iLoop < this.ellipsePictures.Count; iLoop++)
                {
                    // With 8 slots the starting steps are 0 to 7; after the first rotation slot 7
                    // reaches 8, is reset to 0 and gets a new picture, and after the next rotation
                    // slot 6 does. That slot is always the one that has just moved into the
                    // angle-0 position.
                    if (this.ellipsePictures[iLoop].Step >= this.ellipsePictures.Count)
                    {
                        this.ellipsePictures[iLoop].Step = 0;
                        this.ChangeEllipsePictureByStepTimer(iLoop);
                        break;
                    }
                }
            }

            // The rotation runs after any picture change, so a new picture moves into place
            // together with the others.
            this.ResetEllipsePictures();
        }
        /// <summary>
        /// 重置椭圆形图片位置
        /// </summary>
        private void ResetEllipsePictures()
        {
            // Builds one storyboard that moves every slot to the position of the slot after it,
            // which turns the ring by one step.
            Storyboard storyboard = new Storyboard();
            storyboard.Completed += new EventHandler(storyboard_Completed);
            int pictureNumber = this.ellipsePictures.Count;
            // The speed spinner maps to a duration of (101 - speed) × 100 ms: speed 80 gives 2100
            // ms and speed 100 gives 100 ms.
            Duration dutime = new Duration(TimeSpan.FromMilliseconds((101 - (double)sptCircularSpeed.Value) * 100));
            for (int iLoop = 0; iLoop < pictureNumber; iLoop++)
            {
                this.ellipsePictures[iLoop].daX.From = this.ellipsePictures[iLoop].Position.X;
                // The modulo sends the last slot to slot 0's position, closing the ring.
                this.ellipsePictures[iLoop].daX.To = this.ellipsePictures[(iLoop + 1) % pictureNumber].Position.X;
                this.ellipsePictures[iLoop].daX.Duration = dutime;

                this.ellipsePictures[iLoop].daY.From = this.ellipsePictures[iLoop].Position.Y;
                this.ellipsePictures[iLoop].daY.To = this.ellipsePictures[(iLoop + 1) % pictureNumber].Position.Y;
                this.ellipsePictures[iLoop].daY.Duration = dutime;


                // Each slot's stored animation objects are reused on every rotation, so the easing
                // set in DrawEllipsePictures stays in effect.
                storyboard.Children.Add(this.ellipsePictures[iLoop].daX);
                storyboard.Children.Add(this.ellipsePictures[iLoop].daY);

                object element = this.cvBack.FindName(this.ellipsePictures[iLoop].ImageControlName);

                // A slot whose control cannot be found gets no target for its animations.
                if (element is Image)
                {
                    Storyboard.SetTarget(this.ellipsePictures[iLoop].daX, (element as Image));
                    Storyboard.SetTarget(this.ellipsePictures[iLoop].daY, (element as Image));
                    Storyboard.SetTargetProperty(this.ellipsePictures[iLoop].daX, new PropertyPath("(Canvas.Left)"));
                    Storyboard.SetTargetProperty(this.ellipsePictures[iLoop].daY, new PropertyPath("(Canvas.Top)"));
                }
            }
            // Position values are not changed here; storyboard_Completed updates them after the
            // move so the next rotation starts from the new places.
            storyboard.Begin();
        }
        /// <summary>
        /// 放大图片
        /// </summary>
        private void EnlargeCurrenetPicture()
        {
            // The mode comes from the combo; random mode 1 is replaced below by a concrete mode
            // from 2 to 5.
            int showtype = this.cmbEllipsePictureEnlargeMode.SelectedIndex;
            // The spinner holds a percentage of the canvas size: 40 gives a scale of 0.4.
            double scale = (double)sptEllipsePictureEnlargeScale.Value / 100.0;
            Duration dutime = TimeSpan.FromMilliseconds((double)sptEllipsePictureEnlargeDuration.Value * 1000);
            Storyboard storyboard = new Storyboard();
            storyboard.Completed += new EventHandler(enlargeStoryboard_Completed);
            object element;

            // random.Next(2, 6) returns 2, 3, 4 or 5; the enlarge control is rebuilt with the type
            // that mode needs, because modes 4 and 5 need a ucRotateImage and modes 2 and 3 an
            // Image.
            if (showtype == 1)
            {
                //随机选择放大方式
                showtype = random.Next(2, 6);
                this.DeleteCurrentEllipsePicture();
                if (showtype > 3)
                {
                    ucRotateImage img = new ucRotateImage();
                    img.Name = "imageenlarge";
                    img.Width = 0;
                    img.Height = 0;
                    cvBack.Children.Add(img);
                    cvBack.RegisterName(img.Name, img);
                    Canvas.SetLeft(img, (int)this.sptEllipseCenterX.Value);
                    Canvas.SetTop(img, (int)this.sptEllipseCenterY.Value);
                    Panel.SetZIndex(img, 2000);
                }
                else
                {
                    Image img = new Image();
                    img.Name = "imageenlarge";
                    img.Width = 0;
                    img.Height = 0;
                    img.Stretch = System.Windows.Media.Stretch.Uniform;
                    cvBack.Children.Add(img);
                    cvBack.RegisterName(img.Name, img);
                    Canvas.SetLeft(img, (int)this.sptEllipseCenterX.Value);
                    Canvas.SetTop(img, (int)this.sptEllipseCenterY.Value);
                    Panel.SetZIndex(img, 2000);
                }
            }

            //新生成
            this.ResetCurrentEllipsePicture();
            // ResetCurrentEllipsePicture has just loaded the next picture into the control; it is
            // then looked up by name so its type can be matched against the mode.
            element = this.cvBack.FindName("imageenlarge");

            // Mode 2 grows the picture from the ellipse centre to a centred box without rotation.
            if (showtype == 2 && element is Image)
            {
                DoubleAnimation daX = new DoubleAnimation();
                DoubleAnimation daY = new DoubleAnimation();
                DoubleAnimation daWidth = new DoubleAnimation();
                DoubleAnimation daHeight = new DoubleAnimation();

                //Position
                daX.From = (double)this.sptEllipseCenterX.Value;
                // The end box is centred: with a 1920×1080 canvas and scale 0.4 it is 768×432 with
                // its top-left at (576, 324).
                daX.To = this.cvBack.Width * (1 - scale) / 2;
                daX.Duration = dutime;

                daY.From = (double)this.sptEllipseCenterY.Value;
                daY.To = this.cvBack.Height * (1 - scale) / 2;
                daY.Duration = dutime;

                daWidth.From = 0;
                daWidth.To = this.cvBack.Width * scale;
                daWidth.Duration = dutime;

                daHeight.From = 0;
                daHeight.To = this.cvBack.Height * scale;
                daHeight.Duration = dutime;

                // A deceleration ratio of 1 makes the growth start fast and slow to a stop over
                // the whole duration.
                daX.DecelerationRatio = 1;
                daY.DecelerationRatio = 1;
                daWidth.DecelerationRatio = 1;
                daHeight.DecelerationRatio = 1;

                storyboard.Children.Add(daX);
                storyboard.Children.Add(daY);
                storyboard.Children.Add(daWidth);
                storyboard.Children.Add(daHeight);

                Storyboard.SetTarget(daX, element as Image);
                Storyboard.SetTarget(daY, element as Image);
                Storyboard.SetTarget(daWidth, element as Image);
                Storyboard.SetTarget(daHeight, element as Image);
                Storyboard.SetTargetProperty(daX, new PropertyPath("(Canvas.Left)"));
                Storyboard.SetTargetProperty(daY, new PropertyPath("(Canvas.Top)"));
                Storyboard.SetTargetProperty(daWidth, new PropertyPath("Width"));
                Storyboard.SetTargetProperty(daHeight, new PropertyPath("Height"));
                (element as Image).Visibility = System.Windows.Visibility.Visible;
                // Beginning with isControllable true on the element ties the storyboard to this
                // control.
                storyboard.Begin((element as Image), true);
                // Set until enlargedkeeptimer_Tick clears it, covering both the growth and the
                // keep period.
                this.bAnimationState = true;
            }

            // Mode 3 grows the picture like mode 2 and also spins it once, from 0° to 360°, around
            // its centre.
            if (showtype == 3 && element is Image)
            {
                (element as Image).RenderTransformOrigin = new Point(0.5, 0.5);

                DoubleAnimation daX = new DoubleAnimation();
                DoubleAnimation daY = new DoubleAnimation();
                DoubleAnimation daWidth = new DoubleAnimation();
                DoubleAnimation daHeight = new DoubleAnimation();
                DoubleAnimation daSlowDown = new DoubleAnimation();

                //Position
                daX.From = (double)this.sptEllipseCenterX.Value;
                daX.To = this.cvBack.Width * (1 - scale) / 2;
                daX.Duration = dutime;

                daY.From = (double)this.sptEllipseCenterY.Value;
                daY.To = this.cvBack.Height * (1 - scale) / 2;
                daY.Duration = dutime;

                daWidth.From = 0;
                daWidth.To = this.cvBack.Width * scale;
                daWidth.Duration = dutime;

                daHeight.From = 0;
                daHeight.To = this.cvBack.Height * scale;
                daHeight.Duration = dutime;

                daSlowDown.From = 0;
                daSlowDown.To = 360;
                daSlowDown.Duration = dutime;

                // Only the rotation decelerates; the size and position animations run at a
                // constant rate in this mode.
                daSlowDown.DecelerationRatio = 1;

                (element as Image).RenderTransform = new RotateTransform();

                storyboard.Children.Add(daX);
                storyboard.Children.Add(daY);
                storyboard.Children.Add(daWidth);
                storyboard.Children.Add(daHeight);
                storyboard.Children.Add(daSlowDown);

                Storyboard.SetTarget(daX, element as Image);
                Storyboard.SetTarget(daY, element as Image);
                Storyboard.SetTarget(daWidth, element as Image);
                Storyboard.SetTarget(daHeight, element as Image);
                Storyboard.SetTarget(daSlowDown, element as Image);

                Storyboard.SetTargetProperty(daX, new PropertyPath("(Canvas.Left)"));
                Storyboard.SetTargetProperty(daY, new PropertyPath("(Canvas.Top)"));
                Storyboard.SetTargetProperty(daWidth, new PropertyPath("Width"));
                Storyboard.SetTargetProperty(daHeight, new PropertyPath("Height"));
                // The path reaches the Angle of the RotateTransform assigned to RenderTransform
                // just above; without that transform the path cannot resolve.
                Storyboard.SetTargetProperty(daSlowDown, new PropertyPath("(Image.RenderTransform).(RotateTransform.Angle)"));

                (element as Image).Visibility = System.Windows.Visibility.Visible;
                storyboard.Begin((element as Image), true);
                this.bAnimationState = true;
            }

            // Mode 4 grows the ucRotateImage like mode 2 and also starts the control's own
            // animation with the mode number and the duration in milliseconds.
            if (showtype == 4 && element is ucRotateImage)
            {
                (element as ucRotateImage).RenderTransformOrigin = new Point(0.5, 0.5);

                DoubleAnimation daX = new DoubleAnimation();
                DoubleAnimation daY = new DoubleAnimation();
                DoubleAnimation daWidth = new DoubleAnimation();
                DoubleAnimation daHeight = new DoubleAnimation();

                //Position
                daX.From = (double)this.sptEllipseCenterX.Value;
                daX.To = this.cvBack.Width * (1 - scale) / 2;
                daX.Duration = dutime;

                daY.From = (double)this.sptEllipseCenterY.Value;
                daY.To = this.cvBack.Height * (1 - scale) / 2;
                daY.Duration = dutime;

                daWidth.From = 0;
                daWidth.To = this.cvBack.Width * scale;
                daWidth.Duration = dutime;

                daHeight.From = 0;
                daHeight.To = this.cvBack.Height * scale;
                daHeight.Duration = dutime;

                storyboard.Children.Add(daX);
                storyboard.Children.Add(daY);
                storyboard.Children.Add(daWidth);
                storyboard.Children.Add(daHeight);

                Storyboard.SetTarget(daX, element as ucRotateImage);
                Storyboard.SetTarget(daY, element as ucRotateImage);
                Storyboard.SetTarget(daWidth, element as ucRotateImage);
                Storyboard.SetTarget(daHeight, element as ucRotateImage);

                Storyboard.SetTargetProperty(daX, new PropertyPath("(Canvas.Left)"));
                Storyboard.SetTargetProperty(daY, new PropertyPath("(Canvas.Top)"));
                Storyboard.SetTargetProperty(daWidth, new PropertyPath("Width"));
                Storyboard.SetTargetProperty(daHeight, new PropertyPath("Height"));

                (element as ucRotateImage).Visibility = System.Windows.Visibility.Visible;
                (element as ucRotateImage).AnimationDuration = (int)(this.sptEllipsePictureEnlargeDuration.Value * 1000);
                (element as ucRotateImage).BeginAnimation(showtype);
                // Both animations share the same duration, so the control's own animation and the
                // growth finish together.
                storyboard.Begin((element as ucRotateImage), true);
                this.bAnimationState = true;
            }

            // Mode 5 matches mode 4 except that 5 is passed to the control's BeginAnimation.
            if (showtype == 5 && element is ucRotateImage)
            {
                (element as ucRotateImage).RenderTransformOrigin = new Point(0.5, 0.5);

                DoubleAnimation daX = new DoubleAnimation();
                DoubleAnimation daY = new DoubleAnimation();
                DoubleAnimation daWidth = new DoubleAnimation();
                DoubleAnimation daHeight = new DoubleAnimation();

                //Position
                daX.From = (double)this.sptEllipseCenterX.Value;
                daX.To = this.cvBack.Width * (1 - scale) / 2;
                daX.Duration = dutime;

                daY.From = (double)this.sptEllipseCenterY.Value;
                daY.To = this.cvBack.Height * (1 - scale) / 2;
                daY.Duration = dutime;

                daWidth.From = 0;
                daWidth.To = this.cvBack.Width * scale;
                daWidth.Duration = dutime;

                daHeight.From = 0;
                daHeight.To = this.cvBack.Height * scale;
                daHeight.Duration = dutime;

                storyboard.Children.Add(daX);
                storyboard.Children.Add(daY);
                storyboard.Children.Add(daWidth);
                storyboard.Children.Add(daHeight);

                Storyboard.SetTarget(daX, element as ucRotateImage);
                Storyboard.SetTarget(daY, element as ucRotateImage);
                Storyboard.SetTarget(daWidth, element as ucRotateImage);
                Storyboard.SetTarget(daHeight, element as ucRotateImage);

                Storyboard.SetTargetProperty(daX, new PropertyPath("(Canvas.Left)"));
                Storyboard.SetTargetProperty(daY, new PropertyPath("(Canvas.Top)"));
                Storyboard.SetTargetProperty(daWidth, new PropertyPath("Width"));
                Storyboard.SetTargetProperty(daHeight, new PropertyPath("Height"));

                (element as ucRotateImage).Visibility = System.Windows.Visibility.Visible;
                (element as ucRotateImage).AnimationDuration = (int)(this.sptEllipsePictureEnlargeDuration.Value * 1000);
                (element as ucRotateImage).BeginAnimation(showtype);
                storyboard.Begin((element as ucRotateImage), true);
                this.bAnimationState = true;
            }
        }

        /// <summary>
        /// 动画停止以后做的事情
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void enlargeStoryboard_Completed(object sender, EventArgs e)
        {
            // The enlarged picture stays at full size until the keep timer fires.
            this.enlargedkeeptimer.Start();
        }

        /// <summary>
        /// 动画停止以后做的事情
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void storyboard_Completed(object sender, EventArgs e)
        {
            // Slot 0's old position is saved first, because it is overwritten in the loop but
            // becomes the last slot's new position.
            Point point1 = this.ellipsePictures[0].Position;
            int pictureNumber = this.ellipsePictures.Count;
            for (int iLoop = 0; iLoop < pictureNumber; iLoop++)
            {
                if (iLoop == pictureNumber - 1)
                {
                    ellipsePictures[iLoop].Position = point1;
                }
                else
                {
                    // Each slot takes the position of the slot after it, matching where the
                    // storyboard just moved its control.
                    ellipsePictures[iLoop].Position = this.ellipsePictures[(iLoop + 1) % pictureNumber].Position;
                }
                // Every slot's Step grows by one per rotation, which is how
                // circularanimatimer_Tick finds the slot whose picture is due for replacement.
                ellipsePictures[iLoop].Step += 1;
            }
            // The ring timer restarts only now, so the next rotation waits a full interval after
            // this one has ended.
            this.circularanimatimer.Start();
        }

        /// <summary>
        /// 删除三个椭圆形图片
        /// </summary>
        private void DeleteEllipsePictures()
        {
            // Must run while ellipsePictures still holds the old names, since that is the only
            // record of which controls to remove and unregister.
            for (int iLoop = 0; iLoop < this.ellipsePictures.Count; iLoop++)
            {
                object element = this.cvBack.FindName(this.ellipsePictures[iLoop].ImageControlName);
                if (element is Image)
                {
                    this.cvBack.Children.Remove((element as Image));
                    this.cvBack.UnregisterName(this.ellipsePictures[iLoop].ImageControlName);
                }
            }
        }

        /// <summary>
        /// 删除当前放大的图片
        /// </summary>
        private void DeleteCurrentEllipsePicture()
        {
            // The enlarge control is registered under one fixed name, so it has to be unregistered
            // before another can be created with that name.
            object element = this.cvBack.FindName("imageenlarge");

            if (element is Image)
            {
                this.cvBack.Children.Remove((element as Image));
                this.cvBack.UnregisterName("imageenlarge");
            }

            if (element is ucRotateImage)
            {
                this.cvBack.Children.Remove((element as ucRotateImage));
                this.cvBack.UnregisterName("imageenlarge");
            }
        }

        /// <summary>
        /// apply ellipse pictures after the running enlarge animation has finished
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdApplyEllipsePicture_Click(object sender, RoutedEventArgs e)
        {
            // Rebuilding is skipped while the show window is open, matching the timers, which also
            // pause then.
            if (((MainWindow)Window.GetWindow(this)).IsShowWindowOpen())
                return;
            // Keeps pumping the dispatcher until enlargedkeeptimer_Tick clears the flag, so the
            // ring is not rebuilt in the middle of an enlargement; the UI stays responsive
            // meanwhile.
            while (this.bAnimationState)
            {
                DoEvents();
            }
            DrawEllipsePictures();
        }

        /// <summary>
        /// Call DoEvents method
        /// </summary>
        private delegate void DelegateDoEvents();
        /// <summary>
        /// Wait until no event 
        /// </summary>
        public static void DoEvents()
        {
            // Invoke runs an empty delegate synchronously at Background priority, so all queued
            // work of higher priority, including the Input-priority timers and rendering, runs
            // first.
            System.Windows.Threading.Dispatcher.CurrentDispatcher.Invoke(
                  System.Windows.Threading.DispatcherPriority.Background
                , new DelegateDoEvents(delegate { })
                );
        }

        /// <summary>
        /// start showing the selected scene
        /// </summary>
        public void DoStartAnimation()
        {
            // Runs the same path as a user selecting the current scene, which reloads it from the
            // service and restarts the preview.
            navScene_SelectedItem(null, null);
        }

        /// <summary>
        /// show photo changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbPictureType_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // In show mode 0 the slideshow file list is reloaded and restarted; any other mode is
            // handled by cmbShowMode_EditValueChanged. That method calls back here only for mode
            // 0, so the two handlers never call each other in a loop.
            if (cmbShowMode.SelectedIndex == 0)
            {
                if (this.scenetimer != null)
                {
                    // The file list can only be reloaded once the control has loaded and created
                    // the slideshow timer; the slideshow restarts only when a scene is selected.
                    GetPictures();
                    if (this.navGroupScene.SelectedItem != null)
                    {
                        scenetimer.Start();
                        scenetimer_Tick(null, null);
                    }
                }
                DoViewChange(null, null);
            }
            else
            {
                cmbShowMode_EditValueChanged(null, null);
            }
            if (isloading)
                return;
            DoViewChange(null, null);
        }

        private void cmbShowMode_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // Mode 0 is the slideshow, so the transition and interval editors are enabled; any
            // other mode stops the slideshow and shows a single fixed picture.
            if (cmbShowMode.SelectedIndex == 0)
            {
                cmbPictureType_EditValueChanged(null, null);
                this.cmbTransitionEffect.IsEnabled = true;
                this.sptInterval.IsEnabled = true;
            }
            else
            {
                this.cmbTransitionEffect.IsEnabled = false;
                this.sptInterval.IsEnabled = false;
                System.IO.DirectoryInfo subFolder = null;
                //stop this timer
                if (this.scenetimer.IsEnabled)
                {
                    // The slideshow is stopped before the single picture is set, so no tick can
                    // replace it.
                    this.scenetimer.Stop();
                }
                this.oldPicture.Source = null;//old
                this.currentPicture.Source = null;
                if (this.cmbPictureType.SelectedIndex == 0)
                {
                    // Picture type 0 reads the IMG2DEMO folder and any other type reads IMG3DEMO,
                    // the same choice GetPictures makes.
                    subFolder = new System.IO.DirectoryInfo(App.OutputFolder + @"IMG2DEMO");
                }
                else
                {
                    subFolder = new System.IO.DirectoryInfo(App.OutputFolder + @"IMG3DEMO");
                }
                // Files are sorted by last write time, oldest first, so fileInfo[0] is the oldest
                // file; an empty folder leaves the picture blank.
                System.IO.FileInfo[] fileInfo = subFolder.GetFiles("*.*", System.IO.SearchOption.TopDirectoryOnly).OrderBy(x => x.LastWriteTime).ToArray();
                if (fileInfo.Length > 0)
                {
                    this.currentPicture.Source = App.LoadImage(fileInfo[0].FullName);
                }
                subFolder = null;
            }
            if (isloading)
                return;
            DoViewChange(null, null);
        }

        /// <summary>
        /// Stops the slideshow, clears both images and loads every file of the chosen folder,
        /// oldest first, into the photo show.
        /// </summary>
        private void GetPictures()
        {
            List<string> paraNetImages = new List<string>();
            System.IO.DirectoryInfo subFolder = null;
            if (this.scenetimer != null)
            {
                //stop this timer
                if (this.scenetimer.IsEnabled)
                {
                    this.scenetimer.Stop();
                }                 
            }
            this.oldPicture.Source = null;//old
            this.currentPicture.Source = null;
            if (this.cmbPictureType.SelectedIndex == 0)
            {
                subFolder = new System.IO.DirectoryInfo(App.OutputFolder + @"IMG2DEMO");
            }
            else
            {
                subFolder = new System.IO.DirectoryInfo(App.OutputFolder + @"IMG3DEMO");
            }
            // Files in subfolders are not included.
            System.IO.FileInfo[] fileInfo = subFolder.GetFiles("*.*", System.IO.SearchOption.TopDirectoryOnly).OrderBy(x => x.LastWriteTime).ToArray();
            foreach (System.IO.FileInfo file in fileInfo)
            {
                paraNetImages.Add(file.FullName);
            }
            subFolder = null;
            if (paraNetImages != null)
            {
                // The photo show gets the new list and is moved back to its first entry, so a
                // restarted slideshow begins with the oldest file.
                this.photoshow.ImageFiles = paraNetImages;
                this.photoshow.MoveFirst();
            }
        }


        /// <summary>
        /// Fills the ring slots in order from the oldest file; with fewer files than slots, the
        /// later slots stay empty and are filled by circularanimatimer_Tick as files appear.
        /// </summary>
        private void InitEllipsePictures()
        {
            List<string> paraNetImages = new List<string>();
            this.imageStep = 0;
            System.IO.DirectoryInfo subFolder = null;
            string paraFilter = "*.*";
            //获取文件夹对象
            if (this.cmbEllipsePictureType.SelectedIndex == 0)
            {
                subFolder = new System.IO.DirectoryInfo(App.OutputFolder + @"IMG2DEMO");
            }
            else if (this.cmbEllipsePictureType.SelectedIndex == 1)
            {
                // Ring picture type 1 reads a different folder with the pattern *.*D instead of
                // *.*; ResetCurrentEllipsePicture and ChangeEllipsePictureByStepTimer make the
                // same choice.
                subFolder = new System.IO.DirectoryInfo(App.OutputFolder + @"IMG2DEMONET");
                paraFilter = "*.*D";
            }
            else
            {
                subFolder = new System.IO.DirectoryInfo(App.OutputFolder + @"IMG3DEMO");
            }
            //按照日期顺序打开图片
            System.IO.FileInfo[] fileInfo = subFolder.GetFiles(paraFilter, System.IO.SearchOption.TopDirectoryOnly).OrderBy(x => x.LastWriteTime).ToArray();
            foreach (System.IO.FileInfo file in fileInfo)
            {
                // Stops once every slot has a picture: with 10 files and 8 slots, imageStep ends
                // at 8.
                if (this.imageStep >= this.ellipsePictures.Count)
                    break;
                object element = this.cvBack.FindName(this.ellipsePictures[this.imageStep].ImageControlName);

                if (element is Image)
                {
                    (element as Image).Source = App.LoadImage(file.FullName);
                    this.ellipsePictures[this.imageStep].ImageFile = file.FullName;
                }
                // imageStep moves on even when a slot's control is not found, so it always equals
                // the number of files consumed.
                this.imageStep += 1;
            }
            subFolder = null;

        }


        /// <summary>
        /// 为指定位置的椭圆形图片按顺序载入下一幅未显示的图片
        /// </summary>
        /// <param name="paraPicture"></param>
        private void ChangeEllipsePictureByStepTimer(int paraPicture)
        {
            // Loads into the given slot the first file, from imageStep onward, that no slot is
            // showing yet.
            List<string> paraNetImages = new List<string>();
            System.IO.DirectoryInfo subFolder = null;
            string paraFilter = "*.*";
            if (this.cmbEllipsePictureType.SelectedIndex == 0)
            {
                subFolder = new System.IO.DirectoryInfo(App.OutputFolder + @"IMG2DEMO");
            }
            else if (this.cmbEllipsePictureType.SelectedIndex == 1)
            {
                subFolder = new System.IO.DirectoryInfo(App.OutputFolder + @"IMG2DEMONET");
                paraFilter = "*.*D";
            }
            else
            {
                subFolder = new System.IO.DirectoryInfo(App.OutputFolder + @"IMG3DEMO");
            }

            System.IO.FileInfo[] fileInfo = subFolder.GetFiles(paraFilter, System.IO.SearchOption.TopDirectoryOnly).OrderBy(x => x.LastWriteTime).ToArray();
            // An empty folder leaves the slot's picture unchanged.
            if (fileInfo.Length == 0)
            {
                subFolder = null;
                return;
            }
            //判断数组长度
            if (this.imageStep >= fileInfo.Length)
            {
                //start point
                if (this.GetLoadedEllipsePictures() == this.ellipsePictures.Count)
                {
                    // imageStep wraps to 0 only once every slot holds a picture; with 3 files and
                    // 8 slots it stays at 3, the loop below does not run and the empty slots stay
                    // empty.
                    this.imageStep = 0;
                }
            }
            // Each call reloads the folder listing, so files added since the last call are taken
            // into account.
            object element = this.cvBack.FindName(this.ellipsePictures[paraPicture].ImageControlName);
            if (element is Image)
            {
                // imageStep is not advanced after a load, so on the next call that file is shown
                // and skipped. Example with 10 files and 8 slots: the first call loads file 8 and
                // the next call skips it and loads file 9.
                while (this.imageStep < fileInfo.Length)
                {
                    //读取没有显示的图片
                    if (this.IsEllipsePictureFileShown(fileInfo[this.imageStep].FullName) == false)
                    {
                        (element as Image).Source = App.LoadImage(fileInfo[this.imageStep].FullName);
                        this.ellipsePictures[paraPicture].ImageFile = fileInfo[this.imageStep].FullName;
                        break;
                    }
                    this.imageStep++;
                }
            }
            subFolder = null;
        }

        /// <summary>
        /// get loaded ellipse pictures
        /// </summary>
        /// <returns></returns>
        private int GetLoadedEllipsePictures()
        {
            // Counts the slots whose ImageFile is not empty.
            int iRet = 0;
            for (int iLoop = 0; iLoop < this.ellipsePictures.Count; iLoop++)
            {
                if (this.ellipsePictures[iLoop].ImageFile.Length > 0)
                {
                    iRet++;
                }
            }
            return iRet;
        }

        /// <summary>
        /// 图片是否已经存在
        /// </summary>
        /// <param name="paraFileName"></param>
        /// <returns></returns>
        private bool IsEllipsePictureFileShown(string paraFileName)
        {
            // Compares full paths exactly, so the same file is never shown in two slots at once.
            bool bRet = false;
            int iCount = this.ellipsePictures.Count;
            for (int iLoop = 0; iLoop < iCount; iLoop++)
            {
                if (this.ellipsePictures[iLoop].ImageFile == paraFileName)
                {
                    bRet = true;
                    break;
                }
            }
            return bRet;
        }

        /// <summary>
        /// 取下一幅图片，作为放大的图片
        /// </summary>
        private void ResetCurrentEllipsePicture()
        {
            // Loads the next file for the enlarged picture, wrapping to the oldest file after the
            // newest: with 3 files the sequence is 0, 1, 2, 0.
            List<string> paraNetImages = new List<string>();
            System.IO.DirectoryInfo subFolder = null;
            string paraFilter = "*.*";
            if (this.cmbEllipsePictureType.SelectedIndex == 0)
            {
                subFolder = new System.IO.DirectoryInfo(App.OutputFolder + @"IMG2DEMO");
            }
            else if (this.cmbEllipsePictureType.SelectedIndex == 1)
            {
                subFolder = new System.IO.DirectoryInfo(App.OutputFolder + @"IMG2DEMONET");
                paraFilter = "*.*D";
            }
            else
            {
                subFolder = new System.IO.DirectoryInfo(App.OutputFolder + @"IMG3DEMO");
            }
            System.IO.FileInfo[] fileInfo = subFolder.GetFiles(paraFilter, System.IO.SearchOption.TopDirectoryOnly).OrderBy(x => x.LastWriteTime).ToArray();
            // An empty folder leaves the enlarge control showing its previous picture.
            if (fileInfo.Length == 0)
            {
                subFolder = null;
                return;
            }
            //判断数组长度
            if (this.enlargedImageStep >= fileInfo.Length)
            {
                //start point
                this.enlargedImageStep = 0;
            }
            // The enlarge control is either an Image or a ucRotateImage, so both types are
            // handled.
            object element = this.cvBack.FindName("imageenlarge");
            if (element is Image)
            {
                (element as Image).Source = App.LoadImage(fileInfo[this.enlargedImageStep].FullName);
            }
            if (element is ucRotateImage)
            {
                (element as ucRotateImage).Source = App.LoadImage(fileInfo[this.enlargedImageStep].FullName);
            }
            // The counter advances even if no enlarge control was found.
            this.enlargedImageStep++;
            subFolder = null;

        }

        /// <summary>
        /// Only marks the scene as changed.
        /// </summary>
        private void spinner_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (isloading)
                return;
            DoViewChange(null, null);
        }

        /// <summary>
        /// Before the selection changes, the main window is asked to handle saving the scene that
        /// is being left.
        /// </summary>
        private void navScene_SelectingItem(object sender, NavBarItemSelectingEventArgs e)
        {
            ((MainWindow)Window.GetWindow(this)).DoQuerySave();
        }

        /// <summary>
        /// With no selection the zoom slider and the settings tabs are disabled; otherwise the
        /// scene ID is taken from the item's Tag and the scene is loaded.
        /// </summary>
        private void navScene_SelectedItem(object sender, NavBarItemSelectedEventArgs e)
        {
            MainWindow main = (MainWindow)Window.GetWindow(this);
            if (this.navGroupScene.SelectedItem == null)
            {
                main.bScaleSlider.IsEnabled = false;
                this.tabGroup.IsEnabled = false;
                return;
            }
            main.bScaleSlider.IsEnabled = true;
            this.tabGroup.IsEnabled = true;
            //Load the show scene from the database.
            int iSceneID = int.Parse(this.navGroupScene.SelectedItem.Tag.ToString());
            // A Tag of 0 loads default settings instead of asking the service.
            DoGetShowScene(iSceneID);
        }

        /// <summary>
        /// Resets the preview, fills the editors from the stored scene or from defaults when
        /// sceneID is 0, then rebuilds the preview from the editor values. Everything runs under
        /// isloading with a wait cursor.
        /// </summary>
        public void DoGetShowScene(int sceneID)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            this.isloading = true;
            // The reset has to come first so that settings missing from the new scene do not carry
            // over from the previous one.
            DoClose();
            if (sceneID > 0)
            {
                // The editors are filled in turn; their change handlers already repaint parts of
                // the preview, but isloading keeps them from raising DataChanged.
                ShowSceneData showscene = App.WCFService.GetShowScene(sceneID);
                this.optShowPhoto.IsChecked = showscene.PictureEnabled;
                this.lgPhoto.Visibility = showscene.PictureEnabled == true ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                this.cmbShowMode.SelectedIndex = showscene.ShowMode;
                this.cmbPictureType.SelectedIndex = showscene.PictureType;
                this.cmbTransitionEffect.SelectedIndex = showscene.TransitionEffect;
                this.sptInterval.EditValue = showscene.Interval;

                this.sptPictureLeft.EditValue = showscene.PictureLeft;
                this.sptPictureTop.EditValue = showscene.PictureTop;
                this.sptPictureWidth.EditValue = showscene.PictureWidth;
                this.sptPictureHeight.EditValue = showscene.PictureHeight;
                this.sptPictureAngle.EditValue = showscene.PictureAngle;
                this.sptPictureOpacity.EditValue = showscene.PictureOpacity;

                chkFrameEnabled.IsChecked = showscene.FrameEnabled;
                this.sptFrameOpacity.EditValue = showscene.FrameOpacity;
                this.frameimage = showscene.FramePicture;

                chkPictureMaskEnabled.IsChecked = showscene.PictureMaskEnabled;
                this.photomaskimage = showscene.PictureMaskPicture;

                // The colour is stored as a string such as #FFFFFFFF, the form Color.ToString
                // produces in DoSaveShowScene, and converted back here.
                BackColor.Color = (Color)ColorConverter.ConvertFromString(showscene.BackColor);
                this.backpicture = showscene.BackPicture;

                this.videofilename = showscene.VideoFile;
                chkVideoEnabled.IsChecked = showscene.VideoEnabled;
                this.sptVideoLeft.EditValue = showscene.VideoLeft;
                this.sptVideoTop.EditValue = showscene.VideoTop;
                this.sptVideoWidth.EditValue = showscene.VideoWidth;
                this.sptVideoHeight.EditValue = showscene.VideoHeight;
                this.sptVideoAngle.EditValue = showscene.VideoAngle;
                this.sptVideoOpacity.EditValue = showscene.VideoOpacity;
                chkVideoMaskEnabled.IsChecked = showscene.VideoMaskEnabled;
                this.videomaskimage = showscene.VideoMaskPicture;

                chkTimeEnabled.IsChecked = showscene.TimeEnabled;
                this.cmbTimeFormat.EditValue = showscene.TimeFormat;
                TimeColor.Color = (Color)ColorConverter.ConvertFromString(showscene.TimeColor);
                this.cmbTimeFontName.EditValue = showscene.TimeFontName;
                // The label font is also set directly from the stored name, in addition to the
                // combo's value.
                this.lblTime.FontFamily = new FontFamily(showscene.TimeFontName);
                this.cmbTimeFontSize.EditValue = showscene.TimeFontSize;
                this.sptTimeLeft.EditValue = showscene.TimeLeft;
                this.sptTimeTop.EditValue = showscene.TimeTop;
                this.sptTimeAngle.EditValue = showscene.TimeAngle;
                chkTimeFontBold.IsChecked = showscene.TimeFontBold;
                chkTimeFontItalic.IsChecked = showscene.TimeFontItalic;

                this.optShowEllipsePicture.IsChecked = showscene.EllipsePictureEnabled;
                this.cmbEllipsePictureType.SelectedIndex = showscene.EllipsePictureType;

                this.lgEllipsePicture.Visibility = showscene.EllipsePictureEnabled == true ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                this.sptEllipsePictureMaxWidth.EditValue = showscene.EllipsePictureMaxWidth;
                this.sptEllipsePictureMaxHeight.EditValue = showscene.EllipsePictureMaxHeight;
                this.sptCircularSpeed.EditValue = showscene.CircularSpeed;
                this.sptCircularInterval.EditValue = showscene.CircularInterval;
                this.cmbEllipsePictureEnlargeMode.SelectedIndex = showscene.EllipsePictureEnlargeMode;
                this.sptEllipsePictureEnlargeScale.EditValue = showscene.EllipsePictureEnlargeScale;
                this.sptEllipsePictureEnlargeDuration.EditValue = showscene.EllipsePictureEnlargeDuration;
                this.cmbCircularEasingFunction.SelectedIndex = showscene.CircularEasingFunction;

                this.sptEnlargedEllipsePictureKeepDuration.EditValue = showscene.EnlargedEllipsePictureKeepDuration;
                this.sptEllipsePictureEnlargeInterval.EditValue = showscene.EllipsePictureEnlargeInterval;

                this.sptEllipseCenterX.EditValue = showscene.EllipseCenterX;
                this.sptEllipseCenterY.EditValue = showscene.EllipseCenterY;
                this.sptEllipseDiameterX.EditValue = showscene.EllipseDiameterX;
                this.sptEllipseDiameterY.EditValue = showscene.EllipseDiameterY;
                this.sptEllipsePictureCount.EditValue = showscene.EllipsePictureCount;
            }
            else
            {
                // A new scene defaults to the ring of eight pictures, random enlarge mode,
                // CircleEase EaseIn and a rotation interval of 1.5 s.
                this.optShowEllipsePicture.IsChecked = true;
                this.optShowPhoto.IsChecked = false;
                this.cmbEllipsePictureType.SelectedIndex = 0;
                this.lgEllipsePicture.Visibility = System.Windows.Visibility.Visible;
                this.lgPhoto.Visibility = System.Windows.Visibility.Collapsed;
                this.sptEllipsePictureMaxWidth.EditValue = 160;
                this.sptEllipsePictureMaxHeight.EditValue = 90;
                this.sptCircularSpeed.EditValue = 80;
                this.sptCircularInterval.EditValue = 1.5;
                this.cmbEllipsePictureEnlargeMode.SelectedIndex = 1;
                this.sptEllipsePictureEnlargeScale.EditValue = 40;
                this.sptEllipsePictureEnlargeDuration.EditValue = 1;
                this.cmbCircularEasingFunction.SelectedIndex = 4;
                this.sptEnlargedEllipsePictureKeepDuration.EditValue = 2;
                this.sptEllipsePictureEnlargeInterval.EditValue = 1;
                // Centre and size follow the canvas: a 1920×1080 canvas gives the centre (960,
                // 540) and diameters of 1720 by 930.
                this.sptEllipseCenterX.EditValue = cvBack.Width / 2.0;
                this.sptEllipseCenterY.EditValue = cvBack.Height / 2.0;
                this.sptEllipseDiameterX.EditValue = cvBack.Width - 200.0;
                this.sptEllipseDiameterY.EditValue = cvBack.Height - 150.0;
                this.sptEllipsePictureCount.EditValue = 8;
            }

            // Repaints the background colour explicitly from the colour editor.
            cvBack.Background = new SolidColorBrush(this.BackColor.Color);
            if (this.backpicture == null)
            {
                imgBack.Source = null;
            }
            else
            {
                DoBackPictureUpdate();//背景图片处理
            }

            // The video only starts when it is enabled and a file path was stored; its placement
            // spinners are then applied through the Apply handler.
            if (chkVideoEnabled.IsChecked.Value == true && this.videofilename != null && this.videofilename.Length>0)
            {
                videoPlayer.Visibility = System.Windows.Visibility.Visible;
                videoPlayer.Source = new Uri(this.videofilename);
                videoPlayer.Play();
                this.cmdApplyVideoSize_Click(null, null);
                //Mark mask
                if (chkVideoMaskEnabled.IsChecked.Value == true)
                {
                    RefreshVideoMask();
                }
            }

            // Position and angle of the clock are not applied by their spinners, so the Apply
            // handler is called here.
            if (chkTimeEnabled.IsChecked.Value == true)
            {
                if (this.cmbTimeFontName.EditValue != null)
                {
                    lblTime.FontFamily = new FontFamily(this.cmbTimeFontName.EditValue.ToString());
                }
                this.cmdApplyTime_Click(null, null);
            }

            // Rebuilds the slideshow from the loaded editors: placement, frame and mask, then the
            // timer so photos begin at the next interval.
            if (optShowPhoto.IsChecked.Value == true)
            {
                cvPicture.Visibility = System.Windows.Visibility.Visible;
                this.cmdApplyPictureSize_Click(null, null);
                if ((bool)this.chkFrameEnabled.IsChecked == true)
                {
                    imgPhotoFrame.Source = this.frameimage;
                    imgPhotoFrame.Visibility = System.Windows.Visibility.Visible;
                    this.cmdApplyFrame_Click(null, null);
                }
                else
                {
                    imgPhotoFrame.Visibility = System.Windows.Visibility.Hidden;
                }
                if (chkPictureMaskEnabled.IsChecked.Value == true)
                {
                    RefreshPictureMask();
                }
                else
                {
                    this.oldPicture.OpacityMask = this.currentPicture.OpacityMask = null;
                }

                if (this.scenetimer != null)
                {
                    scenetimer.Start();
                }
            }

            // Resets the enlarge state and both file counters so the new ring starts from the
            // oldest file.
            this.bAnimationState = false;
            this.enlargedImageStep = 0;
            this.imageStep = 0;
            //显示椭圆形图片模式
            if (optShowEllipsePicture.IsChecked.Value == true)
            {
                cvPicture.Visibility = System.Windows.Visibility.Collapsed;
                // The slideshow container is collapsed so only the ring shows; DrawEllipsePictures
                // restarts the ring timers.
                DrawEllipsePictures();
            }
            this.isloading = false;
            Mouse.OverrideCursor = null;
            // A new, unsaved scene is marked as changed right away so it can be saved with its
            // default settings.
            if (sceneID == 0)
            {
                this.DoViewChange(null, null);
            }
        }

        /// <summary>
        /// save show scene
        /// </summary>
        public void DoSaveShowScene()
        {
            // Needs a selected scene; its Tag decides whether the service inserts a new record (0)
            // or updates an existing one.
            if (this.navGroupScene.SelectedItem == null)
                return;
            Mouse.OverrideCursor = Cursors.Wait;
            ShowSceneData showscene = new ShowSceneData();
            int iSceneID = int.Parse(this.navGroupScene.SelectedItem.Tag.ToString());
            showscene.NewRecord = iSceneID == 0;
            showscene.SceneID = iSceneID;
            showscene.SceneName = this.navGroupScene.SelectedItem.Content.ToString();
            showscene.BackPicture = this.backpicture;
            // Colours are saved as strings that DoGetShowScene converts back with ColorConverter.
            showscene.BackColor = BackColor.Color.ToString();
            showscene.PictureEnabled = optShowPhoto.IsChecked.Value;
            showscene.ShowMode = this.cmbShowMode.SelectedIndex;
            showscene.PictureType = this.cmbPictureType.SelectedIndex;
            //picture
            showscene.PictureLeft = (int)this.sptPictureLeft.Value;
            showscene.PictureTop = (int)this.sptPictureTop.Value;
            showscene.PictureWidth = (int)this.sptPictureWidth.Value;
            showscene.PictureHeight = (int)this.sptPictureHeight.Value;
            showscene.PictureAngle = (double)this.sptPictureAngle.Value;
            showscene.PictureOpacity = (double)this.sptPictureOpacity.Value;
            showscene.PictureMaskEnabled = chkPictureMaskEnabled.IsChecked.Value;
            showscene.PictureMaskPicture = this.photomaskimage;
            //frame picture


            showscene.FrameEnabled = chkFrameEnabled.IsChecked.Value;
            showscene.FramePicture = this.frameimage;
            showscene.FrameOpacity = (double)this.sptFrameOpacity.Value;

            showscene.Interval = (int)this.sptInterval.Value;
            showscene.TransitionEffect = this.cmbTransitionEffect.SelectedIndex;
            //video
            showscene.VideoEnabled = chkVideoEnabled.IsChecked.Value;
            showscene.VideoFile = this.videofilename;
            showscene.VideoLeft = (int)sptVideoLeft.Value;
            showscene.VideoTop = (int)sptVideoTop.Value;
            showscene.VideoWidth = (int)sptVideoWidth.Value;
            showscene.VideoHeight = (int)sptVideoHeight.Value;
            showscene.VideoAngle = (double)sptVideoAngle.Value;
            showscene.VideoOpacity = (double)sptVideoOpacity.Value;
            showscene.VideoMaskEnabled = chkVideoMaskEnabled.IsChecked.Value;
            showscene.VideoMaskPicture = this.videomaskimage;
            //time
            showscene.TimeEnabled = chkTimeEnabled.IsChecked.Value;
            // The format is the combo's text, the same string ResetClocks passes to
            // DateTime.ToString.
            showscene.TimeFormat = this.cmbTimeFormat.Text;
            showscene.TimeLeft = (int)this.sptTimeLeft.Value;
            showscene.TimeTop = (int)this.sptTimeTop.Value;
            showscene.TimeAngle = (double)this.sptTimeAngle.Value;
            showscene.TimeColor = TimeColor.Color.ToString();
            showscene.TimeFontName = this.cmbTimeFontName.Text;
            // Parsed from the text like the font size handler does, so the text must be a number.
            showscene.TimeFontSize = double.Parse(this.cmbTimeFontSize.Text);
            showscene.TimeFontBold = this.chkTimeFontBold.IsChecked.Value;
            showscene.TimeFontItalic = this.chkTimeFontItalic.IsChecked.Value;
            //ellipse picture
            showscene.EllipsePictureEnabled = this.optShowEllipsePicture.IsChecked.Value;
            showscene.EllipsePictureType = this.cmbEllipsePictureType.SelectedIndex;
            showscene.EllipsePictureMaxWidth = (int)this.sptEllipsePictureMaxWidth.Value;
            showscene.EllipsePictureMaxHeight = (int)this.sptEllipsePictureMaxHeight.Value;
            showscene.CircularSpeed = (double)this.sptCircularSpeed.Value;
            showscene.CircularInterval = (double)this.sptCircularInterval.Value;
            showscene.EllipsePictureEnlargeMode = this.cmbEllipsePictureEnlargeMode.SelectedIndex;
            showscene.EllipsePictureEnlargeScale = (double)this.sptEllipsePictureEnlargeScale.Value;
            showscene.EllipsePictureEnlargeDuration = (double)this.sptEllipsePictureEnlargeDuration.Value;
            showscene.CircularEasingFunction = this.cmbCircularEasingFunction.SelectedIndex;
            showscene.EnlargedEllipsePictureKeepDuration = (double)this.sptEnlargedEllipsePictureKeepDuration.Value;
            showscene.EllipsePictureEnlargeInterval = (double)this.sptEllipsePictureEnlargeInterval.Value;
            showscene.EllipseCenterX = (int)this.sptEllipseCenterX.Value;
            showscene.EllipseCenterY = (int)this.sptEllipseCenterY.Value;
            showscene.EllipseDiameterX = (int)this.sptEllipseDiameterX.Value;
            showscene.EllipseDiameterY = (int)this.sptEllipseDiameterY.Value;
            // Ellipse angle and orientation are always saved as 0; no editor in this control sets
            // them.
            showscene.EllipseAngle = 0;
            showscene.EllipseOrientation = 0;
            showscene.EllipsePictureCount = (int)this.sptEllipsePictureCount.Value;

            // The ID returned by the service goes into the item's Tag, so a new scene saved once
            // is updated rather than inserted on the next save.
            int ShowSceneID = App.WCFService.SaveShowScene(showscene);
            this.navGroupScene.SelectedItem.Tag = ShowSceneID;
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Keeps the running slideshow timer in step with the spinner; the value is truncated to
        /// whole seconds before conversion, so 2.9 gives 2000 ms.
        /// </summary>
        private void sptInterval_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (this.scenetimer != null)
            {
                scenetimer.Interval = TimeSpan.FromMilliseconds((int)this.sptInterval.Value * 1000);
            }
            if (isloading)
                return;
            DoViewChange(null, null);
        }
    }
}

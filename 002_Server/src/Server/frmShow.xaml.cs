/*
 * Runs a WPF display window that builds a scene from settings fetched through App.WCFService. A
 * scene can have a background, a looping video, a clock label, a picture area and a ring of images
 * moving around an ellipse, with one picture now and then enlarged to the centre of the canvas.
 * The picture area either cycles a folder of .jpg files with shader transitions or shows the
 * newest file. DoGetShowScene is the entry point: it waits until no enlarged picture is on show,
 * resets the window through DoClearScene, copies the scene values into fields and starts the
 * timers it needs, so Window_Loaded must already have created clock and pictureTimer. The ring and
 * the enlargement each run as a loop of self-stopping DispatcherTimers and Storyboards, where each
 * completion handler restarts the next timer. DoAddImageFile and DoDeleteImageFile keep the
 * slideshow list and the ring slots in line with files added or removed while a scene runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Threading;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Ink;
using System.IO;
using Clock = System.Windows.Media.Animation.Clock;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Linq;
using System.Management;
using System.Collections.Concurrent;
using System.Windows.Media.Effects;
using TransitionEffects;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;


namespace Server
{
    /// <summary>
    /// frmShow.xaml 的交互逻辑
    /// </summary>
    public partial class frmShow : System.Windows.Window
    {
        #region 全局常量

        /// <summary>
        /// Created in Window_Loaded with a 300 ms interval; DoGetShowScene starts it only when the
        /// scene shows the time, and each tick rewrites lblTime from timeFormat.
        /// </summary>
        DispatcherTimer clock; //时钟计时器
        /// <summary>
        /// Created in Window_Loaded without an interval; DoGetShowScene sets the interval in whole
        /// seconds from the scene before starting it. Its IsEnabled state doubles as the "slideshow
        /// is running" flag for pictureTimer_Tick and animation_Completed.
        /// </summary>
        DispatcherTimer pictureTimer; //图片播放计时器
        /// <summary>
        /// Holds the playlist the slideshow walks through; SetPicturePlayList replaces its
        /// ImageFiles, DoAddImageFile and DoDeleteImageFile edit them, and the picture code reads
        /// CurrentPhoto, PreviousPhoto and NextPhoto from it.
        /// </summary>
        PhotoSlideShow slideShow = new PhotoSlideShow();
        /// <summary>
        /// One shared generator for picking transition groups, effects, random seeds and the random
        /// enlargement mode.
        /// </summary>
        Random random = new Random();
        /// <summary>
        /// 0 runs the timed slideshow; any other value shows the newest saved file, and
        /// DoAddImageFile treats 1 as "show the added file at once".
        /// </summary>
        int showMode = 0;
        /// <summary>
        /// Compared against PictureType by casting, so its numeric values must match that enum; 0
        /// also selects the Ink folder and anything else the Picture folder.
        /// </summary>
        int pictureType = 0;
        /// <summary>
        /// 0 swaps pictures without an effect, 1 picks a random effect from TransitionEffectEntry
        /// and reseeds it, and values above 1 index transitionEffectByMode with (mode - 2) wrapped
        /// by the table length.
        /// </summary>
        int transitionEffectMode = 0;
        /// <summary>
        /// .NET DateTime format string applied on every clock tick; DoGetShowScene overwrites it
        /// before the clock starts.
        /// </summary>
        String timeFormat = "";

        /// <summary>
        /// One entry per ring slot, in the order the slots were laid out around the ellipse; during
        /// each move, entry i travels to the position entry i + 1 held, so the list order must not
        /// change while a scene runs.
        /// </summary>
        List<EllipsePicture> ellipsePictureList = new List<EllipsePicture>();
        DispatcherTimer ellipseMoveClock;
        /// <summary>
        /// Cursor into the oldest-first file list of the ring folder; it is shared between the
        /// initial fill in DoGetShowScene and ReplaceEllipsePicture, which continues from where the
        /// fill stopped.
        /// </summary>
        int itemIndex = 0;
        /// <summary>
        /// Separate cursor for the picture to enlarge next; SetEnlargedEllipsePictureSource wraps
        /// it to 0 when it runs past the end of the file list.
        /// </summary>
        int enlargedPictureIndex = 0;
        /// <summary>
        /// Turned into the move duration as (101 - speed) * 100 ms, so 91 gives 1000 ms and 100
        /// gives 100 ms.
        /// </summary>
        double circularSpeed;
        /// <summary>
        /// 0 turns enlargement off, 1 picks mode 2 to 5 at random on each enlargement, 2 and 3
        /// animate a plain Image, and 4 and 5 animate a ucRotateImage.
        /// </summary>
        int ellipsePictureEnlargeMode;
        /// <summary>
        /// Percentage of the canvas the enlarged picture grows to; the enlarge tick divides it by
        /// 100.
        /// </summary>
        double ellipsePictureEnlargeScale;
        /// <summary>
        /// Length of the grow animation in seconds; it is converted to milliseconds for both the
        /// Storyboard and ucRotateImage.AnimationDuration.
        /// </summary>
        double ellipsePictureEnlargeDuration;
        /// <summary>
        /// 0 reads the ring from the Ink folder, 1 reads only Picture.jpg from
        /// EllipsePictureMaterial, and anything else reads the Picture folder.
        /// </summary>
        int ellipsePictureType;
        /// <summary>
        /// Canvas point the ring is centred on; the enlarged control is parked here and its
        /// animation starts from here.
        /// </summary>
        Point ellipse_Center;
        /// <summary>
        /// Copies of the scene switches; the file handlers and timer ticks check them so they do
        /// nothing for a part the current scene turned off.
        /// </summary>
        bool isPictureOnOff;
        bool isEllipsePictureEnable;
        /// <summary>
        /// Measures how long an enlarged picture stays on screen; enlarge_Completed starts it and
        /// its tick stops it again.
        /// </summary>
        DispatcherTimer enlargedEllipsePictureKeepTimer;
        /// <summary>
        /// Measures the pause between enlargements; its tick stops it, and the keep timer's tick
        /// restarts it once the previous picture is hidden.
        /// </summary>
        DispatcherTimer ellipsePictureEnlargeTimer;
        /// <summary>
        /// True from the start of a grow animation until the keep timer hides the picture;
        /// DoGetShowScene spins on it so a scene is not torn down mid-enlargement.
        /// </summary>
        bool keepImageShow;

        //随机特效分组
        static TransitionEffect[][] TransitionEffectEntry = new TransitionEffect[][]
        {
            new TransitionEffect[] { new ShrinkTransitionEffect(), new BlindsTransitionEffect(), new CloudRevealTransitionEffect(), new RandomCircleRevealTransitionEffect(), new FadeTransitionEffect() },
            new TransitionEffect[] { new WaveTransitionEffect(), new RadialWiggleTransitionEffect() },
            new TransitionEffect[] { new BloodTransitionEffect(), new CircleStretchTransitionEffect() },
            new TransitionEffect[] { new DisolveTransitionEffect(), new DropFadeTransitionEffect() },
            new TransitionEffect[] { new RotateCrumbleTransitionEffect(), new WaterTransitionEffect(), new CrumbleTransitionEffect() },
            new TransitionEffect[] { new RadialBlurTransitionEffect(), new CircularBlurTransitionEffect() },
            CreatePixelateEffects(),
            CreateSwirlGridEffects(),
            new TransitionEffect[] { new MostBrightTransitionEffect(), new LeastBrightTransitionEffect(), new SaturateTransitionEffect() },
            CreateBandedSwirlEffects(),
            CreateCircleRevealEffects(),
            CreateLineRevealEffects(),
            CreateRippleEffects(),
            CreateSlideInEffects(),
            CreateSwirlEffects()
        };

        //按特效类型选择的特效
        static TransitionEffect[][] transitionEffectByMode = new TransitionEffect[][]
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
            CreatePixelateEffects(),
            CreateSwirlGridEffects(),
            new TransitionEffect[] { new MostBrightTransitionEffect(), new LeastBrightTransitionEffect() },
            new TransitionEffect[] { new SaturateTransitionEffect() },
            CreateBandedSwirlEffects(),
            CreateCircleRevealEffects(),
            CreateLineRevealEffects(),
            CreateRippleEffects(),
            CreateSlideInEffects(),
            CreateSwirlEffects()
        };

        /// <summary>
        /// Empty callback type that DoEvents queues as a no-op.
        /// </summary>
        private delegate void DelegateDoEvents();

        #endregion

        #region 初始化

        /// <summary>
        /// Only builds the XAML tree; the clock and picture timers are created later in
        /// Window_Loaded.
        /// </summary>
        public frmShow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each factory call builds new effect objects, so the random table and the per-mode table
        /// below hold separate instances even where they list the same kinds of effect.
        /// </summary>
        private static TransitionEffect[] CreatePixelateEffects()
        {
            return new TransitionEffect[] { new PixelateTransitionEffect(), new PixelateInTransitionEffect(), new PixelateOutTransitionEffect() };
        }

        /// <summary>
        /// Six swirl grids that differ in their angle argument, given in radians as multiples of
        /// pi, with two negative values.
        /// </summary>
        private static TransitionEffect[] CreateSwirlGridEffects()
        {
            return new TransitionEffect[]
            {
                new SwirlGridTransitionEffect(Math.PI * 4),
                new SwirlGridTransitionEffect(Math.PI * 16),
                new SmoothSwirlGridTransitionEffect(Math.PI * 4),
                new SmoothSwirlGridTransitionEffect(Math.PI * 16),
                new SmoothSwirlGridTransitionEffect(-Math.PI * 8),
                new SmoothSwirlGridTransitionEffect(-Math.PI * 6)
            };
        }

        /// <summary>
        /// Three banded swirls that differ only in the two constructor arguments.
        /// </summary>
        private static TransitionEffect[] CreateBandedSwirlEffects()
        {
            return new TransitionEffect[]
            {
                new BandedSwirlTransitionEffect(Math.PI / 5, 50),
                new BandedSwirlTransitionEffect(Math.PI, 10),
                new BandedSwirlTransitionEffect(-Math.PI, 10)
            };
        }

        /// <summary>
        /// Three circle reveals that differ only in FuzzyAmount: 0, 0.1 and 0.5.
        /// </summary>
        private static TransitionEffect[] CreateCircleRevealEffects()
        {
            return new TransitionEffect[]
            {
                new CircleRevealTransitionEffect { FuzzyAmount = 0.0 },
                new CircleRevealTransitionEffect { FuzzyAmount = 0.1 },
                new CircleRevealTransitionEffect { FuzzyAmount = 0.5 }
            };
        }

        /// <summary>
        /// Builds one line reveal from an origin, a normal and an offset, with FuzzyAmount fixed at
        /// 0.2 for every line reveal in the tables.
        /// </summary>
        private static LineRevealTransitionEffect CreateLineReveal(double originX, double originY, double normalX, double normalY, double offsetX, double offsetY)
        {
            return new LineRevealTransitionEffect
            {
                LineOrigin = new Point(originX, originY),
                LineNormal = new Point(normalX, normalY),
                LineOffset = new Point(offsetX, offsetY),
                FuzzyAmount = 0.2
            };
        }

        /// <summary>
        /// Four sweeps along the axes and four along the diagonals; in each call the origin plus
        /// the offset lands on the mirrored coordinate, such as -0.2 + 1.4 = 1.2, and the normal
        /// carries the same signs as the offset.
        /// </summary>
        private static TransitionEffect[] CreateLineRevealEffects()
        {
            return new TransitionEffect[]
            {
                CreateLineReveal(-0.2, -0.2, 1, 0, 1.4, 0),
                CreateLineReveal(1.2, -0.2, -1, 0, -1.4, 0),
                CreateLineReveal(-0.2, -0.2, 0, 1, 0, 1.4),
                CreateLineReveal(-0.2, 1.2, 0, -1, 0, -1.4),
                CreateLineReveal(-0.2, -0.2, 1, 1, 1.4, 1.4),
                CreateLineReveal(1.2, 1.2, -1, -1, -1.4, -1.4),
                CreateLineReveal(1.2, -0.2, -1, 1, -1.4, 1.4),
                CreateLineReveal(-0.2, 1.2, 1, -1, 1.4, -1.4)
            };
        }

        /// <summary>
        /// Five ripples built the same way, so whichever the random pick returns is the same kind
        /// of effect.
        /// </summary>
        private static TransitionEffect[] CreateRippleEffects()
        {
            return new TransitionEffect[]
            {
                new RippleTransitionEffect(),
                new RippleTransitionEffect(),
                new RippleTransitionEffect(),
                new RippleTransitionEffect(),
                new RippleTransitionEffect()
            };
        }

        /// <summary>
        /// Four slides whose SlideAmount points are (1,0), (0,1), (-1,0) and (0,-1).
        /// </summary>
        private static TransitionEffect[] CreateSlideInEffects()
        {
            return new TransitionEffect[]
            {
                new SlideInTransitionEffect { SlideAmount = new Point(1, 0) },
                new SlideInTransitionEffect { SlideAmount = new Point(0, 1) },
                new SlideInTransitionEffect { SlideAmount = new Point(-1, 0) },
                new SlideInTransitionEffect { SlideAmount = new Point(0, -1) }
            };
        }

        /// <summary>
        /// Two swirls with +4 pi and two with -4 pi.
        /// </summary>
        private static TransitionEffect[] CreateSwirlEffects()
        {
            return new TransitionEffect[]
            {
                new SwirlTransitionEffect(Math.PI * 4),
                new SwirlTransitionEffect(-Math.PI * 4),
                new SwirlTransitionEffect(Math.PI * 4),
                new SwirlTransitionEffect(-Math.PI * 4)
            };
        }

        #endregion

        #region 应用全局设置 DoGetShowScene

        /// <summary>
        /// Applies scene sceneID. It waits out any running enlargement, clears the old scene,
        /// fetches the settings, configures video, clock and pictures, then builds the ring and its
        /// timers. Needs Window_Loaded to have run, because pictureTimer and clock are used without
        /// null checks.
        /// </summary>
        public void DoGetShowScene(int sceneID)
        {
            // DoEvents runs the dispatcher's pending work, including the Input-priority keep
            // timer, whose tick sets keepImageShow to false and ends this loop.
            while (keepImageShow)
            {
                DoEvents();
            }
            //1、清场
            //2、基本设置
            //3、开启后续动作
            DoClearScene();
            //从服务器取到ShowScene，包括显示模式、播放模型、时间展示、视频播放、屏保图片
            SigninService.ShowSceneData ssData = App.WCFService.GetShowScene(sceneID);

            //本地化显示模式
            showMode = ssData.ShowMode;
            // pictureType picks the folder for the slideshow and the latest-file view and filters
            // the files DoAddImageFile and DoDeleteImageFile react to.
            pictureType = ssData.PictureType;
            //本地化转换效果
            transitionEffectMode = ssData.TransitionEffect;

            //本地化时钟展示
            timeFormat = ssData.TimeFormat;

            //本地化播放间隔
            this.pictureTimer.Interval = new TimeSpan(0, 0, ssData.Interval);

            //背景色
            this.cvBack.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString(ssData.BackColor));
            //背景图片
            this.imgBack.Source = ssData.BackPicture;

            //Animation速度
            this.circularSpeed = ssData.CircularSpeed;
            //圆圈图片放大模式
            this.ellipsePictureEnlargeMode = ssData.EllipsePictureEnlargeMode;
            //电子墨水放大scale
            this.ellipsePictureEnlargeScale = ssData.EllipsePictureEnlargeScale;
            //电子墨水放大duration
            this.ellipsePictureEnlargeDuration = ssData.EllipsePictureEnlargeDuration;

            //圆圈图片类型
            this.ellipsePictureType = ssData.EllipsePictureType;

            //圆心位置
            this.ellipse_Center.X = ssData.EllipseCenterX;
            // The centre is kept in a field because the enlarge tick needs it later; the ring
            // layout below truncates it to whole pixels.
            this.ellipse_Center.Y = ssData.EllipseCenterY;

            //图片播放可用性
            this.isPictureOnOff = ssData.PictureEnabled;
            //圆周可用性
            this.isEllipsePictureEnable = ssData.EllipsePictureEnabled;

            //视频文件
            if (ssData.VideoEnabled && ssData.VideoFile.Length > 0)
            {
                // Only reached when video is enabled and a path is given; the path must be
                // absolute, because the Uri(string) constructor rejects relative strings.
                this.videoPlayer.Visibility = Visibility.Visible;
                this.videoPlayer.Source = new Uri(ssData.VideoFile);
                // Playback starts before sizing and placement are applied; videoPlayer_MediaEnded
                // rewinds the player to zero whenever it reaches the end.
                this.videoPlayer.Play();
                Canvas.SetLeft(this.videoPlayer, ssData.VideoLeft);
                Canvas.SetTop(this.videoPlayer, ssData.VideoTop);
                this.videoPlayer.Width = ssData.VideoWidth;
                this.videoPlayer.Height = ssData.VideoHeight;
                // The scene stores transparency as a percentage, so 30 becomes an opacity of 1 -
                // 0.3 = 0.7; the 100d divisor keeps an integer percentage from dividing down to 0.
                this.videoPlayer.Opacity = 1 - ssData.VideoOpacity / 100d;
                this.videoPlayer.RenderTransform = new RotateTransform(ssData.VideoAngle);


                // Stretch.Fill sizes the mask image to the player's box whatever the mask's own
                // aspect ratio.
                if (ssData.VideoMaskEnabled && ssData.VideoMaskPicture != null)
                {
                    ImageBrush ib = new ImageBrush(ssData.VideoMaskPicture);
                    ib.Stretch = Stretch.Fill;
                    this.videoPlayer.OpacityMask = ib;
                }
            }

            // Styles, places and shows the clock label; with the time turned off it stays as
            // DoClearScene left it, hidden at 0,0.
            if (ssData.TimeEnabled)
            {
                Canvas.SetLeft(this.lblTime, ssData.TimeLeft);
                Canvas.SetTop(this.lblTime, ssData.TimeTop);
                lblTime.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(ssData.TimeColor));
                lblTime.FontFamily = new FontFamily(ssData.TimeFontName);
                lblTime.FontSize = ssData.TimeFontSize;
                if (ssData.TimeFontBold)
                {
                    lblTime.FontWeight = FontWeights.Bold;
                }
                else
                {
                    lblTime.FontWeight = FontWeights.Normal;
                }
                if (ssData.TimeFontItalic)
                {
                    lblTime.FontStyle = FontStyles.Italic;
                }
                else
                {
                    lblTime.FontStyle = FontStyles.Normal;
                }
                this.lblTime.RenderTransform = new RotateTransform(ssData.TimeAngle);
                this.lblTime.Visibility = Visibility.Visible;

                // Calling the tick by hand writes the time at once instead of leaving the label
                // empty for the first 300 ms.
                clock.Start();
                clock_Tick(null, null);
            }


            // Sizes and places the picture area; the ring branch below collapses it again when the
            // ring is also enabled.
            if (ssData.PictureEnabled)
            {
                this.cvPicture.Visibility = Visibility.Visible;
                Canvas.SetLeft(cvPicture, ssData.PictureLeft);
                Canvas.SetTop(cvPicture, ssData.PictureTop);
                cvPicture.Width = ssData.PictureWidth;
                cvPicture.Height = ssData.PictureHeight;
                cvPicture.RenderTransform = new RotateTransform(ssData.PictureAngle);

                // If masking is on but no mask picture is given, both images keep the null masks
                // DoClearScene set.
                if(ssData.PictureMaskEnabled){
                    if (ssData.PictureMaskPicture != null)
                    {
                        ImageBrush ib = new ImageBrush(ssData.PictureMaskPicture);
                        ib.Stretch = Stretch.Fill;
                        // Both images get the same brush, so the outgoing and incoming picture are
                        // clipped to the same shape during a transition.
                        this.oldPicture.OpacityMask = this.currentPicture.OpacityMask = ib;
                    }
                }
                else
                {
                    this.oldPicture.OpacityMask = this.currentPicture.OpacityMask = null;
                }

                // The same percentage-to-opacity rule as the video; only currentPicture gets it,
                // and oldPicture keeps whatever opacity it had.
                currentPicture.Opacity = 1 - ssData.PictureOpacity / 100d;

                if(ssData.FrameEnabled)
                {
                    this.imgPhotoFrame.Source = ssData.FramePicture;
                    this.imgPhotoFrame.Visibility = Visibility.Visible;
                    this.imgPhotoFrame.Opacity = 1 - ssData.FrameOpacity / 100d;
                }
                else
                {
                    this.imgPhotoFrame.Visibility = Visibility.Hidden;
                }

                // Order matters: SetPicturePlayList stops the timer, Start must come next, and the
                // hand-made tick comes last, because pictureTimer_Tick clears both images and
                // returns when the timer is not enabled.
                if (showMode == 0)
                {
                    SetPicturePlayList();
                    this.pictureTimer.Start();
                    pictureTimer_Tick(null, null);
                }
                else
                {
                    // Latest-file mode: GetLatestSaveFile stops the timer and loads the newest
                    // file, so only currentPicture stays visible and nothing cycles.
                    GetLatestSaveFile();
                    oldPicture.Source = null;
                    currentPicture.Visibility = Visibility.Visible;
                }
            
            }
            //电子墨水
            if (ssData.EllipsePictureEnabled)
            {
                // Resets the ring: both cursors go back to 0 and keepImageShow is cleared before
                // any enlargement can start again.
                keepImageShow = false;
                enlargedPictureIndex = 0;
                itemIndex = 0;
                cvPicture.Visibility = Visibility.Collapsed;
                // The controls are removed while ellipsePictureList still holds the old control
                // names; clearing the list first would leave them on the canvas and registered.
                DestoryEllipsePictureImageControl();
                DestoryEnlargedEllipsePictureControl();
                ellipsePictureList.Clear();

                //圆心位置
                int ellipse_x = (int)ellipse_Center.X;
                int ellipse_y = (int)ellipse_Center.Y;
                int ellipse_diameter_x = ssData.EllipseDiameterX;
                int ellipse_diameter_y = ssData.EllipseDiameterY;

                int iPictureCount = ssData.EllipsePictureCount;

                // alpha converts degrees to radians, and tmpAngle is the step between slots: 8
                // pictures give 45 degrees, about 0.785 rad. With a count of 0 the division gives
                // infinity, but the loops below never run.
                double alpha = (Math.PI / 180);
                double tmpAngle = 360d / iPictureCount * alpha;


                Point tmpPoint;
                for (int i = 0; i < iPictureCount; i++)
                {
                    tmpPoint = new Point();
                    
                    // The minus and plus half-diameter cancel, leaving centre + radius * cos; the
                    // halves use integer division, so a diameter of 601 gives a radius of 300.
                    // Example: centre 960, diameter 600, slot 0 gives 960 + 300 = 1260. Because
                    // screen Y grows downward, rising angles run clockwise.
                    tmpPoint.X = ellipse_x - ellipse_diameter_x / 2 + ellipse_diameter_x / 2 + ellipse_diameter_x / 2 * Math.Cos(i * tmpAngle);
                    tmpPoint.Y = ellipse_y - ellipse_diameter_y / 2 + ellipse_diameter_y / 2 + ellipse_diameter_y / 2 * Math.Sin(i * tmpAngle);
                    
                    // Shifts from the slot's centre point to the image's top-left corner: 1260 -
                    // 200 / 2 = 1160 for a 200-pixel-wide image. Position stores this corner, and
                    // the move animations drive Canvas.Left and Canvas.Top with it.
                    tmpPoint.X = tmpPoint.X - ssData.EllipsePictureMaxWidth / 2d;
                    tmpPoint.Y = tmpPoint.Y - ssData.EllipsePictureMaxHeight / 2d;
                    // Each slot gets its own Image named "scene" plus its index, so FindName can
                    // reach it later by ImageControlName.
                    Image img = new Image();
                    img.Name = "scene" + i.ToString();
                    img.Width = ssData.EllipsePictureMaxWidth;
                    img.Height = ssData.EllipsePictureMaxHeight;
                    img.Stretch = Stretch.Uniform;
                    cvBack.Children.Add(img);
                    // RegisterName throws if the name is already registered, which is why the old
                    // controls are unregistered before this loop runs.
                    cvBack.RegisterName(img.Name, img);
                    Canvas.SetLeft(img, tmpPoint.X);
                    Canvas.SetTop(img, tmpPoint.Y);
                    // Earlier slots draw above later ones (1000, 999, and so on), and all of them
                    // sit below the enlarged picture at 2000.
                    Panel.SetZIndex(img, 1000 - i);

                    // Step starts at the slot index and grows by one per move; the move tick swaps
                    // a slot's picture once Step reaches the slot count. daX and daY are reused
                    // for every move.
                    EllipsePicture item = new EllipsePicture();
                    item.ImageControlName = img.Name;
                    item.Position = tmpPoint;
                    item.ImageFile = "";
                    // Step = i means that, with four slots, steps run 0,1,2,3; after one move they
                    // are 1,2,3,4, so slot 3 is the first to reach the count.
                    item.Step = i;
                    item.daX = new DoubleAnimation();
                    item.daY = new DoubleAnimation();
                    ellipsePictureList.Add(item);
                }

                //缓动函数
                for (int i = 0; i < iPictureCount; i++)
                {
                    // 0 leaves the move animations linear, and values above 24 match no case, so
                    // they stay linear too.
                    if (ssData.CircularEasingFunction > 0)
                    {
                        PowerEase pe = new PowerEase();
                        CircleEase ce = new CircleEase();
                        BounceEase be = new BounceEase();
                        ElasticEase ee = new ElasticEase();
                        BackEase bce = new BackEase();
                        CubicEase cube = new CubicEase();
                        QuinticEase qe = new QuinticEase();
                        SineEase se = new SineEase();
                        int option = ssData.CircularEasingFunction;
                        // Every three values select one easing class in the order Power, Circle,
                        // Bounce, Elastic, Back, Cubic, Quintic, Sine, and (option - 1) % 3 picks
                        // EaseIn, EaseOut or EaseInOut. Example: 11 gives (11 - 1) / 3 = 3,
                        // Elastic, with remainder 1, EaseOut. Each slot's X and Y animations share
                        // one easing object.
                        switch (option)
                        {
                            case 1:
                                pe.EasingMode = EasingMode.EaseIn;
                                ellipsePictureList[i].daX.EasingFunction = pe;
                                ellipsePictureList[i].daY.EasingFunction = pe;
                                break;
                            case 2:
                                pe.EasingMode = EasingMode.EaseOut;
                                ellipsePictureList[i].daX.EasingFunction = pe;
                                ellipsePictureList[i].daY.EasingFunction = pe;
                                break;
                            case 3:
                                pe.EasingMode = EasingMode.EaseInOut;
                                ellipsePictureList[i].daX.EasingFunction = pe;
                                ellipsePictureList[i].daY.EasingFunction = pe;
                                break;
                            case 4:
                                ce.EasingMode = EasingMode.EaseIn;
                                ellipsePictureList[i].daX.EasingFunction = ce;
                                ellipsePictureList[i].daY.EasingFunction = ce;
                                break;
                            case 5:
                                ce.EasingMode = EasingMode.EaseOut;
                                ellipsePictureList[i].daX.EasingFunction = ce;
                                ellipsePictureList[i].daY.EasingFunction = ce;
                                break;
                            case 6:
                                ce.EasingMode = EasingMode.EaseInOut;
                                ellipsePictureList[i].daX.EasingFunction = ce;
                                ellipsePictureList[i].daY.EasingFunction = ce;
                                break;
                            case 7:
                                be.EasingMode = EasingMode.EaseIn;
                                ellipsePictureList[i].daX.EasingFunction = be;
                                ellipsePictureList[i].daY.EasingFunction = be;
                                break;
                            case 8:
                                be.EasingMode = EasingMode.EaseOut;
                                ellipsePictureList[i].daX.EasingFunction = be;
                                ellipsePictureList[i].daY.EasingFunction = be;
                                break;
                            case 9:
                                be.EasingMode = EasingMode.EaseInOut;
                                ellipsePictureList[i].daX.EasingFunction = be;
                                ellipsePictureList[i].daY.EasingFunction = be;
                                break;
                            case 10:
                                ee.EasingMode = EasingMode.EaseIn;
                                ellipsePictureList[i].daX.EasingFunction = ee;
                                ellipsePictureList[i].daY.EasingFunction = ee;
                                break;
                            case 11:
                                ee.EasingMode = EasingMode.EaseOut;
                                ellipsePictureList[i].daX.EasingFunction = ee;
                                ellipsePictureList[i].daY.EasingFunction = ee;
                                break;
                            case 12:
                                ee.EasingMode = EasingMode.EaseInOut;
                                ellipsePictureList[i].daX.EasingFunction = ee;
                                ellipsePictureList[i].daY.EasingFunction = ee;
                                break;
                            case 13:
                                bce.EasingMode = EasingMode.EaseIn;
                                ellipsePictureList[i].daX.EasingFunction = bce;
                                ellipsePictureList[i].daY.EasingFunction = bce;
                                break;
                            case 14:
                                bce.EasingMode = EasingMode.EaseOut;
                                ellipsePictureList[i].daX.EasingFunction = bce;
                                ellipsePictureList[i].daY.EasingFunction = bce;
                                break;
                            case 15:
                                bce.EasingMode = EasingMode.EaseInOut;
                                ellipsePictureList[i].daX.EasingFunction = bce;
                                ellipsePictureList[i].daY.EasingFunction = bce;
                                break;
                            case 16:
                                cube.EasingMode = EasingMode.EaseIn;
                                ellipsePictureList[i].daX.EasingFunction = cube;
                                ellipsePictureList[i].daY.EasingFunction = cube;
                                break;
                            case 17:
                                cube.EasingMode = EasingMode.EaseOut;
                                ellipsePictureList[i].daX.EasingFunction = cube;
                                ellipsePictureList[i].daY.EasingFunction = cube;
                                break;
                            case 18:
                                cube.EasingMode = EasingMode.EaseInOut;
                                ellipsePictureList[i].daX.EasingFunction = cube;
                                ellipsePictureList[i].daY.EasingFunction = cube;
                                break;
                            case 19:
                                qe.EasingMode = EasingMode.EaseIn;
                                ellipsePictureList[i].daX.EasingFunction = qe;
                                ellipsePictureList[i].daY.EasingFunction = qe;
                                break;
                            case 20:
                                qe.EasingMode = EasingMode.EaseOut;
                                ellipsePictureList[i].daX.EasingFunction = qe;
                                ellipsePictureList[i].daY.EasingFunction = qe;
                                break;
                            case 21:
                                qe.EasingMode = EasingMode.EaseInOut;
                                ellipsePictureList[i].daX.EasingFunction = qe;
                                ellipsePictureList[i].daY.EasingFunction = qe;
                                break;
                            case 22:
                                se.EasingMode = EasingMode.EaseIn;
                                ellipsePictureList[i].daX.EasingFunction = se;
                                ellipsePictureList[i].daY.EasingFunction = se;
                                break;
                            case 23:
                                se.EasingMode = EasingMode.EaseOut;
                                ellipsePictureList[i].daX.EasingFunction = se;
                                ellipsePictureList[i].daY.EasingFunction = se;
                                break;
                            case 24:
                                se.EasingMode = EasingMode.EaseInOut;
                                ellipsePictureList[i].daX.EasingFunction = se;
                                ellipsePictureList[i].daY.EasingFunction = se;
                                break;                                                      
                        }
                    }
                }

                itemIndex = 0;
                //根据选项type
                DirectoryInfo dir = null;
                
                // Default pattern; only type 1 narrows it to a single file name.
                string key = "*.jpg";

                // Same folder choice as GetEllipsePictureFiles; the two must pick the same folder
                // and pattern, because ReplaceEllipsePicture continues the itemIndex cursor set
                // here against that method's list.
                if (ssData.EllipsePictureType == 0)
                {
                    dir = new DirectoryInfo(App.OutputFolder + "\\Ink");
                }
                else if (ssData.EllipsePictureType == 1)
                {
                    dir = new DirectoryInfo(App.OutputFolder + "\\EllipsePictureMaterial");
                    // An exact file name matches at most one file, so type 1 fills at most one
                    // slot at the start.
                    key = "Picture.jpg";
                }
                else
                {
                    dir = new DirectoryInfo(App.OutputFolder + "\\Picture");
                }


                // The folder must exist, since DirectoryInfo.GetFiles throws
                // DirectoryNotFoundException otherwise. Sorting by LastWriteTime puts the oldest
                // file first.
                FileInfo[] fileInfoArray = dir.GetFiles(key, SearchOption.TopDirectoryOnly).OrderBy(fi => fi.LastWriteTime).ToArray();

                // Fills the slots in list order from the oldest file. With fewer files than slots,
                // the trailing slots keep an empty ImageFile, and getCurrentPictureCount counts
                // them as unfilled.
                foreach (FileInfo fileI in fileInfoArray)
                {
                    if (itemIndex >= ellipsePictureList.Count)
                    {
                        //即所有图片都已经填充满了。
                        break;
                    }
                    object element = cvBack.FindName(ellipsePictureList[itemIndex].ImageControlName);

                    if (element is Image)
                    {
                        (element as Image).Source = App.LoadImage(fileI.FullName);
                        ellipsePictureList[itemIndex].ImageFile = fileI.FullName;
                    }
                    // When the loop ends, itemIndex is the number of files handed out, at most the
                    // slot count; ReplaceEllipsePicture continues from there.
                    itemIndex++;
                }
                dir = null;

                // The timer survives across scenes; the Tick handler is attached only when the
                // timer is created, so a later scene never subscribes it twice.
                if (ellipseMoveClock == null)
                {
                    ellipseMoveClock = new DispatcherTimer(DispatcherPriority.Input, this.Dispatcher);
                    // The scene gives seconds, so 1.5 becomes 1500 ms. The first move comes one
                    // interval after Start, and afterwards each tick stops the timer and
                    // ellipseMove_Completed starts it again.
                    ellipseMoveClock.Interval = TimeSpan.FromMilliseconds(ssData.CircularInterval * 1000d);
                    ellipseMoveClock.Tick += new EventHandler(ellipseMoveClock_Tick);
                    ellipseMoveClock.Start();
                }
                else
                {
                    ellipseMoveClock.Interval = TimeSpan.FromMilliseconds(ssData.CircularInterval * 1000d);
                    ellipseMoveClock.Start();
                }

                // Builds the enlarged-picture control at zero size on the ring centre: a
                // ucRotateImage for modes 4 and 5 and a plain Image otherwise. Mode 1 gets an
                // Image here, but its tick rebuilds the control for each random pick.
                if (ssData.EllipsePictureEnlargeMode > 0)
                {
                    if (ssData.EllipsePictureEnlargeMode > 3)
                    {
                        ucRotateImage img = new ucRotateImage();
                        img.Name = "EnlargedEllipsePicture";
                        img.Width = 0;
                        img.Height = 0;
                        cvBack.Children.Add(img);
                        cvBack.RegisterName(img.Name, img);
                        Canvas.SetLeft(img, ellipse_x);
                        Canvas.SetTop(img, ellipse_y);
                        // 2000 keeps the enlarged picture above every ring slot, whose z-indexes
                        // are 1000 minus the slot index.
                        Panel.SetZIndex(img, 2000);
                    }
                    else
                    {
                        Image img = new Image();
                        img.Name = "EnlargedEllipsePicture";
                        img.Width = 0;
                        img.Height = 0;
                        img.Stretch = Stretch.Uniform;
                        cvBack.Children.Add(img);
                        cvBack.RegisterName(img.Name, img);
                        Canvas.SetLeft(img, ellipse_x);
                        Canvas.SetTop(img, ellipse_y);
                        Panel.SetZIndex(img, 2000);
                    }

                    // The keep timer is only set up here; enlarge_Completed starts it once a grow
                    // animation ends.
                    if (this.enlargedEllipsePictureKeepTimer == null)
                    {
                        this.enlargedEllipsePictureKeepTimer = new DispatcherTimer(DispatcherPriority.Input, this.Dispatcher);
                        enlargedEllipsePictureKeepTimer.Interval = TimeSpan.FromMilliseconds(ssData.EnlargedEllipsePictureKeepDuration * 1000d);
                        enlargedEllipsePictureKeepTimer.Tick += new EventHandler(enlargedEllipsePictureKeepTimer_Tick);
                    }
                    else
                    {
                        enlargedEllipsePictureKeepTimer.Interval = TimeSpan.FromMilliseconds(ssData.EnlargedEllipsePictureKeepDuration * 1000d);
                    }

                    // Starting this timer begins the enlargement loop; the first enlargement comes
                    // one interval later.
                    if (this.ellipsePictureEnlargeTimer == null)
                    {
                        this.ellipsePictureEnlargeTimer = new DispatcherTimer(DispatcherPriority.Input, this.Dispatcher);
                        this.ellipsePictureEnlargeTimer.Interval = TimeSpan.FromMilliseconds(ssData.EllipsePictureEnlargeInterval * 1000d);
                        this.ellipsePictureEnlargeTimer.Tick += new EventHandler(ellipsePictureEnlargeTimer_Tick);
                        this.ellipsePictureEnlargeTimer.Start();
                    }
                    else
                    {
                        this.ellipsePictureEnlargeTimer.Interval = TimeSpan.FromMilliseconds(ssData.EllipsePictureEnlargeInterval * 1000d);
                        this.ellipsePictureEnlargeTimer.Start();
                    }


                }


            }
        }

        #endregion

        #region 更新图像文件 DoAddImageFile DoDeleteImageFile



        /// <summary>
        /// Does nothing unless pictures are on and the file's type matches the scene. The ring is
        /// not touched here; it finds new files on its own when ReplaceEllipsePicture rereads the
        /// folder.
        /// </summary>
        public void DoAddImageFile(String strFile, PictureType pt)
        {
            if (isPictureOnOff)
            {
                if (pt == (PictureType)pictureType)
                {
                    if (showMode == 0)
                    {
                        // Appends to the playlist, so the new file is reached by later MoveNext
                        // calls instead of showing at once.
                        slideShow.ImageFiles.Add(strFile);
                    }
                    else if (showMode == 1)
                    {
                        // Latest-file mode shows the added file straight away, replacing the
                        // current picture.
                        currentPicture.Source = App.LoadImage(strFile);
                    }
                }
            }
        }

        /// <summary>
        /// Takes a removed file out of the slideshow and empties any ring slot that shows it. The
        /// ring check runs even when pictures are off.
        /// </summary>
        public void DoDeleteImageFile(String strFile, PictureType pt)
        {
            if (isPictureOnOff)
            {
                if (showMode == 0)
                {
                    if (pt == (PictureType)pictureType)
                    {
                        slideShow.ImageFiles.Remove(strFile);
                        // An empty playlist makes pictureTimer_Tick return early, so the last
                        // pictures are blanked here.
                        if (slideShow.ImageFiles.Count == 0)
                        {
                            oldPicture.Source = null;
                            currentPicture.Source = null;
                        }
                    }
                }
            }

            //圆周图片文件检查
            if (isEllipsePictureEnable)
            {
                // Ring type 0 reacts to Ink files; every other ring type, including type 1, reacts
                // to Picture files.
                if (pt == (ellipsePictureType == 0 ? PictureType.Ink : PictureType.Picture))
                {
                    for (int i = 0; i < ellipsePictureList.Count; i++)
                    {
                        // Compares full paths as exact strings and does not stop at the first
                        // match, so every slot showing the file is emptied. An emptied slot counts
                        // as unfilled for the next move tick.
                        if (ellipsePictureList[i].ImageFile == strFile)
                        {
                            object element = cvBack.FindName(ellipsePictureList[i].ImageControlName);
                            if (element is Image)
                            {
                                (element as Image).Source = null;
                                ellipsePictureList[i].ImageFile = "";
                            }
                        }
                    }


                }
            }
        }

        #endregion


        #region 电子墨水

        /// <summary>
        /// 放大图片停留时间结束，隐藏放大图片，等待下一次放大
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void enlargedEllipsePictureKeepTimer_Tick(object sender, EventArgs e)
        {
            // Cleared first, before the enable check, so a DoGetShowScene waiting on keepImageShow
            // is released even after the ring was turned off.
            keepImageShow = false;
            // Stopping makes this a single wait per enlargement; enlarge_Completed starts it again
            // after the next grow animation.
            enlargedEllipsePictureKeepTimer.Stop();

            // A scene without the ring stops the loop here, because the enlarge timer is not
            // restarted.
            if (!isEllipsePictureEnable)
            {
                return;
            }

            // The control can be either type under the same name, so both checks follow.
            object element = cvBack.FindName("EnlargedEllipsePicture");
            if (element is Image)
            {
                (element as Image).Width = 0;
                (element as Image).Height = 0;
                (element as Image).Visibility = Visibility.Hidden;
            }

            if (element is ucRotateImage)
            {
                (element as ucRotateImage).Width = 0;
                (element as ucRotateImage).Height = 0;
                (element as ucRotateImage).Visibility = Visibility.Hidden;
            }

            // Closes the loop: after the pause, the next enlargement begins.
            ellipsePictureEnlargeTimer.Start();
        }

        void ellipsePictureEnlargeTimer_Tick(object sender, EventArgs e)
        {
            // Stopped at once so that only one enlargement is ever in progress; the keep timer
            // restarts it later.
            ellipsePictureEnlargeTimer.Stop();


            if (!isEllipsePictureEnable)
            {
                return;
            }

            int enlargeMode = ellipsePictureEnlargeMode;

            // Percentage to fraction: 80 becomes 0.8.
            double scale = ellipsePictureEnlargeScale / 100;

            // Seconds to milliseconds: 1.5 becomes 1500 ms.
            Duration duration = TimeSpan.FromMilliseconds(ellipsePictureEnlargeDuration * 1000);

            Storyboard sb = new Storyboard();

            // When the grow animation ends, enlarge_Completed starts the keep timer, so the stay
            // time counts from the moment the picture is fully grown.
            sb.Completed += new EventHandler(enlarge_Completed);

            if (enlargeMode == 1)
            {
                //随机选择放大效果，重新创建放大图片控件
                enlargeMode = random.Next(2, 6);
                // Removing and unregistering first lets the new control register the same name
                // without RegisterName throwing.
                DestoryEnlargedEllipsePictureControl();
                if (enlargeMode > 3)
                {
                    ucRotateImage rotateImage = new ucRotateImage();
                    rotateImage.Name = "EnlargedEllipsePicture";
                    rotateImage.Width = 0;
                    rotateImage.Height = 0;
                    cvBack.Children.Add(rotateImage);
                    cvBack.RegisterName(rotateImage.Name, rotateImage);
                    Canvas.SetLeft(rotateImage, ellipse_Center.X);
                    Canvas.SetTop(rotateImage, ellipse_Center.Y);
                    Panel.SetZIndex(rotateImage, 2000);
                }
                else
                {
                    Image img = new Image();
                    img.Name = "EnlargedEllipsePicture";
                    img.Width = 0;
                    img.Height = 0;
                    img.Stretch = Stretch.Uniform;
                    cvBack.Children.Add(img);
                    cvBack.RegisterName(img.Name, img);
                    Canvas.SetLeft(img, ellipse_Center.X);
                    Canvas.SetTop(img, ellipse_Center.Y);
                    Panel.SetZIndex(img, 2000);
                }

            }

            //设置放大图片
            SetEnlargedEllipsePictureSource();

            object element = cvBack.FindName("EnlargedEllipsePicture");

            // Grows the plain Image from zero size at the ring centre to a box scale times the
            // canvas, centred: on a 1920 x 1080 canvas with scale 0.8 it ends at left 192, top
            // 108, size 1536 x 864. It uses cvBack.Width and Height, so the canvas needs explicit
            // sizes.
            if (enlargeMode == 2)
            {
                if (element is Image)
                {
                    //缩放
                    DoubleAnimation daX = new DoubleAnimation(ellipse_Center.X, cvBack.Width * (1 - scale) / 2, duration);
                    DoubleAnimation daY = new DoubleAnimation(ellipse_Center.Y, cvBack.Height * (1 - scale) / 2, duration);
                    DoubleAnimation daWidth = new DoubleAnimation(0, cvBack.Width * scale, duration);
                    DoubleAnimation daHeight = new DoubleAnimation(0, cvBack.Height * scale, duration);

                    // A DecelerationRatio of 1 spends the whole duration slowing down, so the
                    // picture moves fast at first and settles into place.
                    daX.DecelerationRatio = 1;
                    daY.DecelerationRatio = 1;
                    daWidth.DecelerationRatio = 1;
                    daHeight.DecelerationRatio = 1;

                    sb.Children.Add(daX);
                    sb.Children.Add(daY);
                    sb.Children.Add(daWidth);
                    sb.Children.Add(daHeight);

                    Storyboard.SetTarget(daX, element as Image);
                    Storyboard.SetTarget(daY, element as Image);
                    Storyboard.SetTarget(daWidth, element as Image);
                    Storyboard.SetTarget(daHeight, element as Image);

                    Storyboard.SetTargetProperty(daWidth, new PropertyPath(Image.WidthProperty));
                    Storyboard.SetTargetProperty(daHeight, new PropertyPath(Image.HeightProperty));

                    Storyboard.SetTargetProperty(daX, new PropertyPath(Canvas.LeftProperty));
                    Storyboard.SetTargetProperty(daY, new PropertyPath(Canvas.TopProperty));

                    (element as Image).Visibility = Visibility.Visible;
                    // Begin is called with the picture as the containing object and as
                    // controllable; the animations keep their final values when they end.
                    sb.Begin(element as Image, true);

                    // Set even before the animation finishes, so DoGetShowScene already waits
                    // while the picture is still growing.
                    keepImageShow = true;
                }
            }
            // Same growth as mode 2 plus a full turn; only the angle animation decelerates, while
            // position and size change at a steady rate.
            if (enlargeMode == 3)
            {
                if (element is Image)
                {
                    //缩放并旋转
                    (element as Image).RenderTransformOrigin = new Point(0.5, 0.5);

                    DoubleAnimation daX = new DoubleAnimation(ellipse_Center.X, cvBack.Width * (1 - scale) / 2, duration);
                    DoubleAnimation daY = new DoubleAnimation(ellipse_Center.Y, cvBack.Height * (1 - scale) / 2, duration);
                    DoubleAnimation daWidth = new DoubleAnimation(0, cvBack.Width * scale, duration);
                    DoubleAnimation daHeight = new DoubleAnimation(0, cvBack.Height * scale, duration);
                    // Rotating from 0 to 360 degrees ends on the starting orientation, so the
                    // picture comes to rest upright.
                    DoubleAnimation daAngle = new DoubleAnimation(0, 360.0, duration);
                    daAngle.DecelerationRatio = 1;

                    sb.Children.Add(daX);
                    sb.Children.Add(daY);
                    sb.Children.Add(daWidth);
                    sb.Children.Add(daHeight);
                    sb.Children.Add(daAngle);

                    (element as Image).RenderTransform = new RotateTransform();


                    Storyboard.SetTarget(daX, element as Image);
                    Storyboard.SetTarget(daY, element as Image);
                    Storyboard.SetTarget(daWidth, element as Image);
                    Storyboard.SetTarget(daHeight, element as Image);
                    Storyboard.SetTarget(daAngle, element as Image);

                    Storyboard.SetTargetProperty(daWidth, new PropertyPath(Image.WidthProperty));
                    Storyboard.SetTargetProperty(daHeight, new PropertyPath(Image.HeightProperty));

                    Storyboard.SetTargetProperty(daX, new PropertyPath(Canvas.LeftProperty));
                    Storyboard.SetTargetProperty(daY, new PropertyPath(Canvas.TopProperty));

                    // DependencyProperty.ToString returns the property name, so the path reads
                    // RenderTransform.(RotateTransform.Angle). It resolves because a fresh
                    // RotateTransform was assigned above and RenderTransformOrigin rotates around
                    // the image's centre.
                    Storyboard.SetTargetProperty(daAngle, new PropertyPath(Image.RenderTransformProperty + ".(RotateTransform.Angle)"));

                    (element as Image).Visibility = Visibility.Visible;
                    sb.Begin(element as Image, true);
                    keepImageShow = true;
                }

            }
            // Same position and size growth on a ucRotateImage; the control also runs its own
            // animation, given the mode number and the duration in milliseconds.
            if (enlargeMode == 4)
            {


                if (element is ucRotateImage)
                {
                    (element as ucRotateImage).RenderTransformOrigin = new Point(0.5, 0.5);

                    DoubleAnimation daX = new DoubleAnimation(ellipse_Center.X, cvBack.Width * (1 - scale) / 2, duration);
                    DoubleAnimation daY = new DoubleAnimation(ellipse_Center.Y, cvBack.Height * (1 - scale) / 2, duration);
                    DoubleAnimation daWidth = new DoubleAnimation(0, cvBack.Width * scale, duration);
                    DoubleAnimation daHeight = new DoubleAnimation(0, cvBack.Height * scale, duration);

                    sb.Children.Add(daX);
                    sb.Children.Add(daY);
                    sb.Children.Add(daWidth);
                    sb.Children.Add(daHeight);

                    Storyboard.SetTarget(daX, element as ucRotateImage);
                    Storyboard.SetTarget(daY, element as ucRotateImage);
                    Storyboard.SetTarget(daWidth, element as ucRotateImage);
                    Storyboard.SetTarget(daHeight, element as ucRotateImage);

                    Storyboard.SetTargetProperty(daX, new PropertyPath(Canvas.LeftProperty));
                    Storyboard.SetTargetProperty(daY, new PropertyPath(Canvas.TopProperty));

                    Storyboard.SetTargetProperty(daWidth, new PropertyPath(ucRotateImage.WidthProperty));
                    Storyboard.SetTargetProperty(daHeight, new PropertyPath(ucRotateImage.HeightProperty));

                    (element as ucRotateImage).Visibility = Visibility.Visible;
                    (element as ucRotateImage).AnimationDuration = (int)(ellipsePictureEnlargeDuration * 1000);
                    (element as ucRotateImage).BeginAnimation(enlargeMode);

                    // The control's own animation is started before the size Storyboard, and both
                    // share the same duration.
                    sb.Begin(element as ucRotateImage, true);
                    keepImageShow = true;

                }
            }
            // Differs from mode 4 only in the mode number passed to BeginAnimation.
            if (enlargeMode == 5)
            {


                if (element is ucRotateImage)
                {
                    (element as ucRotateImage).RenderTransformOrigin = new Point(0.5, 0.5);

                    DoubleAnimation daX = new DoubleAnimation(ellipse_Center.X, cvBack.Width * (1 - scale) / 2, duration);
                    DoubleAnimation daY = new DoubleAnimation(ellipse_Center.Y, cvBack.Height * (1 - scale) / 2, duration);
                    DoubleAnimation daWidth = new DoubleAnimation(0, cvBack.Width * scale, duration);
                    DoubleAnimation daHeight = new DoubleAnimation(0, cvBack.Height * scale, duration);

                    sb.Children.Add(daX);
                    sb.Children.Add(daY);
                    sb.Children.Add(daWidth);
                    sb.Children.Add(daHeight);

                    Storyboard.SetTarget(daX, element as ucRotateImage);
                    Storyboard.SetTarget(daY, element as ucRotateImage);
                    Storyboard.SetTarget(daWidth, element as ucRotateImage);
                    Storyboard.SetTarget(daHeight, element as ucRotateImage);

                    Storyboard.SetTargetProperty(daX, new PropertyPath(Canvas.LeftProperty));
                    Storyboard.SetTargetProperty(daY, new PropertyPath(Canvas.TopProperty));

                    Storyboard.SetTargetProperty(daWidth, new PropertyPath(ucRotateImage.WidthProperty));
                    Storyboard.SetTargetProperty(daHeight, new PropertyPath(ucRotateImage.HeightProperty));

                    (element as ucRotateImage).Visibility = Visibility.Visible;
                    (element as ucRotateImage).AnimationDuration = (int)(ellipsePictureEnlargeDuration * 1000);
                    (element as ucRotateImage).BeginAnimation(enlargeMode);

                    sb.Begin(element as ucRotateImage, true);
                    keepImageShow = true;

                }
            }

        }

        /// <summary>
        /// Each tick first fills or replaces one ring picture, then starts one move of every slot.
        /// </summary>
        void ellipseMoveClock_Tick(object sender, EventArgs e)
        {
            // Stopped so that moves never overlap; ellipseMove_Completed restarts the timer, so
            // the interval counts from the end of each move.
            ellipseMoveClock.Stop();


            if (!isEllipsePictureEnable)
            {
                return;
            }

            //当前已填充的图片数
            int loadedCount = getCurrentPictureCount();

            // While some slots are empty, one picture is added per tick. After the initial fill,
            // the filled slots are indexes 0 to loadedCount - 1, so loadedCount is the first empty
            // one.
            if (loadedCount < ellipsePictureList.Count)
            {
                ReplaceEllipsePicture(loadedCount);
            }
            else
            {
                //找出已转满一圈的图片，替换为新图片
                for (int i = 0; i < ellipsePictureList.Count; i++)
                {
                    // Every slot's Step is different, so at most one reaches the count per move.
                    // With four slots, steps go 0,1,2,3 then 1,2,3,4, and slot 3 is swapped and
                    // reset to 0. A slot reaches the count as it arrives at ring slot 0, the point
                    // at angle zero.
                    if (ellipsePictureList[i].Step >= ellipsePictureList.Count)
                    {
                        ellipsePictureList[i].Step = 0;
                        ReplaceEllipsePicture(i);
                        break;
                    }
                }
            }

            // Swapping happens before the move, so the new picture travels away from slot 0 in
            // this move.
            ellipsePictureMove();
        }

        /// <summary>
        /// 电子墨水的Animation播放
        /// </summary>
        private void ellipsePictureMove()
        {
            Storyboard sb = new Storyboard();
            sb.Completed += new EventHandler(ellipseMove_Completed);
            int cnt = ellipsePictureList.Count;
            //旋转策略
            Duration duration = new Duration(TimeSpan.FromMilliseconds((101 - circularSpeed) * 100));

            for (Int16 i = 0; i < cnt; i++)
            {
                //每张图片移动到下一张图片的位置
                ellipsePictureList[i].daX.From = ellipsePictureList[i].Position.X;
                // The modulo wraps the last slot's target to the first slot's position, which
                // closes the ring.
                ellipsePictureList[i].daX.To = ellipsePictureList[(i + 1) % cnt].Position.X;
                ellipsePictureList[i].daX.Duration = duration;
                ellipsePictureList[i].daY.From = ellipsePictureList[i].Position.Y;
                ellipsePictureList[i].daY.To = ellipsePictureList[(i + 1) % cnt].Position.Y;
                ellipsePictureList[i].daY.Duration = duration;
                // The same daX and daY objects are reused on every move, so the easing set in
                // DoGetShowScene stays; only From, To and Duration are refreshed here.
                sb.Children.Add(ellipsePictureList[i].daX);
                sb.Children.Add(ellipsePictureList[i].daY);

                object element = cvBack.FindName(ellipsePictureList[i].ImageControlName);
                if (element is Image)
                {
                    Storyboard.SetTarget(ellipsePictureList[i].daX, element as Image);
                    Storyboard.SetTarget(ellipsePictureList[i].daY, element as Image);

                    Storyboard.SetTargetProperty(ellipsePictureList[i].daX, new PropertyPath(Canvas.LeftProperty));
                    Storyboard.SetTargetProperty(ellipsePictureList[i].daY, new PropertyPath(Canvas.TopProperty));
                }
            }
            // Targets are set directly with SetTarget, so Begin needs no containing element or
            // name scope; Completed fires after every child has finished.
            sb.Begin();
        }

        /// <summary>
        /// 取得圆周图片文件列表
        /// </summary>
        private FileInfo[] GetEllipsePictureFiles()
        {
            // Rereads the folder on every call, so files added or removed while the scene runs
            // show up in the next replacement or enlargement.
            DirectoryInfo dir = null;
            string key = "*.jpg";

            if (ellipsePictureType == 0)
            {
                dir = new DirectoryInfo(App.OutputFolder + "\\Ink");
            }
            else if (ellipsePictureType == 1)
            {
                dir = new DirectoryInfo(App.OutputFolder + "\\EllipsePictureMaterial");
                key = "Picture.jpg";
            }
            else
            {
                dir = new DirectoryInfo(App.OutputFolder + "\\Picture");
            }

            // Oldest first by LastWriteTime, the same order the initial fill used, so itemIndex
            // stays meaningful across calls.
            return dir.GetFiles(key, SearchOption.TopDirectoryOnly).OrderBy(fi => fi.LastWriteTime).ToArray();
        }

        /// <summary>
        /// 用尚未显示的图片替换指定位置的圆周图片
        /// </summary>
        private void ReplaceEllipsePicture(int index)
        {
            // With no files left, the slot keeps whatever picture it has.
            FileInfo[] fileInfoArray = GetEllipsePictureFiles();
            if (fileInfoArray.Length == 0)
            {
                return;
            }

            // The cursor wraps to the start only once it has passed the last file and every slot
            // is filled; while slots are still empty, running past the end leaves them empty.
            if (itemIndex >= fileInfoArray.Length && getCurrentPictureCount() == ellipsePictureList.Count)
            {
                itemIndex = 0;
            }

            object element = cvBack.FindName(ellipsePictureList[index].ImageControlName);
            if (element is Image)
            {
                // Loading a file does not advance the cursor; the next call skips it because it is
                // then on show. Example with the cursor at 8 of 10 files: one call loads file 8;
                // the next skips 8 and loads 9; the next skips 9, reaches 10 and loads nothing;
                // the one after wraps to 0.
                while (itemIndex < fileInfoArray.Length)
                {
                    if (!IsEllipsePictureFileShown(fileInfoArray[itemIndex].FullName))
                    {
                        (element as Image).Source = App.LoadImage(fileInfoArray[itemIndex].FullName);
                        ellipsePictureList[index].ImageFile = fileInfoArray[itemIndex].FullName;
                        break;
                    }
                    // Files already shown in any slot are skipped, so the ring never shows the
                    // same file twice.
                    itemIndex++;
                }
            }
        }

        /// <summary>
        /// 已填充图片的圆周位置数
        /// </summary>
        private int getCurrentPictureCount()
        {
            // A slot counts as filled when its ImageFile is non-empty; DoDeleteImageFile and the
            // initial fill mark unfilled slots with an empty string.
            int count = 0;
            for (int i = 0; i < ellipsePictureList.Count; i++)
            {
                if (ellipsePictureList[i].ImageFile.Length > 0)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Linear scan with exact string comparison against the full paths stored in the slots.
        /// </summary>
        private bool IsEllipsePictureFileShown(string fileName)
        {
            bool shown = false;
            int cnt = ellipsePictureList.Count;
            for (int i = 0; i < cnt; i++)
            {
                if (ellipsePictureList[i].ImageFile == fileName)
                {
                    shown = true;
                    break;
                }
            }
            return shown;
        }

        /// <summary>
        /// 设置下一张放大图片
        /// </summary>
        private void SetEnlargedEllipsePictureSource()
        {
            // Steps through the same file list as the ring, independently of it: with three files,
            // successive enlargements show files 0, 1, 2, 0 and so on.
            FileInfo[] fileInfoArray = GetEllipsePictureFiles();
            if (fileInfoArray.Length == 0)
            {
                return;
            }

            // The check happens before use, so it also covers a folder that shrank since the last
            // call.
            if (enlargedPictureIndex >= fileInfoArray.Length)
            {
                enlargedPictureIndex = 0;
            }

            object element = cvBack.FindName("EnlargedEllipsePicture");
            if (element is Image)
            {
                (element as Image).Source = App.LoadImage(fileInfoArray[enlargedPictureIndex].FullName);
            }

            if (element is ucRotateImage)
            {
                (element as ucRotateImage).Source = App.LoadImage(fileInfoArray[enlargedPictureIndex].FullName);
            }

            // The cursor advances only after a file is assigned, and only when the folder had
            // files.
            enlargedPictureIndex++;
        }

        /// <summary>
        /// 销毁圆周图片控件
        /// </summary>
        private void DestoryEllipsePictureImageControl()
        {
            // Looks up each slot by its stored name; a slot whose control is missing is skipped,
            // so calling this twice is harmless.
            for (Int16 i = 0; i < ellipsePictureList.Count; i++)
            {
                object element = cvBack.FindName(ellipsePictureList[i].ImageControlName);
                if (element is Image)
                {
                    cvBack.Children.Remove(element as Image);
                    cvBack.UnregisterName(ellipsePictureList[i].ImageControlName);
                }
            }
        }

        /// <summary>
        /// The enlarged control can be either type under one name; whichever is found is removed
        /// and unregistered so the name can be registered again.
        /// </summary>
        private void DestoryEnlargedEllipsePictureControl()
        {
            object element = cvBack.FindName("EnlargedEllipsePicture");
            if (element is Image)
            {
                cvBack.Children.Remove(element as Image);
                cvBack.UnregisterName("EnlargedEllipsePicture");
            }

            if (element is ucRotateImage)
            {
                cvBack.Children.Remove(element as ucRotateImage);
                cvBack.UnregisterName("EnlargedEllipsePicture");
            }
        }



        #endregion

        #region 清空屏保数据 DoClearScene

        /// <summary>
        /// Stops every timer and removes the ring and enlarged controls, then resets the video,
        /// clock label, background, frame and picture images. ellipsePictureList itself is cleared
        /// later by DoGetShowScene's ring branch.
        /// </summary>
        private void DoClearScene()
        {
            // Null checks are needed because the ring timers are created only by a scene that uses
            // them, and clock and pictureTimer only in Window_Loaded.
            if (this.pictureTimer != null) { this.pictureTimer.Stop(); }
            if (this.clock != null) { this.clock.Stop(); }
            if (this.ellipseMoveClock != null) { this.ellipseMoveClock.Stop(); }
            if (this.ellipsePictureEnlargeTimer != null) { this.ellipsePictureEnlargeTimer.Stop(); }
            if (this.enlargedEllipsePictureKeepTimer != null) { this.enlargedEllipsePictureKeepTimer.Stop(); }
            DestoryEllipsePictureImageControl();

            DestoryEnlargedEllipsePictureControl();

            // Close releases the media before Source is cleared, so a later scene can open a new
            // file.
            videoPlayer.Close();
            videoPlayer.Source = null;
            
            // Resets the label to plain defaults and hides it; a scene with the time enabled
            // restyles it and shows it again.
            Canvas.SetLeft(this.lblTime, 0);
            Canvas.SetTop(this.lblTime, 0);
            lblTime.Foreground = new SolidColorBrush(Colors.Black);
            lblTime.FontFamily = new FontFamily("宋体");
            lblTime.FontSize = 12;
            this.lblTime.RenderTransform = new RotateTransform(0);
            this.lblTime.Visibility = Visibility.Hidden;

            imgBack.Source = null;
            imgPhotoFrame.Source = null;

            oldPicture.Source = null;
            currentPicture.Source = null;
            // Masks are cleared here so a scene without picture masking does not inherit the
            // previous one.
            oldPicture.OpacityMask = currentPicture.OpacityMask = null;
        }
        #endregion

        #region 图片随机展示
        //接口DoGetShowScene()取得屏保数据后，该方法被调用。
        private void SetPicturePlayList()
        {
            // Rebuilds the slideshow list from the folder chosen by pictureType, oldest file
            // first, and rewinds the slideshow.
            List<string> ImageFiles = new List<string>();

            DirectoryInfo dir = null;

            // The timer is stopped and the images blanked; the caller, DoGetShowScene, restarts
            // the timer afterwards.
            if (pictureTimer.IsEnabled)
            {
                pictureTimer.Stop();
            }
            oldPicture.Source = null;
            currentPicture.Source = null;

            if (pictureType == 0)
            {
                dir = new DirectoryInfo(App.OutputFolder + "\\Ink");
            }
            else
            {
                dir = new DirectoryInfo(App.OutputFolder + "\\Picture");
            }

            // The folder must exist for GetFiles; .jpg files only, ordered by LastWriteTime
            // ascending, which matches DoAddImageFile appending new files at the end.
            foreach (FileInfo fileI in dir.GetFiles("*.jpg", SearchOption.TopDirectoryOnly).OrderBy(fi => fi.LastWriteTime).ToArray())
            {
                ImageFiles.Add(fileI.FullName);
            }
            dir = null;

            // The whole list is replaced, so files added before this call come from the folder
            // scan, not from earlier DoAddImageFile calls.
            this.slideShow.ImageFiles = ImageFiles;

            if (this.slideShow.ImageFiles != null)
            {
                this.slideShow.MoveFirst();
            }
        }

        //显示最新保存的图片
        private void GetLatestSaveFile()
        {
            // Shows only the newest .jpg in the folder chosen by pictureType and stops the
            // slideshow timer.
            DirectoryInfo dir = null;

            if (pictureTimer.IsEnabled)
            {
                pictureTimer.Stop();
            }
            oldPicture.Source = null;
            currentPicture.Source = null;

            if (pictureType == 0)
            {
                dir = new DirectoryInfo(App.OutputFolder + "\\Ink");
            }
            else
            {
                dir = new DirectoryInfo(App.OutputFolder + "\\Picture");
            }

            FileInfo[] fileInfoArray = dir.GetFiles("*.jpg", SearchOption.TopDirectoryOnly).OrderBy(fi => fi.LastWriteTime).ToArray();
            // After the ascending sort the last element is the newest file; an empty folder leaves
            // the picture blank.
            if (fileInfoArray.Length != 0)
            {
                currentPicture.Source = App.LoadImage(fileInfoArray[fileInfoArray.Length - 1].FullName);
            }
        }



        #endregion

        #region 通用图片效果
        /// <summary>
        /// Advances the slideshow by one photo and shows it, with or without a transition.
        /// DoGetShowScene also calls this by hand right after starting the timer.
        /// </summary>
        private void pictureTimer_Tick(object sender, EventArgs e)
        {
            if (slideShow.ImageFiles == null) { return; }

            if (slideShow.ImageFiles.Count == 0)
            { return; }

            // A stopped timer means the slideshow is not running, so both images are blanked
            // instead of advancing.
            if (!this.pictureTimer.IsEnabled)
            {
                oldPicture.Source = null;
                currentPicture.Source = null;
                return;
            }

            this.slideShow.MoveNext();

            // Without a transition, oldPicture is hidden and the new photo simply replaces the old
            // one; with one, oldPicture must stay visible because the effect reads it through a
            // VisualBrush.
            if (transitionEffectMode == 0)
            {
                oldPicture.Visibility = Visibility.Hidden;
                SetEffect(false);
            }
            else
            {
                oldPicture.Visibility = Visibility.Visible;
                SetEffect(true);
            }

            // The same check repeated after the switch, blanking both images if the timer is not
            // running by now.
            if (!this.pictureTimer.IsEnabled)
            {
                oldPicture.Source = null;
                currentPicture.Source = null;
                return;
            }
        }

        /// <summary>
        /// Loads the current and previous photos and, for a transition, attaches an effect whose
        /// Progress animates from 0 to 1.
        /// </summary>
        private void SetEffect(bool useTransition)
        {
            if (slideShow != null)
            {
                if (useTransition)
                {
                    currentPicture.Source = slideShow.CurrentPhoto;
                    oldPicture.Source = slideShow.PreviousPhoto;
                    oldPicture.Effect = null;
                    
                    //随机效果
                    TransitionEffect[] transitionEffectArray = TransitionEffectEntry[random.Next(TransitionEffectEntry.Length)];
                    // A random group is picked first and then a random member, so a group with one
                    // effect is as likely as a group with eight. This draw happens even in modes
                    // above 1, which then overwrite it.
                    TransitionEffect transitionEffect = transitionEffectArray[random.Next(transitionEffectArray.Length)];
                    if (transitionEffectMode > 1)
                    {
                        // The per-mode table has 26 groups, so modes 2 to 27 each select one group
                        // and mode 28 wraps to (28 - 2) % 26 = 0, the shrink effect.
                        transitionEffectArray = transitionEffectByMode[(transitionEffectMode - 2) % transitionEffectByMode.Length];
                        int effectIndex = random.Next(0, transitionEffectArray.Length);
                        transitionEffect = transitionEffectArray[effectIndex];
                    }

                    // Only the fully random mode gives randomized effects a new seed; an effect
                    // chosen by mode keeps the seed it already has.
                    if (transitionEffectMode == 1)
                    {
                        var randomizedTransitionEffect = transitionEffect as RandomizedTransitionEffect;
                        if (randomizedTransitionEffect != null)
                        {
                            randomizedTransitionEffect.RandomSeed = random.NextDouble();
                        }
                    }

                    //完成效果
                    double animationTime = 2.0; // in seconds
                    // Progress runs from 0 to 1 over a fixed 2 seconds, whatever the picture
                    // interval. Half acceleration and half deceleration give a symmetric ease in
                    // and out, and HoldEnd keeps Progress at 1 afterwards.
                    DoubleAnimation progressAnimation
                        = new DoubleAnimation(0.0, 1.0,
                            new Duration(TimeSpan.FromSeconds(animationTime)),
                            FillBehavior.HoldEnd);
                    progressAnimation.AccelerationRatio = 0.5;
                    progressAnimation.DecelerationRatio = 0.5;
                    // animation_Completed removes the effect once Progress reaches 1.
                    progressAnimation.Completed += animation_Completed;

                    // 完成提示
                    transitionEffect.BeginAnimation(TransitionEffect.ProgressProperty, progressAnimation);
                    
                    //两张图片叠加效果
                    transitionEffect.OldImage = new VisualBrush(oldPicture)
                    {
                        Viewbox = new Rect(0, 0, oldPicture.ActualWidth, oldPicture.ActualHeight),
                        ViewboxUnits = BrushMappingMode.Absolute
                    };

                    // The effect comes from a static table, so the same instance can be reused on
                    // later ticks; the BeginAnimation call above restarts its Progress from 0 each
                    // time. The VisualBrush viewbox uses the old picture's actual size in absolute
                    // units.
                    currentPicture.Effect = transitionEffect;

                }
                else
                {
                    // No-transition path: both images are updated at once and oldPicture stays
                    // hidden.
                    currentPicture.Source = slideShow.CurrentPhoto;
                    oldPicture.Source = slideShow.PreviousPhoto;
                }

            }
        }

        /// <summary>
        /// Runs when a transition's Progress animation ends and leaves the new photo shown without
        /// an effect.
        /// </summary>
        private void animation_Completed(object sender, EventArgs e)
        {
            //动画结束后移除特效
            currentPicture.Effect = null;

            // While the slideshow runs, oldPicture already receives the photo after the current
            // one.
            if (slideShow != null && pictureTimer.IsEnabled)
            {
                oldPicture.Source = slideShow.NextPhoto;
            }

            // If the slideshow has stopped by now, both images are blanked.
            if (pictureTimer == null || !pictureTimer.IsEnabled)
            {
                oldPicture.Source = null;
                currentPicture.Source = null;
            }

        }







        #endregion

        #region 事件处理

        /// <summary>
        /// Creates the clock and picture timers at Input priority on this window's dispatcher.
        /// DoGetShowScene dereferences both, so no scene can be applied before this handler has
        /// run.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            clock = new DispatcherTimer(DispatcherPriority.Input, this.Dispatcher);

            // 300 ms keeps a seconds display at most about a third of a second behind the real
            // time.
            clock.Interval = new TimeSpan(0, 0, 0, 0, 300);
            clock.Tick += new EventHandler(clock_Tick);
            pictureTimer = new DispatcherTimer(DispatcherPriority.Input, this.Dispatcher);
           
            pictureTimer.Tick += new EventHandler(pictureTimer_Tick);
        }

        /// <summary>
        /// The null check covers a call before Window_Loaded has created the clock.
        /// </summary>
        void clock_Tick(object sender, EventArgs e)
        {
            if (clock == null) { return; }
            lblTime.Text = DateTime.Now.ToString(timeFormat);
        }

        /// <summary>
        /// 放大动画完成后开始计时停留时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void enlarge_Completed(object sender, EventArgs e)
        {
            // Starting the keep timer here makes the stay time count from the end of the grow
            // animation rather than from its start.
            enlargedEllipsePictureKeepTimer.Start();
        }

        //电子墨水滚动Animation完成，更新位置
        private void ellipseMove_Completed(object sender, EventArgs e)
        {
            // Shifts stored positions to where the move animation left each control: entry i takes
            // entry i + 1's old position, and the last entry takes entry 0's old position, saved
            // here before it is overwritten. The same mapping as the To values in
            // ellipsePictureMove keeps the stored positions and the screen in agreement.
            Point mLast = ellipsePictureList[0].Position;

            int cnt = ellipsePictureList.Count;
            for (Int16 i = 0; i < cnt; i++)
            {
                if (i == cnt - 1)
                {
                    // The last entry wraps to the first slot's old position, mirroring the (i + 1)
                    // % cnt target of the animation.
                    ellipsePictureList[i].Position = mLast;
                }
                else
                {
                    ellipsePictureList[i].Position = ellipsePictureList[(i + 1) % cnt].Position;
                }
                // Counts the moves toward the swap test in ellipseMoveClock_Tick, which resets
                // Step to 0 once it reaches the slot count.
                ellipsePictureList[i].Step = ellipsePictureList[i].Step + 1;

            }

            // Restarting only after the move has finished keeps ticks and moves strictly
            // alternating.
            ellipseMoveClock.Start();
        }
        #endregion



        /// <summary>
        /// Closes the window from its DevExpress menu or bar item.
        /// </summary>
        private void bExit_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Sets the playback position back to zero whenever the video reaches its end.
        /// </summary>
        private void videoPlayer_MediaEnded(object sender, RoutedEventArgs e)
        {
            this.videoPlayer.Position = new TimeSpan(0, 0, 0);
        }

        /// <summary>
        /// Invoke waits until the empty callback runs at Background priority. Everything queued at
        /// a higher priority is processed first, including the Input-priority timer ticks, which is
        /// how the wait loop in DoGetShowScene sees keepImageShow change.
        /// </summary>
        public static void DoEvents()
        {
            Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.Background, new DelegateDoEvents(delegate { }));
        }
    }
}

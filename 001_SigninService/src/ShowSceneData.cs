/*
 * Holds one display scene's settings as a WCF data contract. Background colour, picture placement,
 * mask and frame flags, video placement, clock text style and the ellipse-picture animation values
 * travel as plain data members. The four BitmapImage properties are kept out of the contract.
 * Private byte-array properties sharing their fields stand in for them: on serialization they
 * encode to PNG, and on deserialization they decode into new frozen images. Setting a public
 * picture property before sending decides what goes out, and after receipt the same property
 * returns a rebuilt image rather than the sender's object.
 */
using System.IO;
using System.Windows.Media.Imaging;

using System.ServiceModel;
using System.Runtime.Serialization;

namespace SigninService
{
    /// <summary>
    /// The contract is opt-in: only members marked DataMember are written, private ones included,
    /// each under its property name unless Name overrides it, so unmarked public properties such as
    /// BackPicture never appear on the wire themselves.
    /// </summary>
    [DataContract]
    public class ShowSceneData
    {
        /// <summary>
        /// Field initializers do not run when DataContractSerializer builds an instance, since it
        /// skips constructors, but every initializer here equals the type's default, so a
        /// deserialized scene starts from the same values as a new one.
        /// </summary>
        private bool newRecord = false;
        private int sceneID = 0;
        private string sceneName = null;

        //展示场景配置数据
        private BitmapImage backPicture = null;
        /// <summary>
        /// Kept as text; nothing in this class parses or checks the colour string.
        /// </summary>
        private string backColor = null;

        private bool pictureEnabled = false;
        /// <summary>
        /// Any int is accepted; no range or meaning is enforced here.
        /// </summary>
        private int showMode = 0;

        /// <summary>
        /// The 0/1/2 codes in the property's summary are not checked; any other int is stored and
        /// sent unchanged.
        /// </summary>
        private int pictureType = 0;
        private int pictureLeft = 0;
        private int pictureTop = 0;
        private int pictureWidth = 0;
        private int pictureHeight = 0;
        /// <summary>
        /// Angle and opacity are stored as given, with no clamping or wrapping, so for example 1.5
        /// opacity or 400 degrees is sent as is.
        /// </summary>
        private double pictureAngle = 0;
        private double pictureOpacity = 0;

        private bool pictureMaskEnabled = false;

        /// <summary>
        /// The image is independent of PictureMaskEnabled: it is encoded and sent whenever it is
        /// non-null, even if the flag is false.
        /// </summary>
        private BitmapImage pictureMaskPicture = null;

        private bool frameEnabled = false;
        private BitmapImage framePicture = null;
        /// <summary>
        /// Like the other flags, FrameEnabled does not gate FrameOpacity or FramePicture; both are
        /// always sent.
        /// </summary>
        private double frameOpacity = 0.0;

        /// <summary>
        /// Plain int with no unit or lower bound enforced here; zero or negative values pass
        /// through.
        /// </summary>
        private int interval = 0;
        private int transitionEffect = 0;

        private bool videoEnabled = false;
        /// <summary>
        /// Only the path or name string travels, not the video content, unlike the pictures, which
        /// are sent as bytes.
        /// </summary>
        private string videoFile = null;

        // 视频参数
        private int videoLeft = 0;
        private int videoTop = 0;
        private int videoWidth = 0;
        private int videoHeight = 0;
        private double videoAngle = 0;
        private double videoOpacity = 0;

        private bool videoMaskEnabled = false;
        private BitmapImage videoMaskPicture = null;

        private bool timeEnabled = false;

        /// <summary>
        /// Null by default and not validated here, so a bad format string is only found by whoever
        /// applies it.
        /// </summary>
        private string timeFormat = null;

        // 时间参数
        private int timeLeft = 0;
        private int timeTop = 0;
        private double timeAngle = 0;
        private string timeColor = null;
        private string timeFontName = null;
        private double timeFontSize = 0;
        private bool timeFontBold = false;
        private bool timeFontItalic = false;

        /// <summary>
        /// Sent like any other member; this class attaches no behaviour to the flag or to SceneID.
        /// </summary>
        [DataMember]
        public bool NewRecord { get => newRecord; set => newRecord = value; }
        [DataMember]
        public int SceneID { get => sceneID; set => sceneID = value; }
        [DataMember]
        public string SceneName { get => sceneName; set => sceneName = value; }

        #region 场景属性

        /// <summary>
        /// 背景图片
        /// </summary>
        public BitmapImage BackPicture { get => backPicture; set => backPicture = value; }
        /// <summary>
        /// 背景色调
        /// </summary>
        [DataMember]
        public string BackColor { get => backColor; set => backColor = value; }
        /// <summary>
        /// 是否启用图片
        /// </summary>
        [DataMember]
        public bool PictureEnabled { get => pictureEnabled; set => pictureEnabled = value; }

        /// <summary>
        /// 是否图片伸缩
        /// </summary>
        [DataMember]
        public int ShowMode { get => showMode; set => showMode = value; }
        /// <summary>
        /// 图片类型  0 主图片 1 遮容，2 相框
        /// </summary>
        [DataMember]
        public int PictureType { get => pictureType; set => pictureType = value; }
        /// <summary>
        /// 图片  左坐标
        /// </summary>
        [DataMember]
        public int PictureLeft { get => pictureLeft; set => pictureLeft = value; }
        /// <summary>
        /// 图片 上坐标
        /// </summary>
        [DataMember]
        public int PictureTop { get => pictureTop; set => pictureTop = value; }
        /// <summary>
        /// 图片 宽度
        /// </summary>
        [DataMember]
        public int PictureWidth { get => pictureWidth; set => pictureWidth = value; }
        /// <summary>
        /// 图片 高度
        /// </summary>
        [DataMember]
        public int PictureHeight { get => pictureHeight; set => pictureHeight = value; }
        /// <summary>
        /// 图片 角度
        /// </summary>
        [DataMember]
        public double PictureAngle { get => pictureAngle; set => pictureAngle = value; }
        /// <summary>
        /// 图片 不透明度
        /// </summary>
        [DataMember]
        public double PictureOpacity { get => pictureOpacity; set => pictureOpacity = value; }

        /// <summary>
        /// 是否启用动态元素遮容效果
        /// </summary>
        [DataMember]
        public bool PictureMaskEnabled { get => pictureMaskEnabled; set => pictureMaskEnabled = value; }
        /// <summary>
        /// 动态元素遮容图片
        /// </summary>
        public BitmapImage PictureMaskPicture { get => pictureMaskPicture; set => pictureMaskPicture = value; }

        /// <summary>
        /// 是否启用动态元素相框效果
        /// </summary>
        [DataMember]
        public bool FrameEnabled { get => frameEnabled; set => frameEnabled = value; }

        /// <summary>
        /// 动态元素相框图片
        /// </summary>
        public BitmapImage FramePicture { get => framePicture; set => framePicture = value; }
        /// <summary>
        /// 动态元素相框图片不透明度
        /// </summary>
        [DataMember]
        public double FrameOpacity { get => frameOpacity; set => frameOpacity = value; }

        /// <summary>
        /// 动态元素切换间隔
        /// </summary>
        [DataMember]
        public int Interval { get => interval; set => interval = value; }
        /// <summary>
        /// 动态元素切换效果
        /// </summary>
        [DataMember]
        public int TransitionEffect { get => transitionEffect; set => transitionEffect = value; }
        /// <summary>
        /// 是否启用视频
        /// </summary>
        [DataMember]
        public bool VideoEnabled { get => videoEnabled; set => videoEnabled = value; }
        /// <summary>
        /// 视频文件
        /// </summary>
        [DataMember]
        public string VideoFile { get => videoFile; set => videoFile = value; }

        /// <summary>
        /// 视频左坐标
        /// </summary>
        [DataMember]
        public int VideoLeft { get => videoLeft; set => videoLeft = value; }
        /// <summary>
        /// 视频 上坐标
        /// </summary>
        [DataMember]
        public int VideoTop { get => videoTop; set => videoTop = value; }
        /// <summary>
        /// 视频 宽度
        /// </summary>
        [DataMember]
        public int VideoWidth { get => videoWidth; set => videoWidth = value; }
        /// <summary>
        /// 视频 高度
        /// </summary>
        [DataMember]
        public int VideoHeight { get => videoHeight; set => videoHeight = value; }
        /// <summary>
        /// 视频 角度
        /// </summary>
        [DataMember]
        public double VideoAngle { get => videoAngle; set => videoAngle = value; }
        /// <summary>
        /// 视频 不透明度
        /// </summary>
        [DataMember]
        public double VideoOpacity { get => videoOpacity; set => videoOpacity = value; }

        /// <summary>
        /// 是否启用视频遮容效果
        /// </summary>
        [DataMember]
        public bool VideoMaskEnabled { get => videoMaskEnabled; set => videoMaskEnabled = value; }
        /// <summary>
        /// 视频遮容图片
        /// </summary>
        public BitmapImage VideoMaskPicture { get => videoMaskPicture; set => videoMaskPicture = value; }

        /// <summary>
        /// 是否启用时间
        /// </summary>
        [DataMember]
        public bool TimeEnabled { get => timeEnabled; set => timeEnabled = value; }

        /// <summary>
        /// 时间格式
        /// </summary>
        [DataMember]
        public string TimeFormat { get => timeFormat; set => timeFormat = value; }

        /// <summary>
        /// 时间 左坐标
        /// </summary>
        [DataMember]
        public int TimeLeft { get => timeLeft; set => timeLeft = value; }
        /// <summary>
        /// 时间 上坐标
        /// </summary>
        [DataMember]
        public int TimeTop { get => timeTop; set => timeTop = value; }
        /// <summary>
        /// 时间 角度
        /// </summary>
        [DataMember]
        public double TimeAngle { get => timeAngle; set => timeAngle = value; }
        /// <summary>
        /// 时间颜色
        /// </summary>
        [DataMember]
        public string TimeColor { get => timeColor; set => timeColor = value; }

        /// <summary>
        /// 时间字体名称
        /// </summary>
        [DataMember]
        public string TimeFontName { get => timeFontName; set => timeFontName = value; }
        /// <summary>
        /// 时间字体大小
        /// </summary>
        [DataMember]
        public double TimeFontSize { get => timeFontSize; set => timeFontSize = value; }

        /// <summary>
        /// 时间字体是否粗体
        /// </summary>
        [DataMember]
        public bool TimeFontBold { get => timeFontBold; set => timeFontBold = value; }
        /// <summary>
        /// 时间字体是否斜体
        /// </summary>
        [DataMember]
        public bool TimeFontItalic { get => timeFontItalic; set => timeFontItalic = value; }
        #endregion

        #region 图片传输
        // a BitmapImage does not cross the wire: the pictures travel as PNG bytes under their own names
        [DataMember(Name = "BackPicture")]
        private byte[] BackPictureBytes { get => ToBytes(backPicture); set => backPicture = ToImage(value); }
        /// <summary>
        /// Each wire name matches the public image property's name, which is safe only because that
        /// public property carries no DataMember; marking both would give the contract two members
        /// with the same name, and the serializer rejects that.
        /// </summary>
        [DataMember(Name = "PictureMaskPicture")]
        private byte[] PictureMaskPictureBytes { get => ToBytes(pictureMaskPicture); set => pictureMaskPicture = ToImage(value); }
        [DataMember(Name = "FramePicture")]
        private byte[] FramePictureBytes { get => ToBytes(framePicture); set => framePicture = ToImage(value); }
        [DataMember(Name = "VideoMaskPicture")]
        private byte[] VideoMaskPictureBytes { get => ToBytes(videoMaskPicture); set => videoMaskPicture = ToImage(value); }

        /// <summary>
        /// Called on every serialization, so the image is re-encoded each time a scene is sent; a
        /// null image yields null, which is written as a nil member.
        /// </summary>
        private static byte[] ToBytes(BitmapImage image)
        {
            if (image == null)
            {
                return null;
            }
            // PNG is lossless, so pixels survive the round trip, but the source format is not
            // kept: a JPEG background arrives as PNG bytes and may be larger.
            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(image));
            using (MemoryStream stream = new MemoryStream())
            {
                encoder.Save(stream);
                // ToArray copies the written bytes out before the using block disposes the stream.
                return stream.ToArray();
            }
        }

        // frozen: it is made on the thread that reads the message and shown on another
        private static BitmapImage ToImage(byte[] data)
        {
            // Mirrors ToBytes, so an absent picture round-trips as null; an empty array is not
            // treated as null and goes to the decoder.
            if (data == null)
            {
                return null;
            }
            BitmapImage image = new BitmapImage();
            image.BeginInit();
            // OnLoad decodes the whole stream inside EndInit, so the finished image no longer
            // needs the stream, which is never disposed here.
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.StreamSource = new MemoryStream(data);
            image.EndInit();
            image.Freeze();
            return image;
        }
        #endregion

        #region 椭圆图片
        /// <summary>
        /// Auto-properties with false or zero defaults; data members are optional by default, so a
        /// message that lacks any of them leaves those defaults in place.
        /// </summary>
        [DataMember]
        public bool EllipsePictureEnabled { get; set; }
        [DataMember]
        public int EllipsePictureType { get; set; }
        /// <summary>
        /// No relation between the maximum sizes and the picture sizes above is checked here.
        /// </summary>
        [DataMember]
        public int EllipsePictureMaxWidth { get; set; }
        [DataMember]
        public int EllipsePictureMaxHeight { get; set; }
        [DataMember]
        public int EllipsePictureEnlargeMode { get; set; }
        [DataMember]
        public int CircularEasingFunction { get; set; }
        /// <summary>
        /// The centre and diameters are independent ints; nothing stops a zero or negative
        /// diameter.
        /// </summary>
        [DataMember]
        public int EllipseCenterX { get; set; }
        [DataMember]
        public int EllipseCenterY { get; set; }
        [DataMember]
        public int EllipseDiameterX { get; set; }
        [DataMember]
        public int EllipseDiameterY { get; set; }
        /// <summary>
        /// Zero or negative counts are stored as given; nothing here divides by or loops over this
        /// value.
        /// </summary>
        [DataMember]
        public int EllipsePictureCount { get; set; }
        [DataMember]
        public int EllipseOrientation { get; set; }
        /// <summary>
        /// Speed and the timing doubles below carry no unit or range check in this class.
        /// </summary>
        [DataMember]
        public double CircularSpeed { get; set; }
        [DataMember]
        public double CircularInterval { get; set; }
        /// <summary>
        /// The scale is stored as given, so a value of 1 or less is not rejected here.
        /// </summary>
        [DataMember]
        public double EllipsePictureEnlargeScale { get; set; }
        [DataMember]
        public double EllipsePictureEnlargeDuration { get; set; }
        [DataMember]
        public double EnlargedEllipsePictureKeepDuration { get; set; }
        [DataMember]
        public double EllipsePictureEnlargeInterval { get; set; }
        /// <summary>
        /// Stored as given like the other angles, with no wrapping or normalising.
        /// </summary>
        [DataMember]
        public double EllipseAngle { get; set; }
        #endregion
    }
}

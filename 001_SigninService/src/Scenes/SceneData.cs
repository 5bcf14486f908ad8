/*
 * Holds every setting of one display scene (background, picture, frame, clock text, video and
 * their masks) and moves it between these fields and the Scene table of the SQLite database
 * reached through LicenseStore.Connection. Images cross the boundary as PNG byte blobs, and the
 * video crosses as raw file bytes: they are read from disk on save and written to the temp folder
 * on load. Reading is a two-step protocol on the shared reader field sr. QueryAllScenes or
 * QuerySceneById opens it, each LoadScene call copies one row into the properties, and CloseReader
 * ends it. Saving builds a DataSet over the whole table, edits or appends one row depending on the
 * isNew flag, and lets a SQLiteDataAdapter write it back with an "insert or replace" statement.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;
using System.Windows.Media.Imaging;
using System.Data.SQLite;
using App.Licensing;

namespace Scenes
{
    internal partial class SceneData
    {
        /// <summary>
        /// Chooses the save path: true makes SaveScene append a new DataRow (sent through
        /// InsertCommand), false makes it overwrite the first row of the filled table (sent through
        /// UpdateCommand).
        /// </summary>
        private bool isNew = false;
        private int m_SceneID = 0;
        private string m_SceneName = "";
        /// <summary>
        /// Image properties stay null until assigned or loaded; SaveScene turns a null image into a
        /// null blob parameter, and LoadScene only replaces them when the column is not NULL.
        /// </summary>
        private BitmapImage m_BackPicture = null;
        /// <summary>
        /// Colours are kept as strings and saved through parameters declared with size 16, unlike
        /// the 255 used for names and formats.
        /// </summary>
        private string m_BackColor = "";
        private bool m_PictureEnabled = false;
        private int m_ShowMode = 0;
        private int m_PictureType = 0;
        private int m_PictureLeft = 0;
        private int m_PictureTop = 0;
        /// <summary>
        /// A fresh object starts with a 640 by 480 picture area; every other number starts at zero.
        /// </summary>
        private int m_PictureWidth = 640;
        private int m_PictureHeight = 480;
        private double m_PictureAngle = 0;
        private double m_PictureOpacity = 0;
        private bool m_PictureMaskEnabled = false;
        private BitmapImage m_PictureMaskPicture = null;
        private bool m_FrameEnabled = false;
        private BitmapImage m_FramePicture = null;
        private double m_FrameOpacity = 0;
        private int m_Interval = 0;
        private int m_TransitionEffect = 0;
        private bool m_TimeEnabled = false;
        private string m_TimeFormat = "";
        private int m_TimeLeft = 0;
        private int m_TimeTop = 0;
        private double m_TimeAngle = 0;
        private string m_TimeColor = "";
        private string m_TimeFontName = "";
        private double m_TimeFontSize = 0;
        private bool m_TimeFontBold = false;
        private bool m_TimeFontItalic = false;
        private bool m_VideoEnabled = false;
        /// <summary>
        /// On save this holds the full source path that ReadAllBytes opens; after LoadScene it
        /// holds only the bare file name read from the VideoFile column.
        /// </summary>
        private string m_VideoFile = "";
        /// <summary>
        /// Temp-folder path of the video written by SaveVideoFile, or "" when that write failed; it
        /// is exposed through GetTempVideoPath rather than a property.
        /// </summary>
        private string m_VideoFileName = "";
        private int m_VideoLeft = 0;
        private int m_VideoTop = 0;
        private int m_VideoWidth = 0;
        private int m_VideoHeight = 0;
        private double m_VideoAngle = 0;
        private double m_VideoOpacity = 0;
        private bool m_VideoMaskEnabled = false;
        private BitmapImage m_VideoMaskPicture = null;
        /// <summary>
        /// Reader shared by the query methods, LoadScene, CloseReader and GetLastSceneId; each
        /// query method replaces it, so only one result set is live per object at a time.
        /// </summary>
        private SQLiteDataReader sr = null;

        /// <summary>
        /// Exposed as methods rather than a property; callers must set it before SaveScene, because
        /// it decides whether a row is appended or the table's first row is edited.
        /// </summary>
        public bool GetIsNew() { return this.isNew; }
        public void SetIsNew(bool value) { this.isNew = value; }
        public int SceneID { get { return this.m_SceneID; } set { this.m_SceneID = value; } }
        public string SceneName { get { return this.m_SceneName; } set { this.m_SceneName = value; } }
        public BitmapImage BackPicture { get { return this.m_BackPicture; } set { this.m_BackPicture = value; } }
        public string BackColor { get { return this.m_BackColor; } set { this.m_BackColor = value; } }
        public bool PictureEnabled { get { return this.m_PictureEnabled; } set { this.m_PictureEnabled = value; } }
        public int ShowMode { get { return this.m_ShowMode; } set { this.m_ShowMode = value; } }
        public int PictureType { get { return this.m_PictureType; } set { this.m_PictureType = value; } }
        public int PictureLeft { get { return this.m_PictureLeft; } set { this.m_PictureLeft = value; } }
        public int PictureTop { get { return this.m_PictureTop; } set { this.m_PictureTop = value; } }
        public int PictureWidth { get { return this.m_PictureWidth; } set { this.m_PictureWidth = value; } }
        public int PictureHeight { get { return this.m_PictureHeight; } set { this.m_PictureHeight = value; } }
        public double PictureAngle { get { return this.m_PictureAngle; } set { this.m_PictureAngle = value; } }
        public double PictureOpacity { get { return this.m_PictureOpacity; } set { this.m_PictureOpacity = value; } }
        public bool PictureMaskEnabled { get { return this.m_PictureMaskEnabled; } set { this.m_PictureMaskEnabled = value; } }
        public BitmapImage PictureMaskPicture { get { return this.m_PictureMaskPicture; } set { this.m_PictureMaskPicture = value; } }
        public bool FrameEnabled { get { return this.m_FrameEnabled; } set { this.m_FrameEnabled = value; } }
        public BitmapImage FramePicture { get { return this.m_FramePicture; } set { this.m_FramePicture = value; } }
        public double FrameOpacity { get { return this.m_FrameOpacity; } set { this.m_FrameOpacity = value; } }
        public int Interval { get { return this.m_Interval; } set { this.m_Interval = value; } }
        public int TransitionEffect { get { return this.m_TransitionEffect; } set { this.m_TransitionEffect = value; } }
        public bool TimeEnabled { get { return this.m_TimeEnabled; } set { this.m_TimeEnabled = value; } }
        public string TimeFormat { get { return this.m_TimeFormat; } set { this.m_TimeFormat = value; } }
        public int TimeLeft { get { return this.m_TimeLeft; } set { this.m_TimeLeft = value; } }
        public int TimeTop { get { return this.m_TimeTop; } set { this.m_TimeTop = value; } }
        public double TimeAngle { get { return this.m_TimeAngle; } set { this.m_TimeAngle = value; } }
        public string TimeColor { get { return this.m_TimeColor; } set { this.m_TimeColor = value; } }
        public string TimeFontName { get { return this.m_TimeFontName; } set { this.m_TimeFontName = value; } }
        public double TimeFontSize { get { return this.m_TimeFontSize; } set { this.m_TimeFontSize = value; } }
        public bool TimeFontBold { get { return this.m_TimeFontBold; } set { this.m_TimeFontBold = value; } }
        public bool TimeFontItalic { get { return this.m_TimeFontItalic; } set { this.m_TimeFontItalic = value; } }
        public bool VideoEnabled { get { return this.m_VideoEnabled; } set { this.m_VideoEnabled = value; } }
        public string VideoFile { get { return this.m_VideoFile; } set { this.m_VideoFile = value; } }
        /// <summary>
        /// Returns the playable temp copy produced during LoadScene, not the stored file name held
        /// by VideoFile.
        /// </summary>
        public string GetTempVideoPath() { return this.m_VideoFileName; }
        public void SetTempVideoPath(string value) { this.m_VideoFileName = value; }
        public int VideoLeft { get { return this.m_VideoLeft; } set { this.m_VideoLeft = value; } }
        public int VideoTop { get { return this.m_VideoTop; } set { this.m_VideoTop = value; } }
        public int VideoWidth { get { return this.m_VideoWidth; } set { this.m_VideoWidth = value; } }
        public int VideoHeight { get { return this.m_VideoHeight; } set { this.m_VideoHeight = value; } }
        public double VideoAngle { get { return this.m_VideoAngle; } set { this.m_VideoAngle = value; } }
        public double VideoOpacity { get { return this.m_VideoOpacity; } set { this.m_VideoOpacity = value; } }
        public bool VideoMaskEnabled { get { return this.m_VideoMaskEnabled; } set { this.m_VideoMaskEnabled = value; } }
        public BitmapImage VideoMaskPicture { get { return this.m_VideoMaskPicture; } set { this.m_VideoMaskPicture = value; } }

        /// <summary>
        /// Re-encodes any BitmapImage as a single-frame PNG, whatever its original format, so every
        /// stored image blob is PNG bytes.
        /// </summary>
        private byte[] BitmapImageToByte(BitmapImage objPicture)
        {
            MemoryStream ms = new MemoryStream();
            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(objPicture));

            encoder.Save(ms);
            return ms.ToArray();
        }

        /// <summary>
        /// Builds an image that decodes from the blob through a MemoryStream; the stream is left as
        /// StreamSource and not disposed, so a decode deferred past EndInit still has its data.
        /// </summary>
        private BitmapImage ByteToBitmapImage(byte[] objPicture)
        {
            MemoryStream ms = new MemoryStream(objPicture);
            BitmapImage image = new BitmapImage();
            image.BeginInit();
            image.StreamSource = ms;
            image.EndInit();

            return image;
        }

        /// <summary>
        /// Reads a whole file into one array sized from the stream length (cast to int), looping
        /// because a single Read may return fewer bytes than asked. Example: for a 10-byte file,
        /// Read returns 10, i becomes 10, then Read is asked for 0 bytes, returns 0 and the loop
        /// ends. An empty file gives a zero-length array. A missing path throws from the FileStream
        /// constructor before the try block.
        /// </summary>
        public static byte[] ReadAllBytes(string filePath)
        {
            byte[] photo = null;
            FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            try
            {
                // The cast limits a file to int.MaxValue bytes; the array is allocated in full
                // before any read.
                int fileLen = (int)fs.Length;
                photo = new byte[fileLen];
                int j;
                int i = 0;
                while ((j = fs.Read(photo, i, fileLen - i)) > 0)
                {
                    i += j;
                }
            }
            finally
            {
                // The finally block closes the stream even when a read throws, and the exception
                // still propagates to SaveScene.
                fs.Close();
                fs.Dispose();
                fs = null;
            }

            return photo;
        }

        /// <summary>
        /// Writes the video blob to the system temp folder under the name in m_VideoFile and
        /// records that path. Example: a temp folder of C:\Temp\ and a VideoFile of clip.mp4 give
        /// C:\Temp\clip.mp4. An existing file there is overwritten because FileMode.Create is used.
        /// </summary>
        private void SaveVideoFile(byte[] buffer)
        {
            string tempPath = Path.GetTempPath();
            // Plain concatenation relies on Path.GetTempPath ending with a separator and
            // m_VideoFile being a bare name, which is what LoadScene stores there.
            m_VideoFileName = tempPath + m_VideoFile;

            try
            {
                // Any failure to create or write the file is swallowed, so callers see a failed
                // write only as an empty GetTempVideoPath result.
                using (BinaryWriter bw = new BinaryWriter(File.Open(m_VideoFileName, FileMode.Create)))
                {
                    bw.Write(buffer);
                    bw.Close();
                }
            }
            catch
            {
                // no video file to play
                m_VideoFileName = "";
            }
        }

        /// <summary>
        /// Returns the text after the last backslash. Example: C:\clips\a.mp4 gives a.mp4. A path
        /// without a backslash gives "", and so does one whose only backslash is its first
        /// character, because index must be above 0.
        /// </summary>
        private string GetFileName(string strPath)
        {
            string strName = "";
            int index = strPath.LastIndexOf('\\');
            if (index > 0)
            {
                strName = strPath.Substring(index + 1);
            }

            return strName;
        }

        /// <summary>
        /// Persists this scene and returns true; every failure surfaces as an exception rather than
        /// false. Blobs are prepared first, the adapter commands are built next, then the row is
        /// edited and Update writes it. A non-empty VideoFile must be a path that opens for
        /// reading, or ReadAllBytes throws and nothing is written to the table.
        /// </summary>
        public bool SaveScene()
        {
            // Each image is converted to a PNG blob only when present; a null image leaves the
            // matching parameter value null.
            byte[] backPicture = null;
            if (this.BackPicture != null)
            {
                backPicture = BitmapImageToByte(this.BackPicture);
            }

            byte[] pictureMaskPicture = null;
            if (this.PictureMaskPicture != null)
            {
                pictureMaskPicture = BitmapImageToByte(this.PictureMaskPicture);
            }

            byte[] framePicture = null;
            if (this.FramePicture != null)
            {
                framePicture = BitmapImageToByte(this.FramePicture);
            }

            byte[] videoMaskPicture = null;
            if (this.VideoMaskPicture != null)
            {
                videoMaskPicture = BitmapImageToByte(this.VideoMaskPicture);
            }

            byte[] video = null;
            // The video is stored as its full file contents in the Video column, so a large file
            // makes the row and the later Fill correspondingly large.
            if (VideoFile.Length > 0)
            {
                video = ReadAllBytes(VideoFile);
            }
            // This select is the adapter's SelectCommand, so Fill loads every Scene row, blobs
            // included, and the resulting table schema supplies the column names used below.
            SQLiteCommand sc = new SQLiteCommand(LicenseStore.Connection);
            string SQL = "select * from Scene";
            sc.CommandText = SQL;
            SQLiteDataAdapter sda = new SQLiteDataAdapter(sc);
            // The blob parameters carry fixed values taken at this point instead of a
            // source-column mapping. The adapter therefore sends these exact bytes rather than
            // reading them from the DataRow, which is why the row edits below never touch the
            // image or video columns.
            SQLiteParameter backPictureParameter = new SQLiteParameter("@BackPicture", backPicture);
            SQLiteParameter framePictureParameter = new SQLiteParameter("@FramePicture", framePicture);
            SQLiteParameter pictureMaskPictureParameter = new SQLiteParameter("@PictureMaskPicture", pictureMaskPicture);
            SQLiteParameter videoMaskPictureParameter = new SQLiteParameter("@VideoMaskPicture", videoMaskPicture);
            SQLiteParameter videoParameter = new SQLiteParameter("@Video", video);

            // Uses "insert or replace" rather than a plain INSERT. In SQLite that statement
            // replaces an existing row only when a uniqueness constraint on Scene conflicts;
            // otherwise it adds a row.
            sda.InsertCommand = new SQLiteCommand("insert or replace into Scene(ID,SceneName,BackPicture,BackColor,PictureEnabled,ShowMode,PictureType,PictureLeft,PictureTop,"
                + "PictureWidth,PictureHeight,PictureAngle,PictureOpacity,PictureMaskEnabled,PictureMaskPicture,FrameEnabled,FramePicture,"
                + "FrameOpacity,Interval,TransitionEffect,TimeEnabled,TimeFormat,TimeLeft,TimeTop,TimeAngle,TimeColor,TimeFontName,TimeFontSize,"
                + "TimeFontBold,TimeFontItalic,VideoEnabled,VideoFile,VideoFileName,VideoLeft,VideoTop,VideoWidth,VideoHeight,VideoAngle,"
                + "VideoOpacity,VideoMaskEnabled,VideoMaskPicture,Video) values(@ID,@SceneName,@BackPicture,@BackColor,@PictureEnabled,@ShowMode,@PictureType,@PictureLeft,@PictureTop,"
                + "@PictureWidth,@PictureHeight,@PictureAngle,@PictureOpacity,@PictureMaskEnabled,@PictureMaskPicture,@FrameEnabled,@FramePicture,"
                + "@FrameOpacity,@Interval,@TransitionEffect,@TimeEnabled,@TimeFormat,@TimeLeft,@TimeTop,@TimeAngle,@TimeColor,@TimeFontName,@TimeFontSize,"
                + "@TimeFontBold,@TimeFontItalic,@VideoEnabled,@VideoFile,@VideoFileName,@VideoLeft,@VideoTop,@VideoWidth,@VideoHeight,@VideoAngle,"
                + "@VideoOpacity,@VideoMaskEnabled,@VideoMaskPicture,@Video)", LicenseStore.Connection);
            // Each scalar parameter is tied by its last argument to a DataRow column, so Update
            // pulls the value from the edited row when it executes; the declared sizes are 4 for
            // Int32, 8 for Double and 255 or 16 for strings.
            sda.InsertCommand.Parameters.Add("@ID", System.Data.DbType.Int32, 4, "ID");
            sda.InsertCommand.Parameters.Add("@SceneName", System.Data.DbType.String, 255, "SceneName");
            sda.InsertCommand.Parameters.Add("@BackColor", System.Data.DbType.String, 16, "BackColor");
            sda.InsertCommand.Parameters.Add("@PictureEnabled", System.Data.DbType.Int32, 4, "PictureEnabled");
            sda.InsertCommand.Parameters.Add("@ShowMode", System.Data.DbType.Int32, 4, "ShowMode");
            sda.InsertCommand.Parameters.Add("@PictureType", System.Data.DbType.Int32, 4, "PictureType");
            sda.InsertCommand.Parameters.Add("@PictureLeft", System.Data.DbType.Int32, 4, "PictureLeft");
            sda.InsertCommand.Parameters.Add("@PictureTop", System.Data.DbType.Int32, 4, "PictureTop");
            sda.InsertCommand.Parameters.Add("@PictureWidth", System.Data.DbType.Int32, 4, "PictureWidth");
            sda.InsertCommand.Parameters.Add("@PictureHeight", System.Data.DbType.Int32, 4, "PictureHeight");
            sda.InsertCommand.Parameters.Add("@PictureAngle", System.Data.DbType.Double, 8, "PictureAngle");
            sda.InsertCommand.Parameters.Add("@PictureOpacity", System.Data.DbType.Double, 8, "PictureOpacity");
            sda.InsertCommand.Parameters.Add("@PictureMaskEnabled", System.Data.DbType.Int32, 4, "PictureMaskEnabled");
            sda.InsertCommand.Parameters.Add("@FrameEnabled", System.Data.DbType.Int32, 4, "FrameEnabled");
            sda.InsertCommand.Parameters.Add("@FrameOpacity", System.Data.DbType.Double, 8, "FrameOpacity");
            sda.InsertCommand.Parameters.Add("@Interval", System.Data.DbType.Int32, 4, "Interval");
            sda.InsertCommand.Parameters.Add("@TransitionEffect", System.Data.DbType.Int32, 4, "TransitionEffect");
            sda.InsertCommand.Parameters.Add("@TimeEnabled", System.Data.DbType.Int32, 4, "TimeEnabled");
            sda.InsertCommand.Parameters.Add("@TimeFormat", System.Data.DbType.String, 255, "TimeFormat");
            sda.InsertCommand.Parameters.Add("@TimeLeft", System.Data.DbType.Int32, 4, "TimeLeft");
            sda.InsertCommand.Parameters.Add("@TimeTop", System.Data.DbType.Int32, 4, "TimeTop");
            sda.InsertCommand.Parameters.Add("@TimeAngle", System.Data.DbType.Double, 8, "TimeAngle");
            sda.InsertCommand.Parameters.Add("@TimeColor", System.Data.DbType.String, 16, "TimeColor");
            sda.InsertCommand.Parameters.Add("@TimeFontName", System.Data.DbType.String, 255, "TimeFontName");
            sda.InsertCommand.Parameters.Add("@TimeFontSize", System.Data.DbType.Double, 8, "TimeFontSize");
            sda.InsertCommand.Parameters.Add("@TimeFontBold", System.Data.DbType.Int32, 4, "TimeFontBold");
            sda.InsertCommand.Parameters.Add("@TimeFontItalic", System.Data.DbType.Int32, 4, "TimeFontItalic");
            sda.InsertCommand.Parameters.Add("@VideoEnabled", System.Data.DbType.Int32, 4, "VideoEnabled");
            sda.InsertCommand.Parameters.Add("@VideoFile", System.Data.DbType.String, 255, "VideoFile");
            sda.InsertCommand.Parameters.Add("@VideoFileName", System.Data.DbType.String, 255, "VideoFileName");
            sda.InsertCommand.Parameters.Add("@VideoLeft", System.Data.DbType.Int32, 4, "VideoLeft");
            sda.InsertCommand.Parameters.Add("@VideoTop", System.Data.DbType.Int32, 4, "VideoTop");
            sda.InsertCommand.Parameters.Add("@VideoWidth", System.Data.DbType.Int32, 4, "VideoWidth");
            sda.InsertCommand.Parameters.Add("@VideoHeight", System.Data.DbType.Int32, 4, "VideoHeight");
            sda.InsertCommand.Parameters.Add("@VideoAngle", System.Data.DbType.Double, 8, "VideoAngle");
            sda.InsertCommand.Parameters.Add("@VideoOpacity", System.Data.DbType.Double, 8, "VideoOpacity");
            sda.InsertCommand.Parameters.Add("@VideoMaskEnabled", System.Data.DbType.Int32, 4, "VideoMaskEnabled");
            // The five blob parameters go in after the mapped ones; SQLite binds by name, so their
            // order in the collection does not affect the statement.
            sda.InsertCommand.Parameters.Add(backPictureParameter);
            sda.InsertCommand.Parameters.Add(framePictureParameter);
            sda.InsertCommand.Parameters.Add(pictureMaskPictureParameter);
            sda.InsertCommand.Parameters.Add(videoMaskPictureParameter);
            sda.InsertCommand.Parameters.Add(videoParameter);

            // The adapter runs this command for rows in the Modified state; its SQL text is
            // identical to the insert command, so both paths write every listed column.
            sda.UpdateCommand = new SQLiteCommand("insert or replace into Scene(ID,SceneName,BackPicture,BackColor,PictureEnabled,ShowMode,PictureType,PictureLeft,PictureTop,"
                + "PictureWidth,PictureHeight,PictureAngle,PictureOpacity,PictureMaskEnabled,PictureMaskPicture,FrameEnabled,FramePicture,"
                + "FrameOpacity,Interval,TransitionEffect,TimeEnabled,TimeFormat,TimeLeft,TimeTop,TimeAngle,TimeColor,TimeFontName,TimeFontSize,"
                + "TimeFontBold,TimeFontItalic,VideoEnabled,VideoFile,VideoFileName,VideoLeft,VideoTop,VideoWidth,VideoHeight,VideoAngle,"
                + "VideoOpacity,VideoMaskEnabled,VideoMaskPicture,Video) values(@ID,@SceneName,@BackPicture,@BackColor,@PictureEnabled,@ShowMode,@PictureType,@PictureLeft,@PictureTop,"
                + "@PictureWidth,@PictureHeight,@PictureAngle,@PictureOpacity,@PictureMaskEnabled,@PictureMaskPicture,@FrameEnabled,@FramePicture,"
                + "@FrameOpacity,@Interval,@TransitionEffect,@TimeEnabled,@TimeFormat,@TimeLeft,@TimeTop,@TimeAngle,@TimeColor,@TimeFontName,@TimeFontSize,"
                + "@TimeFontBold,@TimeFontItalic,@VideoEnabled,@VideoFile,@VideoFileName,@VideoLeft,@VideoTop,@VideoWidth,@VideoHeight,@VideoAngle,"
                + "@VideoOpacity,@VideoMaskEnabled,@VideoMaskPicture,@Video)", LicenseStore.Connection);
            // The mapped parameters mirror the insert command's list, so a column added to the SQL
            // must be added to both lists.
            sda.UpdateCommand.Parameters.Add("@ID", System.Data.DbType.Int32, 4, "ID");
            sda.UpdateCommand.Parameters.Add("@SceneName", System.Data.DbType.String, 255, "SceneName");
            sda.UpdateCommand.Parameters.Add("@BackColor", System.Data.DbType.String, 16, "BackColor");
            sda.UpdateCommand.Parameters.Add("@PictureEnabled", System.Data.DbType.Int32, 4, "PictureEnabled");
            sda.UpdateCommand.Parameters.Add("@ShowMode", System.Data.DbType.Int32, 4, "ShowMode");
            sda.UpdateCommand.Parameters.Add("@PictureType", System.Data.DbType.Int32, 4, "PictureType");
            sda.UpdateCommand.Parameters.Add("@PictureLeft", System.Data.DbType.Int32, 4, "PictureLeft");
            sda.UpdateCommand.Parameters.Add("@PictureTop", System.Data.DbType.Int32, 4, "PictureTop");
            sda.UpdateCommand.Parameters.Add("@PictureWidth", System.Data.DbType.Int32, 4, "PictureWidth");
            sda.UpdateCommand.Parameters.Add("@PictureHeight", System.Data.DbType.Int32, 4, "PictureHeight");
            sda.UpdateCommand.Parameters.Add("@PictureAngle", System.Data.DbType.Double, 8, "PictureAngle");
            sda.UpdateCommand.Parameters.Add("@PictureOpacity", System.Data.DbType.Double, 8, "PictureOpacity");
            sda.UpdateCommand.Parameters.Add("@SceneExtraInt", System.Data.DbType.Int32, 4, "SceneExtraInt");
            sda.UpdateCommand.Parameters.Add("@SceneExtraDouble", System.Data.DbType.Double, 8, "SceneExtraDouble");
            sda.UpdateCommand.Parameters.Add("@PictureMaskEnabled", System.Data.DbType.Int32, 4, "PictureMaskEnabled");
            sda.UpdateCommand.Parameters.Add("@FrameEnabled", System.Data.DbType.Int32, 4, "FrameEnabled");
            sda.UpdateCommand.Parameters.Add("@FrameOpacity", System.Data.DbType.Double, 8, "FrameOpacity");
            sda.UpdateCommand.Parameters.Add("@Interval", System.Data.DbType.Int32, 4, "Interval");
            sda.UpdateCommand.Parameters.Add("@TransitionEffect", System.Data.DbType.Int32, 4, "TransitionEffect");
            sda.UpdateCommand.Parameters.Add("@TimeEnabled", System.Data.DbType.Int32, 4, "TimeEnabled");
            sda.UpdateCommand.Parameters.Add("@TimeFormat", System.Data.DbType.String, 255, "TimeFormat");
            sda.UpdateCommand.Parameters.Add("@TimeLeft", System.Data.DbType.Int32, 4, "TimeLeft");
            sda.UpdateCommand.Parameters.Add("@TimeTop", System.Data.DbType.Int32, 4, "TimeTop");
            sda.UpdateCommand.Parameters.Add("@TimeAngle", System.Data.DbType.Double, 8, "TimeAngle");
            sda.UpdateCommand.Parameters.Add("@TimeColor", System.Data.DbType.String, 16, "TimeColor");
            sda.UpdateCommand.Parameters.Add("@TimeFontName", System.Data.DbType.String, 255, "TimeFontName");
            sda.UpdateCommand.Parameters.Add("@TimeFontSize", System.Data.DbType.Double, 8, "TimeFontSize");
            sda.UpdateCommand.Parameters.Add("@TimeFontBold", System.Data.DbType.Int32, 4, "TimeFontBold");
            sda.UpdateCommand.Parameters.Add("@TimeFontItalic", System.Data.DbType.Int32, 4, "TimeFontItalic");
            sda.UpdateCommand.Parameters.Add("@VideoEnabled", System.Data.DbType.Int32, 4, "VideoEnabled");
            sda.UpdateCommand.Parameters.Add("@VideoFile", System.Data.DbType.String, 255, "VideoFile");
            sda.UpdateCommand.Parameters.Add("@VideoFileName", System.Data.DbType.String, 255, "VideoFileName");
            sda.UpdateCommand.Parameters.Add("@VideoLeft", System.Data.DbType.Int32, 4, "VideoLeft");
            sda.UpdateCommand.Parameters.Add("@VideoTop", System.Data.DbType.Int32, 4, "VideoTop");
            sda.UpdateCommand.Parameters.Add("@VideoWidth", System.Data.DbType.Int32, 4, "VideoWidth");
            sda.UpdateCommand.Parameters.Add("@VideoHeight", System.Data.DbType.Int32, 4, "VideoHeight");
            sda.UpdateCommand.Parameters.Add("@VideoAngle", System.Data.DbType.Double, 8, "VideoAngle");
            sda.UpdateCommand.Parameters.Add("@VideoOpacity", System.Data.DbType.Double, 8, "VideoOpacity");
            sda.UpdateCommand.Parameters.Add("@VideoMaskEnabled", System.Data.DbType.Int32, 4, "VideoMaskEnabled");
            // The same parameter objects as the insert command are added here, so both commands
            // send the same blob values.
            sda.UpdateCommand.Parameters.Add(backPictureParameter);
            sda.UpdateCommand.Parameters.Add(framePictureParameter);
            sda.UpdateCommand.Parameters.Add(pictureMaskPictureParameter);
            sda.UpdateCommand.Parameters.Add(videoMaskPictureParameter);
            sda.UpdateCommand.Parameters.Add(videoParameter);

            // The DataSet name does not affect the query; Fill puts the Scene rows in Tables[0],
            // which the next lines use.
            DataSet ds = new DataSet("ImageList");
            sda.Fill(ds);
            DataTable dt = ds.Tables[0];
            DataRow dr;
            // A new scene appends a row in the Added state, which makes Update use InsertCommand.
            // An existing scene edits dt.Rows[0], the first row returned by "select * from Scene"
            // regardless of SceneID, and Update then uses UpdateCommand. With an empty table and
            // isNew false, Rows[0] throws.
            if (this.isNew)
            {
                dr = dt.NewRow();
                dt.Rows.Add(dr);
            }
            else
            {
                dr = dt.Rows[0];
            }
            // The row's ID is set from SceneID; a caller creating a scene typically supplies it,
            // and GetLastSceneId returns the current maximum to build on.
            dr["ID"] = this.SceneID;
            dr["SceneName"] = this.SceneName;
            dr["BackColor"] = this.BackColor;
            // Booleans are stored as 1 or 0, matching LoadScene, which treats only 1 as true.
            dr["PictureEnabled"] = this.PictureEnabled ? 1 : 0;
            dr["ShowMode"] = this.ShowMode;
            dr["PictureType"] = this.PictureType;
            dr["PictureLeft"] = this.PictureLeft;
            dr["PictureTop"] = this.PictureTop;
            dr["PictureWidth"] = this.PictureWidth;
            dr["PictureHeight"] = this.PictureHeight;
            dr["PictureAngle"] = this.PictureAngle;
            dr["PictureOpacity"] = this.PictureOpacity;
            dr["PictureMaskEnabled"] = this.PictureMaskEnabled ? 1 : 0;
            dr["FrameEnabled"] = this.FrameEnabled;
            dr["FrameOpacity"] = this.FrameOpacity;
            dr["Interval"] = this.Interval;
            dr["TransitionEffect"] = this.TransitionEffect;
            dr["TimeEnabled"] = this.TimeEnabled;
            dr["TimeFormat"] = this.TimeFormat;
            dr["TimeLeft"] = this.TimeLeft;
            dr["TimeTop"] = this.TimeTop;
            dr["TimeAngle"] = this.TimeAngle;
            dr["TimeColor"] = this.TimeColor;
            dr["TimeFontName"] = this.TimeFontName;
            dr["TimeFontSize"] = this.TimeFontSize;
            dr["TimeFontBold"] = this.TimeFontBold;
            dr["TimeFontItalic"] = this.TimeFontItalic;
            dr["VideoEnabled"] = this.VideoEnabled;
            // Only the file name is stored, while the bytes came from the full path. Example:
            // C:\clips\a.mp4 is stored as a.mp4, the name LoadScene later hands to SaveVideoFile.
            dr["VideoFile"] = GetFileName(this.VideoFile);
            dr["VideoLeft"] = this.VideoLeft;
            dr["VideoTop"] = this.VideoTop;
            dr["VideoWidth"] = this.VideoWidth;
            dr["VideoHeight"] = this.VideoHeight;
            dr["VideoAngle"] = this.VideoAngle;
            dr["VideoOpacity"] = this.VideoOpacity;
            dr["VideoMaskEnabled"] = this.VideoMaskEnabled ? 1 : 0;

            // Update sends only rows whose state is Added or Modified; the other filled rows are
            // left unchanged.
            sda.Update(ds);
            // Runs only after the table update has returned, since any exception from Update
            // leaves the method before this call.
            SaveEllipsePicture();
            return true;
        }

        /// <summary>
        /// Copies the next row of sr into the properties and returns true, or returns false once
        /// the rows are used up. It needs a reader opened by QueryAllScenes or QuerySceneById,
        /// because every lookup uses a Scene column name. Repeated calls walk the result set one
        /// row per call, for example while LoadScene() loops over all scenes.
        /// </summary>
        public bool LoadScene()
        {
            int iOrdinal = 0;
            // Read both advances the shared reader and tests for a row, so calling another method
            // that reassigns sr mid-loop stops this walk.
            if (sr.Read())
            {
                iOrdinal = sr.GetOrdinal("ID");
                SceneID = sr.GetInt32(iOrdinal);

                iOrdinal = sr.GetOrdinal("SceneName");
                // GetString and the typed getters assume these columns are non-NULL; only the blob
                // columns below are checked for DBNull.
                SceneName = sr.GetString(iOrdinal);

                iOrdinal = sr.GetOrdinal("BackColor");
                BackColor = sr.GetString(iOrdinal);

                iOrdinal = sr.GetOrdinal("PictureEnabled");
                // Only the stored value 1 becomes true; 0 or any other integer becomes false.
                PictureEnabled = sr.GetInt32(iOrdinal) == 1 ? true : false;

                iOrdinal = sr.GetOrdinal("ShowMode");
                ShowMode = sr.GetInt32(iOrdinal);

                iOrdinal = sr.GetOrdinal("PictureType");
                PictureType = sr.GetInt32(iOrdinal);

                iOrdinal = sr.GetOrdinal("PictureLeft");
                PictureLeft = sr.GetInt32(iOrdinal);

                iOrdinal = sr.GetOrdinal("PictureTop");
                PictureTop = sr.GetInt32(iOrdinal);

                iOrdinal = sr.GetOrdinal("PictureWidth");
                PictureWidth = sr.GetInt32(iOrdinal);

                iOrdinal = sr.GetOrdinal("PictureHeight");
                PictureHeight = sr.GetInt32(iOrdinal);

                iOrdinal = sr.GetOrdinal("PictureAngle");
                PictureAngle = sr.GetDouble(iOrdinal);

                iOrdinal = sr.GetOrdinal("PictureOpacity");
                PictureOpacity = sr.GetDouble(iOrdinal);

                iOrdinal = sr.GetOrdinal("PictureMaskEnabled");
                PictureMaskEnabled = sr.GetInt32(iOrdinal) == 1 ? true : false;

                iOrdinal = sr.GetOrdinal("FrameEnabled");
                FrameEnabled = sr.GetInt32(iOrdinal) == 1 ? true : false;

                iOrdinal = sr.GetOrdinal("FrameOpacity");
                FrameOpacity = sr.GetDouble(iOrdinal);

                iOrdinal = sr.GetOrdinal("Interval");
                Interval = sr.GetInt32(iOrdinal);

                iOrdinal = sr.GetOrdinal("TransitionEffect");
                TransitionEffect = sr.GetInt32(iOrdinal);

                iOrdinal = sr.GetOrdinal("TimeEnabled");
                TimeEnabled = sr.GetInt32(iOrdinal) == 1 ? true : false;

                iOrdinal = sr.GetOrdinal("TimeFormat");
                TimeFormat = sr.GetString(iOrdinal);

                iOrdinal = sr.GetOrdinal("TimeLeft");
                TimeLeft = sr.GetInt32(iOrdinal);

                iOrdinal = sr.GetOrdinal("TimeTop");
                TimeTop = sr.GetInt32(iOrdinal);

                iOrdinal = sr.GetOrdinal("TimeAngle");
                TimeAngle = sr.GetDouble(iOrdinal);

                iOrdinal = sr.GetOrdinal("TimeColor");
                TimeColor = sr.GetString(iOrdinal);

                iOrdinal = sr.GetOrdinal("TimeFontName");
                TimeFontName = sr.GetString(iOrdinal);

                iOrdinal = sr.GetOrdinal("TimeFontSize");
                TimeFontSize = sr.GetDouble(iOrdinal);

                iOrdinal = sr.GetOrdinal("TimeFontBold");
                TimeFontBold = sr.GetInt32(iOrdinal) == 1 ? true : false;

                iOrdinal = sr.GetOrdinal("TimeFontItalic");
                TimeFontItalic = sr.GetInt32(iOrdinal) == 1 ? true : false;

                iOrdinal = sr.GetOrdinal("VideoEnabled");
                VideoEnabled = sr.GetInt32(iOrdinal) == 1 ? true : false;

                iOrdinal = sr.GetOrdinal("VideoFile");
                // VideoFile is set before the Video blob is handled, so SaveVideoFile below names
                // the temp copy after this stored file name.
                VideoFile = sr.GetString(iOrdinal);

                iOrdinal = sr.GetOrdinal("VideoLeft");
                VideoLeft = sr.GetInt32(iOrdinal);

                iOrdinal = sr.GetOrdinal("VideoTop");
                VideoTop = sr.GetInt32(iOrdinal);

                iOrdinal = sr.GetOrdinal("VideoWidth");
                VideoWidth = sr.GetInt32(iOrdinal);

                iOrdinal = sr.GetOrdinal("VideoHeight");
                VideoHeight = sr.GetInt32(iOrdinal);

                iOrdinal = sr.GetOrdinal("VideoAngle");
                VideoAngle = sr.GetDouble(iOrdinal);

                iOrdinal = sr.GetOrdinal("VideoOpacity");
                VideoOpacity = sr.GetDouble(iOrdinal);

                iOrdinal = sr.GetOrdinal("VideoMaskEnabled");
                VideoMaskEnabled = sr.GetInt32(iOrdinal) == 1 ? true : false;

                // A NULL blob leaves the existing image property unchanged rather than clearing
                // it, so reusing one object across rows keeps an image from an earlier row when a
                // later row has none.
                byte[] photo = null;
                iOrdinal = sr.GetOrdinal("BackPicture");
                if (sr.GetValue(iOrdinal) != System.DBNull.Value)
                {
                    photo = (byte[])sr.GetValue(iOrdinal);
                    this.BackPicture = ByteToBitmapImage(photo);
                }

                iOrdinal = sr.GetOrdinal("PictureMaskPicture");
                if (sr.GetValue(iOrdinal) != System.DBNull.Value)
                {
                    photo = (byte[])sr.GetValue(iOrdinal);
                    this.PictureMaskPicture = ByteToBitmapImage(photo);
                }

                iOrdinal = sr.GetOrdinal("FramePicture");
                if (sr.GetValue(iOrdinal) != System.DBNull.Value)
                {
                    photo = (byte[])sr.GetValue(iOrdinal);
                    this.FramePicture = ByteToBitmapImage(photo);
                }

                iOrdinal = sr.GetOrdinal("VideoMaskPicture");
                if (sr.GetValue(iOrdinal) != System.DBNull.Value)
                {
                    photo = (byte[])sr.GetValue(iOrdinal);
                    this.VideoMaskPicture = ByteToBitmapImage(photo);
                }

                // The video bytes are written to the temp folder on every load that finds a
                // non-NULL Video column; GetTempVideoPath then returns that copy or "" if the
                // write failed.
                iOrdinal = sr.GetOrdinal("Video");
                if (sr.GetValue(iOrdinal) != System.DBNull.Value)
                {
                    byte[] buffer = (byte[])sr.GetValue(iOrdinal);
                    SaveVideoFile(buffer);
                }

                // Runs only for a row that was read, after all scene columns and blobs have been
                // applied.
                LoadEllipsePicture();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Ends the result set opened by a query method; an already closed reader is left alone.
        /// </summary>
        public void CloseReader()
        {
            if (!sr.IsClosed)
                sr.Close();
        }

        /// <summary>
        /// Opens a reader over every Scene row in database order for LoadScene to walk; it replaces
        /// any reader previously held in sr without closing it.
        /// </summary>
        public void QueryAllScenes()
        {
            SQLiteCommand sqlCommand = new SQLiteCommand(LicenseStore.Connection);
            string SQL = "select * from Scene";
            sqlCommand.CommandText = SQL;
            sr = sqlCommand.ExecuteReader();
        }

        /// <summary>
        /// Opens a reader limited to one ID. The integer is formatted into the SQL text, so
        /// LoadScene then returns true once if that ID exists and false otherwise.
        /// </summary>
        public void QuerySceneById(int sceneid)
        {
            string SQL = "select * from Scene";
            SQL += " where ID=" + sceneid.ToString();
            SQLiteCommand sqlCommand = new SQLiteCommand(LicenseStore.Connection);
            sqlCommand.CommandText = SQL;
            sr = sqlCommand.ExecuteReader();
        }
        /// <summary>
        /// Removes every Scene row and returns the count SQLite reports as deleted, which is 0 for
        /// an empty table.
        /// </summary>
        public int DeleteAllScenes()
        {
            string SQL = "delete from Scene";
            SQLiteCommand sqlCommand = new SQLiteCommand(LicenseStore.Connection);
            sqlCommand.CommandText = SQL;
            return sqlCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Points the shared reader at DynamicText rows for the given scene. LoadScene reads Scene
        /// column names, so this reader is meant for code that reads DynamicText columns.
        /// </summary>
        public void QueryDynamicText(int sceneid)
        {
            string SQL = "select * from DynamicText";
            SQL += " where SceneID=" + sceneid.ToString();
            SQLiteCommand sqlCommand = new SQLiteCommand(LicenseStore.Connection);
            sqlCommand.CommandText = SQL;
            sr = sqlCommand.ExecuteReader();
        }

        /// <summary>
        /// Returns the highest scene ID, or 0 when the table is empty. Example: IDs 1, 2 and 5 give
        /// 5. It reuses and then closes sr, so calling it between QueryAllScenes and the last
        /// LoadScene ends that walk.
        /// </summary>
        public int GetLastSceneId()
        {
            int iMax = 0;
            int iOrdinal = 0;
            // ifnull turns the NULL that max gives on an empty table into 0, so the IsDBNull
            // branch below is a second guard for the same case.
            string SQL = "select ifnull(max(ID),0) as maxid from Scene";
            SQLiteCommand sqlCommand = new SQLiteCommand(LicenseStore.Connection);
            sqlCommand.CommandText = SQL;
            sr = sqlCommand.ExecuteReader();
            if (sr.Read())
            {
                iOrdinal = sr.GetOrdinal("maxid");
                if (!sr.IsDBNull(iOrdinal))
                {
                    iMax = sr.GetInt32(iOrdinal);
                }
            }
            // The reader is closed here, so CloseReader afterwards finds it closed and does
            // nothing.
            sr.Close();
            return iMax;
        }
    }
}

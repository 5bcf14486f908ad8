/*
 * Holds every photo booth setting in plain fields and moves the whole set to and from one row of a
 * SQLite table reached through App.ConnectionProject. Loading takes three calls that share the
 * reader field: OpenReader runs the select, LoadRecord copies the first row into the fields and
 * rebuilds the images and a temporary video file, and CloseReader releases the reader. Saving goes
 * through SaveRecord, which loads the same select into a DataSet, edits or appends one row
 * depending on NewRecord, and lets a data adapter write it back. All SQL text and all column and
 * parameter names come from StringLookup.ResourceStrings by numeric key, and the scalar columns
 * use the same keys when saving and loading.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Media.Imaging;
using System.Windows.Forms;
using System.Windows;
using System.Data;
using System.Data.SQLite;
using Client;
using PhotoBooth;

namespace PhotoBooth
{
    /// <summary>
    /// Mutable settings container. A new instance carries the constructor defaults until LoadRecord
    /// overwrites them. No property setter validates or converts its value, so coordinates, angles,
    /// opacities, JPEG qualities and indexes keep whatever callers assign and are stored unchanged.
    /// </summary>
    class BoothSettings
    {
        /// <summary>
        /// Forward-only reader shared by OpenReader, LoadRecord and CloseReader. It stays null
        /// until OpenReader runs, so calling LoadRecord or CloseReader first throws
        /// NullReferenceException. The order must be OpenReader, then LoadRecord, then CloseReader.
        /// </summary>
        private SQLiteDataReader reader;

        #region RecordState
        /// <summary>
        /// Chooses how SaveRecord writes. When true, a new DataRow is appended, so the adapter runs
        /// its insert command. When false, the first row returned by the select is edited, so the
        /// adapter runs its update command. Nothing in this class ever sets it, so it stays false
        /// unless a caller changes it.
        /// </summary>
        private bool newRecord;
        /// <summary>
        /// Must be set before SaveRecord is called. LoadRecord does not change it, even when it
        /// finds no row.
        /// </summary>
        public bool NewRecord
        {
            get { return newRecord; }
            set { newRecord = value; }
        }
        #endregion
        #region Password
        /// <summary>
        /// Saved through a string parameter declared with size 255 and read back with GetString. It
        /// starts as an empty string, so a fresh instance saves empty text here and not null.
        /// </summary>
        private string password;
        public string Password
        {
            get { return password; }
            set { password = value; }
        }
        #endregion
        #region SaveFolder
        /// <summary>
        /// Saved and loaded as text in the same way as Password. The class only stores the value
        /// and never checks that the folder exists.
        /// </summary>
        private string saveFolder;
        public string SaveFolder
        {
            get { return saveFolder; }
            set { saveFolder = value; }
        }
        #endregion
        #region BackPicture
        /// <summary>
        /// SaveRecord encodes it to PNG bytes with ImageToBytes, and a null image leaves its blob
        /// parameter null. LoadRecord rebuilds it with BytesToImage only when the stored value is
        /// not DBNull. Otherwise the bitmap already held by this instance stays.
        /// </summary>
        private BitmapImage backPicture;
        public BitmapImage BackPicture
        {
            get { return backPicture; }
            set { backPicture = value; }
        }
        #endregion
        #region BackColor
        /// <summary>
        /// Kept as text, not as a color object. Its save parameter is declared as a string of size
        /// 16, the same size used for the time color and for the eight write colors.
        /// </summary>
        private string backColor;
        public string BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }
        #endregion
        #region FullScreen
        /// <summary>
        /// Saved as 1 for true and 0 for false. On load only a stored 1 gives true, so 0, 2 and -1
        /// all read back as false.
        /// </summary>
        private bool fullScreen;
        public bool FullScreen
        {
            get { return fullScreen; }
            set { fullScreen = value; }
        }
        #endregion
        #region WindowLeft
        /// <summary>
        /// The four window values are plain integers saved through Int32 parameters of size 4 and
        /// read with GetInt32. No bounds are applied, so negative or very large values go through a
        /// save and a load unchanged. All four start at 0.
        /// </summary>
        private int windowLeft;
        public int WindowLeft
        {
            get { return windowLeft; }
            set { windowLeft = value; }
        }
        #endregion
        #region WindowTop
        private int windowTop;
        public int WindowTop
        {
            get { return windowTop; }
            set { windowTop = value; }
        }
        #endregion
        #region WindowWidth
        private int windowWidth;
        public int WindowWidth
        {
            get { return windowWidth; }
            set { windowWidth = value; }
        }
        #endregion
        #region WindowHeight
        private int windowHeight;
        public int WindowHeight
        {
            get { return windowHeight; }
            set { windowHeight = value; }
        }
        #endregion
        #region WebcamEnabled
        /// <summary>
        /// The constructor sets it to true, unlike most flags. It is saved as 1 or 0 and loaded as
        /// true only when the stored value is 1.
        /// </summary>
        private bool webcamEnabled;
        public bool WebcamEnabled
        {
            get { return webcamEnabled; }
            set { webcamEnabled = value; }
        }
        #endregion
        #region WebcamIndex
        /// <summary>
        /// Stored and loaded as a plain integer. Nothing here checks it against a count of devices.
        /// </summary>
        private int webcamIndex;
        public int WebcamIndex
        {
            get { return webcamIndex; }
            set { webcamIndex = value; }
        }
        #endregion
        #region ResolutionWidth
        /// <summary>
        /// Starts at 640, with ResolutionHeight at 480. ResolutionIndex is stored in its own
        /// column, so nothing here keeps the index in agreement with the width and height.
        /// </summary>
        private int resolutionWidth;
        public int ResolutionWidth
        {
            get { return resolutionWidth; }
            set { resolutionWidth = value; }
        }
        #endregion
        #region ResolutionHeight
        private int resolutionHeight;
        public int ResolutionHeight
        {
            get { return resolutionHeight; }
            set { resolutionHeight = value; }
        }
        #endregion
        #region ResolutionIndex
        /// <summary>
        /// A separate integer column that starts at 0. Saving or loading it does not change
        /// ResolutionWidth or ResolutionHeight.
        /// </summary>
        private int resolutionIndex;
        public int ResolutionIndex
        {
            get { return resolutionIndex; }
            set { resolutionIndex = value; }
        }
        #endregion
        #region PhotoLeft
        /// <summary>
        /// PhotoLeft and PhotoTop start at 0. PhotoWidth and PhotoHeight start at 640 and 480, the
        /// same as the resolution defaults. All four are Int32 columns.
        /// </summary>
        private int photoLeft;
        public int PhotoLeft
        {
            get { return photoLeft; }
            set { photoLeft = value; }
        }
        #endregion
        #region PhotoTop
        private int photoTop;
        public int PhotoTop
        {
            get { return photoTop; }
            set { photoTop = value; }
        }
        #endregion
        #region PhotoWidth
        private int photoWidth;
        public int PhotoWidth
        {
            get { return photoWidth; }
            set { photoWidth = value; }
        }
        #endregion
        #region PhotoHeight
        private int photoHeight;
        public int PhotoHeight
        {
            get { return photoHeight; }
            set { photoHeight = value; }
        }
        #endregion
        #region PhotoAngle
        /// <summary>
        /// Angle and opacity are doubles saved through Double parameters of size 8 and read back
        /// with GetDouble. Both start at 0, so a fresh instance that is saved without changes
        /// stores an opacity of 0.
        /// </summary>
        private double photoAngle;
        public double PhotoAngle
        {
            get { return photoAngle; }
            set { photoAngle = value; }
        }
        #endregion
        #region PhotoOpacity
        private double photoOpacity;
        public double PhotoOpacity
        {
            get { return photoOpacity; }
            set { photoOpacity = value; }
        }
        #endregion
        #region PhotoRotationEnabled
        /// <summary>
        /// On load it becomes true only when the stored integer is exactly 1. On save the bool
        /// value itself is put into the row column.
        /// </summary>
        private bool photoRotationEnabled;
        public bool PhotoRotationEnabled
        {
            get { return photoRotationEnabled; }
            set { photoRotationEnabled = value; }
        }
        #endregion
        #region PhotoRotationMaxAngle
        /// <summary>
        /// A double that is saved and loaded like PhotoAngle. Nothing in this class ties it to
        /// PhotoRotationEnabled or limits its range.
        /// </summary>
        private double photoRotationMaxAngle;
        public double PhotoRotationMaxAngle
        {
            get { return photoRotationMaxAngle; }
            set { photoRotationMaxAngle = value; }
        }
        #endregion
        #region PhotoMaskEnabled
        /// <summary>
        /// Saved as 1 or 0, in a column separate from the mask bitmap. A mask image can therefore
        /// stay stored while this flag is false.
        /// </summary>
        private bool photoMaskEnabled;
        public bool PhotoMaskEnabled
        {
            get { return photoMaskEnabled; }
            set { photoMaskEnabled = value; }
        }
        #endregion
        #region PhotoMaskPicture
        /// <summary>
        /// Goes through the same PNG round trip as BackPicture: ImageToBytes on save and
        /// BytesToImage on load. A DBNull column keeps the previous bitmap.
        /// </summary>
        private BitmapImage photoMaskPicture;
        public BitmapImage PhotoMaskPicture
        {
            get { return photoMaskPicture; }
            set { photoMaskPicture = value; }
        }
        #endregion
        #region FrameEnabled
        /// <summary>
        /// Loaded as true only for a stored 1. On save the bool itself is put into the row, as with
        /// PhotoRotationEnabled.
        /// </summary>
        private bool frameEnabled;
        public bool FrameEnabled
        {
            get { return frameEnabled; }
            set { frameEnabled = value; }
        }
        #endregion
        #region FramePicture
        /// <summary>
        /// Stored as a PNG blob through its own parameter, and restored only when the column is not
        /// DBNull.
        /// </summary>
        private BitmapImage framePicture;
        public BitmapImage FramePicture
        {
            get { return framePicture; }
            set { framePicture = value; }
        }
        #endregion
        #region FrameOpacity
        /// <summary>
        /// A double column read with GetDouble. It starts at 0 like the other opacities.
        /// </summary>
        private double frameOpacity;
        public double FrameOpacity
        {
            get { return frameOpacity; }
            set { frameOpacity = value; }
        }
        #endregion
        #region TimeEnabled
        /// <summary>
        /// Loaded as true only when the stored integer is 1. On save the bool itself is placed in
        /// the row.
        /// </summary>
        private bool timeEnabled;
        public bool TimeEnabled
        {
            get { return timeEnabled; }
            set { timeEnabled = value; }
        }
        #endregion
        #region TimeFormat
        /// <summary>
        /// Format text kept exactly as entered. It starts empty and is saved through a string
        /// parameter declared with size 255.
        /// </summary>
        private string timeFormat;
        public string TimeFormat
        {
            get { return timeFormat; }
            set { timeFormat = value; }
        }
        #endregion
        #region TimeLeft
        /// <summary>
        /// TimeLeft and TimeTop are Int32 columns that start at 0, with no range check.
        /// </summary>
        private int timeLeft;
        public int TimeLeft
        {
            get { return timeLeft; }
            set { timeLeft = value; }
        }
        #endregion
        #region TimeTop
        private int timeTop;
        public int TimeTop
        {
            get { return timeTop; }
            set { timeTop = value; }
        }
        #endregion
        #region TimeAngle
        /// <summary>
        /// A double column saved through a Double parameter and restored with GetDouble.
        /// </summary>
        private double timeAngle;
        public double TimeAngle
        {
            get { return timeAngle; }
            set { timeAngle = value; }
        }
        #endregion
        #region TimeColor
        /// <summary>
        /// Color text with a declared parameter size of 16, like BackColor. It starts empty.
        /// </summary>
        private string timeColor;
        public string TimeColor
        {
            get { return timeColor; }
            set { timeColor = value; }
        }
        #endregion
        #region TimeFontName
        /// <summary>
        /// Font name text saved with a declared size of 255. It starts empty, and this class never
        /// checks that the font exists.
        /// </summary>
        private string timeFontName;
        public string TimeFontName
        {
            get { return timeFontName; }
            set { timeFontName = value; }
        }
        #endregion
        #region TimeFontSize
        /// <summary>
        /// A double that starts at 0. The class applies no minimum size.
        /// </summary>
        private double timeFontSize;
        public double TimeFontSize
        {
            get { return timeFontSize; }
            set { timeFontSize = value; }
        }
        #endregion
        #region TimeFontBold
        /// <summary>
        /// Bold and italic are loaded as true only for a stored 1, and on save the bool values are
        /// put into the row as they are.
        /// </summary>
        private bool timeFontBold;
        public bool TimeFontBold
        {
            get { return timeFontBold; }
            set { timeFontBold = value; }
        }
        #endregion
        #region TimeFontItalic
        private bool timeFontItalic;
        public bool TimeFontItalic
        {
            get { return timeFontItalic; }
            set { timeFontItalic = value; }
        }
        #endregion
        #region SelectThemeEnabled
        /// <summary>
        /// Loaded from an integer column as true only for 1. It is stored next to ThemeFile, but
        /// nothing here links the two.
        /// </summary>
        private bool selectThemeEnabled;
        public bool SelectThemeEnabled
        {
            get { return selectThemeEnabled; }
            set { selectThemeEnabled = value; }
        }
        #endregion
        #region ThemeFile
        /// <summary>
        /// File name or path text saved with a declared size of 255. It starts empty, and the class
        /// never opens the file.
        /// </summary>
        private string themeFile;
        public string ThemeFile
        {
            get { return themeFile; }
            set { themeFile = value; }
        }
        #endregion
        #region VideoEnabled
        /// <summary>
        /// Loaded as true only when the stored integer is 1. It does not control whether SaveRecord
        /// reads the video file; only a non-empty VideoFile does that.
        /// </summary>
        private bool videoEnabled;
        public bool VideoEnabled
        {
            get { return videoEnabled; }
            set { videoEnabled = value; }
        }
        #endregion
        #region VideoFile
        /// <summary>
        /// When saving, this is treated as a path: SaveRecord reads the file at it into the video
        /// blob whenever the text is non-empty, and stores only the part after the last separator
        /// as the name column. LoadRecord replaces it with that stored name, and WriteTempVideo
        /// then uses the name inside the temporary folder.
        /// </summary>
        private string videoFile;
        public string VideoFile
        {
            get { return videoFile; }
            set { videoFile = value; }
        }
        #endregion
        #region tempVideoFile
        /// <summary>
        /// Path of the copy written by WriteTempVideo during LoadRecord. It starts empty and stays
        /// empty until a load finds video bytes or SetTempVideoPath is called. SaveRecord never
        /// writes it to the table.
        /// </summary>
        private string tempVideoFile;
        /// <summary>
        /// Returns the last path set by WriteTempVideo or SetTempVideoPath, or an empty string.
        /// </summary>
        public string GetTempVideoPath()
        {
            return tempVideoFile;
        }
        /// <summary>
        /// Changes the path only in memory. The next LoadRecord that finds video bytes overwrites
        /// it.
        /// </summary>
        public void SetTempVideoPath(string path)
        {
            tempVideoFile = path;
        }
        #endregion
        #region VideoLeft
        /// <summary>
        /// VideoLeft, VideoTop, VideoWidth and VideoHeight are Int32 columns that all start at 0,
        /// unlike the photo size, which starts at 640 by 480.
        /// </summary>
        private int videoLeft;
        public int VideoLeft
        {
            get { return videoLeft; }
            set { videoLeft = value; }
        }
        #endregion
        #region VideoTop
        private int videoTop;
        public int VideoTop
        {
            get { return videoTop; }
            set { videoTop = value; }
        }
        #endregion
        #region VideoWidth
        private int videoWidth;
        public int VideoWidth
        {
            get { return videoWidth; }
            set { videoWidth = value; }
        }
        #endregion
        #region VideoHeight
        private int videoHeight;
        public int VideoHeight
        {
            get { return videoHeight; }
            set { videoHeight = value; }
        }
        #endregion
        #region VideoAngle
        /// <summary>
        /// Video angle and opacity are doubles that start at 0 and are saved and read as Double
        /// columns.
        /// </summary>
        private double videoAngle;
        public double VideoAngle
        {
            get { return videoAngle; }
            set { videoAngle = value; }
        }
        #endregion
        #region VideoOpacity
        private double videoOpacity;
        public double VideoOpacity
        {
            get { return videoOpacity; }
            set { videoOpacity = value; }
        }
        #endregion
        #region VideoMaskEnabled
        /// <summary>
        /// Saved as 1 or 0 and loaded as true only for 1, in a column separate from the video mask
        /// bitmap.
        /// </summary>
        private bool videoMaskEnabled;
        public bool VideoMaskEnabled
        {
            get { return videoMaskEnabled; }
            set { videoMaskEnabled = value; }
        }
        #endregion
        #region VideoMaskPicture
        /// <summary>
        /// SaveRecord reads this through the VideoMaskPicture property, while it reads the other
        /// images through their fields. The property only returns the field, so the result is the
        /// same.
        /// </summary>
        private BitmapImage videoMaskPicture;
        public BitmapImage VideoMaskPicture
        {
            get { return videoMaskPicture; }
            set { videoMaskPicture = value; }
        }
        #endregion
        #region WriteEnabled
        /// <summary>
        /// Loaded as true only for a stored 1. On save the bool itself goes into the row.
        /// </summary>
        private bool writeEnabled;
        public bool WriteEnabled
        {
            get { return writeEnabled; }
            set { writeEnabled = value; }
        }
        #endregion
        #region WriteWidth
        /// <summary>
        /// WriteWidth, WriteHeight and StylusTip are plain Int32 columns that start at 0, with no
        /// bounds applied here.
        /// </summary>
        private int writeWidth;
        public int WriteWidth
        {
            get { return writeWidth; }
            set { writeWidth = value; }
        }
        #endregion
        #region WriteHeight
        private int writeHeight;
        public int WriteHeight
        {
            get { return writeHeight; }
            set { writeHeight = value; }
        }
        #endregion
        #region StylusTip
        private int stylusTip;
        public int StylusTip
        {
            get { return stylusTip; }
            set { stylusTip = value; }
        }
        #endregion
        #region WriteColor1
        /// <summary>
        /// The eight write colors are independent strings, each with a declared parameter size of
        /// 16 and an empty starting value. DefaultWriteColorIndex is a separate integer, and
        /// nothing here limits it to the number of colors.
        /// </summary>
        private string writeColor1;
        public string WriteColor1
        {
            get { return writeColor1; }
            set { writeColor1 = value; }
        }
        #endregion
        #region WriteColor2
        private string writeColor2;
        public string WriteColor2
        {
            get { return writeColor2; }
            set { writeColor2 = value; }
        }
        #endregion
        #region WriteColor3
        private string writeColor3;
        public string WriteColor3
        {
            get { return writeColor3; }
            set { writeColor3 = value; }
        }
        #endregion
        #region WriteColor4
        private string writeColor4;
        public string WriteColor4
        {
            get { return writeColor4; }
            set { writeColor4 = value; }
        }
        #endregion
        #region WriteColor5
        private string writeColor5;
        public string WriteColor5
        {
            get { return writeColor5; }
            set { writeColor5 = value; }
        }
        #endregion
        #region WriteColor6
        private string writeColor6;
        public string WriteColor6
        {
            get { return writeColor6; }
            set { writeColor6 = value; }
        }
        #endregion
        #region WriteColor7
        private string writeColor7;
        public string WriteColor7
        {
            get { return writeColor7; }
            set { writeColor7 = value; }
        }
        #endregion
        #region WriteColor8
        private string writeColor8;
        public string WriteColor8
        {
            get { return writeColor8; }
            set { writeColor8 = value; }
        }
        #endregion
        #region DefaultWriteColorIndex
        /// <summary>
        /// Stored and loaded as a raw integer that starts at 0. Whether that value counts from 0 or
        /// from 1 is not fixed by this class.
        /// </summary>
        private int defaultWriteColorIndex;
        public int DefaultWriteColorIndex
        {
            get { return defaultWriteColorIndex; }
            set { defaultWriteColorIndex = value; }
        }
        #endregion
        #region SeatGuideEnabled
        /// <summary>
        /// Loaded as true only for a stored 1. On save the bool itself is placed in the row.
        /// </summary>
        private bool seatGuideEnabled;
        public bool SeatGuideEnabled
        {
            get { return seatGuideEnabled; }
            set { seatGuideEnabled = value; }
        }
        #endregion
        #region PhotoJpegQuality
        /// <summary>
        /// PhotoJpegQuality and WindowJpegQuality are plain integers that start at 0. No clamping
        /// happens here, so any valid range must be enforced wherever the values are used.
        /// </summary>
        private int photoJpegQuality;
        public int PhotoJpegQuality
        {
            get { return photoJpegQuality; }
            set { photoJpegQuality = value; }
        }
        #endregion
        #region WindowJpegQuality
        private int windowJpegQuality;
        public int WindowJpegQuality
        {
            get { return windowJpegQuality; }
            set { windowJpegQuality = value; }
        }
        #endregion
        #region PhotoFileRequired
        /// <summary>
        /// Starts true, like WindowFileRequired and InkFileRequired. All three are saved as 1 or 0
        /// and loaded as true only for 1.
        /// </summary>
        private bool photoFileRequired;
        public bool PhotoFileRequired
        {
            get { return photoFileRequired; }
            set { photoFileRequired = value; }
        }
        #endregion
        #region WindowFileRequired
        private bool windowFileRequired;
        public bool WindowFileRequired
        {
            get { return windowFileRequired; }
            set { windowFileRequired = value; }
        }
        #endregion
        #region InkFileRequired
        private bool inkFileRequired;
        public bool InkFileRequired
        {
            get { return inkFileRequired; }
            set { inkFileRequired = value; }
        }
        #endregion
        #region InputMode
        /// <summary>
        /// Stored as a raw integer that starts at 0. The class gives no meaning to its values.
        /// </summary>
        private int inputMode;
        public int InputMode
        {
            get { return inputMode; }
            set { inputMode = value; }
        }
        #endregion
        #region SaveSuccessfullMessage
        /// <summary>
        /// Starts true in the constructor. It is saved as 1 or 0 and loaded as true only for a
        /// stored 1.
        /// </summary>
        private bool saveSuccessfullMessage;
        public bool SaveSuccessfullMessage
        {
            get { return saveSuccessfullMessage; }
            set { saveSuccessfullMessage = value; }
        }
        #endregion
        #region PassportPhotoEnabled
        /// <summary>
        /// Its column uses lookup key 278, which is the last scalar column both in the save row and
        /// in LoadRecord. It starts false.
        /// </summary>
        private bool passportPhotoEnabled;
        public bool PassportPhotoEnabled
        {
            get { return passportPhotoEnabled; }
            set { passportPhotoEnabled = value; }
        }
        #endregion

        #region method ImageToBytes
        /// <summary>
        /// Encodes one bitmap as a single-frame PNG in a memory stream and returns the stream's
        /// byte array for storage as a blob. BytesToImage is the matching decoder used on load. A
        /// null image must not reach this method, and SaveRecord checks for null before each call.
        /// </summary>
        private byte[] ImageToBytes(BitmapImage image)
        {
            MemoryStream stream = new MemoryStream();

            PngBitmapEncoder encoder = new PngBitmapEncoder();
            // BitmapFrame.Create wraps the BitmapImage as the single frame that the encoder
            // writes.
            encoder.Frames.Add(BitmapFrame.Create(image));
            encoder.Save(stream);

            // GetBuffer hands back the stream's own array without copying it.
            byte[] bytes = stream.GetBuffer();
            return bytes;
        }
        #endregion
        #region method BytesToImage
        /// <summary>
        /// Wraps the stored bytes in a MemoryStream and hands it to a new BitmapImage between
        /// BeginInit and EndInit. The stream is not disposed, so it stays readable for the image
        /// after this method returns. The decoder picks the format from the bytes themselves, so
        /// the PNG data written by ImageToBytes loads back.
        /// </summary>
        private BitmapImage BytesToImage(byte[] bytes)
        {
            MemoryStream stream = new System.IO.MemoryStream(bytes);

            BitmapImage image = new BitmapImage();
            // StreamSource must be assigned between BeginInit and EndInit, because the image takes
            // up its source when EndInit runs.
            image.BeginInit();
            image.StreamSource = stream;
            image.EndInit();
            return image;
        }
        #endregion
        #region ReadFileBytes
        /// <summary>
        /// Reads a whole file into a byte array sized from the stream length. It loops because one
        /// Read call may return fewer bytes than requested. Example: for a 10-byte file, if the
        /// first Read returns 6, the next call asks for the remaining 4 at offset 6, and the call
        /// after that returns 0 and ends the loop. An empty file yields an empty array. A missing
        /// file throws from the FileStream constructor before any buffer is made.
        /// </summary>
        public static byte[] ReadFileBytes(string path)
        {
            byte[] buffer = null;
            using (FileStream br = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                try
                {
                    // The long length is cast to int, so only files shorter than int.MaxValue
                    // bytes give a usable buffer size.
                    int bytesToRead = (int)br.Length;
                    buffer = new byte[bytesToRead];
                    int numBytesRead = 0;
                    int n;
                    // Each pass asks for only the bytes still missing, at the current offset, so
                    // the buffer can never overrun. A return of 0 means end of file.
                    while ((n = br.Read(buffer, numBytesRead, bytesToRead - numBytesRead)) > 0)
                    {
                        numBytesRead += n;
                    }
                }
                finally
                {
                    br.Close();
                    br.Dispose();
                }
            }
            return buffer;
        }
        #endregion
        #region method WriteTempVideo
        /// <summary>
        /// Writes the video bytes to the system temporary folder under the current videoFile name
        /// and stores the full path in tempVideoFile. GetTempPath ends with a directory separator,
        /// so plain concatenation forms the path. LoadRecord sets videoFile before it calls this
        /// method, so the file takes the name from the row being loaded.
        /// </summary>
        private void WriteTempVideo(byte[] data)
        {
            tempVideoFile = System.IO.Path.GetTempPath() + videoFile;
            // FileMode.Create replaces any existing file with this name, so loading twice
            // overwrites the earlier temporary copy instead of failing.
            using (BinaryWriter writer = new BinaryWriter(File.Open(tempVideoFile, FileMode.Create)))
            {
                writer.Write(data);
                writer.Close();
                writer.Dispose();
            }
        }
        #endregion
        #region method SaveRecord
        /// <summary>
        /// Writes the current field values to the settings table through a SQLiteDataAdapter. It
        /// fills a DataSet with the same select that OpenReader runs, edits or appends one DataRow,
        /// and calls Update. Update sends added rows to InsertCommand and modified rows to
        /// UpdateCommand. Scalar parameters carry a source column, so their values are taken from
        /// the row when Update runs. The five blob parameters have no source column and get their
        /// values directly. The method returns true when it completes; a failure such as a missing
        /// video file or an empty table raises an exception instead.
        /// </summary>
        public bool SaveRecord()
        {
            string sql = StringLookup.ResourceStrings.GetString(22908);
            // Passing the select command to the adapter's constructor makes it the SelectCommand
            // used by Fill. Both the command and the adapter are disposed when the using blocks
            // end.
            SQLiteCommand command = new SQLiteCommand(App.ConnectionProject);
            command.CommandText = sql;
            using (command)
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(command))
            {



                // Each image is converted to PNG bytes only when it is present. A null image
                // leaves the parameter value null, so no image bytes are written for that picture.
                SQLiteParameter backPictureParameter = new SQLiteParameter(StringLookup.ResourceStrings.GetString(22960));
                byte[] backPictureBytes = null;
                if (backPicture != null)
                {
                    backPictureBytes = ImageToBytes(backPicture);
                }
                backPictureParameter.Value = backPictureBytes;



                SQLiteParameter framePictureParameter = new SQLiteParameter(StringLookup.ResourceStrings.GetString(22988));
                byte[] framePictureBytes = null;
                if (framePicture != null)
                {
                    framePictureBytes = ImageToBytes(framePicture);
                }
                framePictureParameter.Value = framePictureBytes;


                SQLiteParameter photoMaskParameter = new SQLiteParameter(StringLookup.ResourceStrings.GetString(23018));
                byte[] photoMaskBytes = null;
                if (photoMaskPicture != null)
                {
                    photoMaskBytes = ImageToBytes(photoMaskPicture);
                }
                photoMaskParameter.Value = photoMaskBytes;


                // The video mask is read through its property. That property returns the same
                // field, so this matches how the other images are handled.
                SQLiteParameter videoMaskParameter = new SQLiteParameter(StringLookup.ResourceStrings.GetString(23056));
                byte[] videoMaskBytes = null;
                if (VideoMaskPicture != null)
                {
                    videoMaskBytes = ImageToBytes(VideoMaskPicture);
                }
                videoMaskParameter.Value = videoMaskBytes;


                // Whenever videoFile is non-empty, the video blob is filled from the file at that
                // path, so the file must exist at save time or ReadFileBytes throws. Example: with
                // videoFile empty the Length test fails, ReadFileBytes is never called, and the
                // parameter stays null.
                SQLiteParameter videoParameter = new SQLiteParameter(StringLookup.ResourceStrings.GetString(23094));
                byte[] videoBytes = null;
                if (videoFile.Length > 0)
                {
                    videoBytes = ReadFileBytes(videoFile);
                }
                videoParameter.Value = videoBytes;


                // Insert command. Each scalar parameter pairs a parameter-name key with a DbType,
                // a size and a source-column key. The source-column keys are the same keys used
                // further down to fill the row, which is how the adapter finds each value. The
                // blob parameters are appended after all the scalar ones.
                adapter.InsertCommand = new SQLiteCommand(
                    StringLookup.ResourceStrings.GetString(23110), App.ConnectionProject);
                // Text columns such as the password, the folder, the time format, the font name,
                // the theme and the video name use String with size 255. The color columns use
                // String with size 16.
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(27416), DbType.String, 255, StringLookup.ResourceStrings.GetString(27438));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(27458), DbType.String, 255, StringLookup.ResourceStrings.GetString(27484));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(27508), DbType.String, 16, StringLookup.ResourceStrings.GetString(27532));
                // Integer and flag columns use Int32 with size 4, and angle, opacity and font-size
                // columns use Double with size 8. These match the GetInt32 and GetDouble calls in
                // LoadRecord.
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(27554), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(27580));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(27604), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(27630));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(27654), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(27678));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(27700), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(27728));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(27754), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(27784));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(27812), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(27844));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(27874), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(27902));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(27928), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(27964));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(27998), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(28036));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(28072), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(28108));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(28142), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(28166));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(28188), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(28210));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(28230), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(28256));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(28280), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(28308));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(28334), DbType.Double, 8, StringLookup.ResourceStrings.GetString(28360));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(28384), DbType.Double, 8, StringLookup.ResourceStrings.GetString(28414));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(28442), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(28488));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(28532), DbType.Double, 8, StringLookup.ResourceStrings.GetString(28580));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(28626), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(28664));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(28700), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(28730));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(28758), DbType.Double, 8, StringLookup.ResourceStrings.GetString(28788));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(28816), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(28844));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(28870), DbType.String, 255, StringLookup.ResourceStrings.GetString(28896));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(28920), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(28942));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(28962), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(28982));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29000), DbType.Double, 8, StringLookup.ResourceStrings.GetString(29024));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29046), DbType.String, 16, StringLookup.ResourceStrings.GetString(29070));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29092), DbType.String, 255, StringLookup.ResourceStrings.GetString(29122));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29150), DbType.Double, 8, StringLookup.ResourceStrings.GetString(29180));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29208), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(29238));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29266), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(29300));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29332), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(29374));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29414), DbType.String, 255, StringLookup.ResourceStrings.GetString(29438));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29460), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(29490));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29518), DbType.String, 255, StringLookup.ResourceStrings.GetString(29542));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29564), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(29588));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29610), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(29632));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29652), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(29678));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29702), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(29730));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29756), DbType.Double, 8, StringLookup.ResourceStrings.GetString(29782));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29806), DbType.Double, 8, StringLookup.ResourceStrings.GetString(29836));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29864), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(29902));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29938), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(29968));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29996), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(30022));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(30046), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(30074));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(30100), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(30124));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(30146), DbType.String, 16, StringLookup.ResourceStrings.GetString(30174));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(30200), DbType.String, 16, StringLookup.ResourceStrings.GetString(30228));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(30254), DbType.String, 16, StringLookup.ResourceStrings.GetString(30282));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(30308), DbType.String, 16, StringLookup.ResourceStrings.GetString(30336));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(30362), DbType.String, 16, StringLookup.ResourceStrings.GetString(30390));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(30416), DbType.String, 16, StringLookup.ResourceStrings.GetString(30444));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(30470), DbType.String, 16, StringLookup.ResourceStrings.GetString(30498));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(30524), DbType.String, 16, StringLookup.ResourceStrings.GetString(30552));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(30578), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(30628));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(30676), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(30714));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(30750), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(30788));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(30824), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(30864));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(30902), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(30942));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(30980), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(31022));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(31062), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(31098));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(31132), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(31156));
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(31178), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(31228));
                // Source column key 278 is the passport photo flag column, the same key LoadRecord
                // reads last among the scalar values.
                adapter.InsertCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(31276), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(278));
                // The same five blob parameter objects are also added to the update command below,
                // so the values set above reach whichever command Update runs.
                adapter.InsertCommand.Parameters.Add(backPictureParameter);
                adapter.InsertCommand.Parameters.Add(framePictureParameter);
                adapter.InsertCommand.Parameters.Add(photoMaskParameter);
                adapter.InsertCommand.Parameters.Add(videoMaskParameter);
                adapter.InsertCommand.Parameters.Add(videoParameter);


                // Update command. It carries the same scalar parameters and source columns as the
                // insert command, so both commands take identical values from the row, and it ends
                // with the same five blob parameters.
                adapter.UpdateCommand = new SQLiteCommand(
                    StringLookup.ResourceStrings.GetString(31322), App.ConnectionProject);
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(27416), DbType.String, 255, StringLookup.ResourceStrings.GetString(27438));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(27458), DbType.String, 255, StringLookup.ResourceStrings.GetString(27484));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(27508), DbType.String, 16, StringLookup.ResourceStrings.GetString(27532));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(27554), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(27580));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(27604), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(27630));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(27654), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(27678));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(27700), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(27728));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(27754), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(27784));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(27812), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(27844));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(27874), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(27902));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(27928), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(27964));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(27998), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(28036));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(28072), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(28108));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(28142), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(28166));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(28188), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(28210));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29046), DbType.String, 16, StringLookup.ResourceStrings.GetString(29070));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(28230), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(28256));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(28280), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(28308));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(28334), DbType.Double, 8, StringLookup.ResourceStrings.GetString(28360));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(28384), DbType.Double, 8, StringLookup.ResourceStrings.GetString(28414));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(28442), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(28488));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(28532), DbType.Double, 8, StringLookup.ResourceStrings.GetString(28580));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(28626), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(28664));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(28700), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(28730));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(28758), DbType.Double, 8, StringLookup.ResourceStrings.GetString(28788));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(28816), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(28844));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(28870), DbType.String, 255, StringLookup.ResourceStrings.GetString(28896));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(28920), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(28942));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(28962), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(28982));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29000), DbType.Double, 8, StringLookup.ResourceStrings.GetString(29024));

                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29092), DbType.String, 255, StringLookup.ResourceStrings.GetString(29122));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29150), DbType.Double, 8, StringLookup.ResourceStrings.GetString(29180));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29208), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(29238));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29266), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(29300));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29332), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(29374));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29414), DbType.String, 255, StringLookup.ResourceStrings.GetString(29438));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29460), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(29490));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29518), DbType.String, 255, StringLookup.ResourceStrings.GetString(29542));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29564), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(29588));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29610), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(29632));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29652), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(29678));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29702), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(29730));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29756), DbType.Double, 8, StringLookup.ResourceStrings.GetString(29782));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29806), DbType.Double, 8, StringLookup.ResourceStrings.GetString(29836));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29864), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(29902));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29938), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(29968));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(29996), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(30022));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(30046), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(30074));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(30100), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(30124));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(30146), DbType.String, 16, StringLookup.ResourceStrings.GetString(30174));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(30200), DbType.String, 16, StringLookup.ResourceStrings.GetString(30228));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(30254), DbType.String, 16, StringLookup.ResourceStrings.GetString(30282));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(30308), DbType.String, 16, StringLookup.ResourceStrings.GetString(30336));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(30362), DbType.String, 16, StringLookup.ResourceStrings.GetString(30390));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(30416), DbType.String, 16, StringLookup.ResourceStrings.GetString(30444));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(30470), DbType.String, 16, StringLookup.ResourceStrings.GetString(30498));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(30524), DbType.String, 16, StringLookup.ResourceStrings.GetString(30552));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(30578), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(30628));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(30676), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(30714));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(30750), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(30788));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(30824), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(30864));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(30902), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(30942));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(30980), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(31022));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(31062), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(31098));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(31132), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(31156));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(31178), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(31228));
                adapter.UpdateCommand.Parameters.Add(
                    StringLookup.ResourceStrings.GetString(31276), DbType.Int32, 4, StringLookup.ResourceStrings.GetString(278));
                adapter.UpdateCommand.Parameters.Add(backPictureParameter);
                adapter.UpdateCommand.Parameters.Add(framePictureParameter);
                adapter.UpdateCommand.Parameters.Add(photoMaskParameter);
                adapter.UpdateCommand.Parameters.Add(videoMaskParameter);
                adapter.UpdateCommand.Parameters.Add(videoParameter);



                // The DataSet gets a name from the lookup, and this method does not use that name
                // again. Fill opens the connection if needed, runs the select and puts its rows
                // into a new table.
                DataSet dataSet = new DataSet(StringLookup.ResourceStrings.GetString(35462));
                adapter.Fill(dataSet);

                // Table 0 is the table Fill just created. Update later writes back only the rows
                // changed in this table.
                DataTable table = dataSet.Tables[0];

                DataRow row;
                // With NewRecord true, a blank row is appended and gets the Added state, so Update
                // inserts it. Otherwise the first existing row is edited in place and becomes
                // Modified, so Update runs the update command. If the select returns no rows while
                // NewRecord is false, Rows[0] throws IndexOutOfRangeException.
                if (newRecord)
                {
                    row = table.NewRow();
                    table.Rows.Add(row);
                }
                else
                {
                    row = table.Rows[0];
                }

                // Each assignment keys the row by the same lookup key that serves as the matching
                // parameter's source column. If a key here and a source column differ, that value
                // is not picked up on Update.
                row[StringLookup.ResourceStrings.GetString(27438)] =
                    password;
                row[StringLookup.ResourceStrings.GetString(27484)] =
                    saveFolder;
                row[StringLookup.ResourceStrings.GetString(27532)] =
                    backColor;
                // Flags written as 1 or 0 match LoadRecord's test against 1. Example: fullScreen
                // true stores 1 and reads back as true, and false stores 0 and reads back as
                // false.
                row[StringLookup.ResourceStrings.GetString(27580)] =
                    (fullScreen ? 1 : 0);
                row[StringLookup.ResourceStrings.GetString(27630)] =
                    windowLeft;
                row[StringLookup.ResourceStrings.GetString(27678)] =
                    windowTop;
                row[StringLookup.ResourceStrings.GetString(27728)] =
                    windowWidth;
                row[StringLookup.ResourceStrings.GetString(27784)] =
                    windowHeight;
                row[StringLookup.ResourceStrings.GetString(27844)] =
                    (webcamEnabled ? 1 : 0);
                row[StringLookup.ResourceStrings.GetString(27902)] =
                    webcamIndex;
                row[StringLookup.ResourceStrings.GetString(27964)] =
                    resolutionWidth;
                row[StringLookup.ResourceStrings.GetString(28036)] =
                    resolutionHeight;
                row[StringLookup.ResourceStrings.GetString(28108)] =
                    resolutionIndex;
                row[StringLookup.ResourceStrings.GetString(28166)] =
                    photoLeft;
                row[StringLookup.ResourceStrings.GetString(28210)] =
                    photoTop;
                row[StringLookup.ResourceStrings.GetString(28256)] =
                    photoWidth;
                row[StringLookup.ResourceStrings.GetString(28308)] =
                    photoHeight;
                row[StringLookup.ResourceStrings.GetString(28360)] =
                    photoAngle;
                row[StringLookup.ResourceStrings.GetString(28414)] =
                    photoOpacity;
                row[StringLookup.ResourceStrings.GetString(28488)] =
                    photoRotationEnabled;
                row[StringLookup.ResourceStrings.GetString(28580)] =
                    photoRotationMaxAngle;
                row[StringLookup.ResourceStrings.GetString(28664)] =
                    (photoMaskEnabled ? 1 : 0);
                row[StringLookup.ResourceStrings.GetString(28730)] =
                    frameEnabled;
                row[StringLookup.ResourceStrings.GetString(28788)] =
                    frameOpacity;
                row[StringLookup.ResourceStrings.GetString(28844)] =
                    timeEnabled;
                row[StringLookup.ResourceStrings.GetString(28896)] =
                    timeFormat;
                row[StringLookup.ResourceStrings.GetString(28942)] =
                    timeLeft;
                row[StringLookup.ResourceStrings.GetString(28982)] =
                    timeTop;
                row[StringLookup.ResourceStrings.GetString(29024)] =
                    timeAngle;
                row[StringLookup.ResourceStrings.GetString(29070)] =
                    timeColor;
                row[StringLookup.ResourceStrings.GetString(29122)] =
                    timeFontName;
                row[StringLookup.ResourceStrings.GetString(29180)] =
                    timeFontSize;

                row[StringLookup.ResourceStrings.GetString(29238)] =
                    timeFontBold;
                row[StringLookup.ResourceStrings.GetString(29300)] =
                    timeFontItalic;
                row[StringLookup.ResourceStrings.GetString(29374)] =
                    selectThemeEnabled;
                row[StringLookup.ResourceStrings.GetString(29438)] =
                    themeFile;
                row[StringLookup.ResourceStrings.GetString(29490)] =
                    videoEnabled;
                // Only the file-name part of videoFile is stored in this column, through
                // GetFileName. The file's contents go into the separate video blob parameter.
                row[StringLookup.ResourceStrings.GetString(29542)] =
                    GetFileName(videoFile);
                row[StringLookup.ResourceStrings.GetString(29588)] =
                    videoLeft;
                row[StringLookup.ResourceStrings.GetString(29632)] =
                    videoTop;
                row[StringLookup.ResourceStrings.GetString(29678)] =
                    videoWidth;
                row[StringLookup.ResourceStrings.GetString(29730)] =
                    videoHeight;
                row[StringLookup.ResourceStrings.GetString(29782)] =
                    videoAngle;
                row[StringLookup.ResourceStrings.GetString(29836)] =
                    videoOpacity;
                row[StringLookup.ResourceStrings.GetString(29902)] =
                    (videoMaskEnabled ? 1 : 0);
                row[StringLookup.ResourceStrings.GetString(29968)] =
                    writeEnabled;
                row[StringLookup.ResourceStrings.GetString(30022)] =
                    writeWidth;
                row[StringLookup.ResourceStrings.GetString(30074)] =
                    writeHeight;
                row[StringLookup.ResourceStrings.GetString(30124)] =
                    stylusTip;
                row[StringLookup.ResourceStrings.GetString(30174)] =
                    writeColor1;
                row[StringLookup.ResourceStrings.GetString(30228)] =
                    writeColor2;
                row[StringLookup.ResourceStrings.GetString(30282)] =
                    writeColor3;
                row[StringLookup.ResourceStrings.GetString(30336)] =
                    writeColor4;
                row[StringLookup.ResourceStrings.GetString(30390)] =
                    writeColor5;
                row[StringLookup.ResourceStrings.GetString(30444)] =
                    writeColor6;
                row[StringLookup.ResourceStrings.GetString(30498)] =
                    writeColor7;
                row[StringLookup.ResourceStrings.GetString(30552)] =
                    writeColor8;
                row[StringLookup.ResourceStrings.GetString(30628)] =
                    defaultWriteColorIndex;
                row[StringLookup.ResourceStrings.GetString(30714)] =
                    seatGuideEnabled;
                row[StringLookup.ResourceStrings.GetString(30788)] =
                    photoJpegQuality;
                row[StringLookup.ResourceStrings.GetString(30864)] =
                    windowJpegQuality;
                row[StringLookup.ResourceStrings.GetString(30942)] =
                    (photoFileRequired ? 1 : 0);
                row[StringLookup.ResourceStrings.GetString(31022)] =
                    (windowFileRequired ? 1 : 0);
                row[StringLookup.ResourceStrings.GetString(31098)] =
                    (inkFileRequired ? 1 : 0);
                row[StringLookup.ResourceStrings.GetString(31156)] =
                    inputMode;
                row[StringLookup.ResourceStrings.GetString(31228)] =
                    (saveSuccessfullMessage ? 1 : 0);
                row[StringLookup.ResourceStrings.GetString(28896)] =
                    timeFormat;
                row[StringLookup.ResourceStrings.GetString(28942)] =
                    timeLeft;
                row[StringLookup.ResourceStrings.GetString(28982)] =
                    timeTop;
                row[StringLookup.ResourceStrings.GetString(29024)] =
                    timeAngle;
                row[StringLookup.ResourceStrings.GetString(29070)] =
                    timeColor;
                row[StringLookup.ResourceStrings.GetString(29122)] =
                    timeFontName;
                row[StringLookup.ResourceStrings.GetString(29180)] =
                    timeFontSize;

                row[StringLookup.ResourceStrings.GetString(29238)] =
                    timeFontBold;
                row[StringLookup.ResourceStrings.GetString(29300)] =
                    timeFontItalic;
                row[StringLookup.ResourceStrings.GetString(29374)] =
                    selectThemeEnabled;
                row[StringLookup.ResourceStrings.GetString(29438)] =
                    themeFile;
                row[StringLookup.ResourceStrings.GetString(29490)] =
                    videoEnabled;
                row[StringLookup.ResourceStrings.GetString(29542)] =
                    GetFileName(videoFile);
                row[StringLookup.ResourceStrings.GetString(29588)] =
                    videoLeft;
                row[StringLookup.ResourceStrings.GetString(29632)] =
                    videoTop;
                row[StringLookup.ResourceStrings.GetString(29678)] =
                    videoWidth;
                row[StringLookup.ResourceStrings.GetString(29730)] =
                    videoHeight;
                row[StringLookup.ResourceStrings.GetString(29782)] =
                    videoAngle;
                row[StringLookup.ResourceStrings.GetString(29836)] =
                    videoOpacity;
                row[StringLookup.ResourceStrings.GetString(29902)] =
                    (videoMaskEnabled ? 1 : 0);
                row[StringLookup.ResourceStrings.GetString(29968)] =
                    writeEnabled;
                row[StringLookup.ResourceStrings.GetString(30022)] =
                    writeWidth;
                row[StringLookup.ResourceStrings.GetString(30074)] =
                    writeHeight;
                row[StringLookup.ResourceStrings.GetString(30124)] =
                    stylusTip;
                row[StringLookup.ResourceStrings.GetString(30174)] =
                    writeColor1;
                row[StringLookup.ResourceStrings.GetString(30228)] =
                    writeColor2;
                row[StringLookup.ResourceStrings.GetString(30282)] =
                    writeColor3;
                row[StringLookup.ResourceStrings.GetString(30336)] =
                    writeColor4;
                row[StringLookup.ResourceStrings.GetString(30390)] =
                    writeColor5;
                row[StringLookup.ResourceStrings.GetString(30444)] =
                    writeColor6;
                row[StringLookup.ResourceStrings.GetString(30498)] =
                    writeColor7;
                row[StringLookup.ResourceStrings.GetString(30552)] =
                    writeColor8;
                row[StringLookup.ResourceStrings.GetString(30628)] =
                    defaultWriteColorIndex;
                row[StringLookup.ResourceStrings.GetString(30714)] =
                    seatGuideEnabled;
                row[StringLookup.ResourceStrings.GetString(30788)] =
                    photoJpegQuality;
                row[StringLookup.ResourceStrings.GetString(30864)] =
                    windowJpegQuality;
                row[StringLookup.ResourceStrings.GetString(30942)] =
                    (photoFileRequired ? 1 : 0);
                row[StringLookup.ResourceStrings.GetString(31022)] =
                    (windowFileRequired ? 1 : 0);
                row[StringLookup.ResourceStrings.GetString(31098)] =
                    (inkFileRequired ? 1 : 0);
                row[StringLookup.ResourceStrings.GetString(31156)] =
                    inputMode;
                row[StringLookup.ResourceStrings.GetString(31228)] =
                    (saveSuccessfullMessage ? 1 : 0);
                // The passport photo flag is written once, at the end, as 1 or 0. Its column is
                // the one with key 278.
                row[StringLookup.ResourceStrings.GetString(278)] =
                    (passportPhotoEnabled ? 1 : 0);

                // Update picks InsertCommand or UpdateCommand from the row state. At this point
                // each scalar parameter reads its value from the row through its source column,
                // and each blob parameter keeps the value set above.
                adapter.Update(dataSet);
            }

            // Reached only when no earlier step threw, so true always means the row was handed to
            // Update.
            return true;
        }
        #endregion
        #region method GetFileName
        /// <summary>
        /// Returns the text after the last occurrence of the separator string from key 2678, or the
        /// whole path when that string does not occur. Adding 1 to the index steps over exactly one
        /// character. Example: in a 12-character path whose last separator is at index 4, the
        /// result is the 7 characters at indexes 5 to 11. An empty path returns empty, and a null
        /// path throws.
        /// </summary>
        private string GetFileName(string path)
        {
            string name = path;
            int index = path.LastIndexOf(StringLookup.ResourceStrings.GetString(2678));
            if (index >= 0)
            {
                name = path.Substring(index + 1);
            }
            return name;
        }
        #endregion
        #region method LoadRecord
        /// <summary>
        /// Copies the first row of the open reader into the fields and returns true. When the
        /// reader has no row, it returns false and changes nothing. OpenReader must have run first,
        /// and only one Read happens, so any further rows are ignored. Each column is located by
        /// name through GetOrdinal, so column order in the select does not matter, but a missing
        /// column throws. Flags become true only when the stored integer is 1.
        /// </summary>
        public bool LoadRecord()
        {
            int ordinal = 0;

            if (reader.Read())
            {
                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(27438));
                password = reader.GetString(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(27484));
                saveFolder = reader.GetString(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(27532));
                backColor = reader.GetString(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(27580));
                // Example: a stored 1 gives true, and any other integer such as 0 or 2 gives
                // false. Every flag below uses this same test.
                fullScreen = (reader.GetInt32(
                    ordinal) == 1) ? true : false;

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(27630));
                windowLeft = reader.GetInt32(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(27678));
                windowTop = reader.GetInt32(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(27728));
                windowWidth = reader.GetInt32(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(27784));
                windowHeight = reader.GetInt32(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(27844));
                webcamEnabled = (reader.GetInt32(
                    ordinal) == 1) ? true : false;

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(27902));
                webcamIndex = reader.GetInt32(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(27964));
                resolutionWidth = reader.GetInt32(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(28036));
                resolutionHeight = reader.GetInt32(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(28108));
                resolutionIndex = reader.GetInt32(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(28166));
                photoLeft = reader.GetInt32(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(28210));
                photoTop = reader.GetInt32(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(28256));
                photoWidth = reader.GetInt32(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(28308));
                photoHeight = reader.GetInt32(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(28360));
                // Doubles are read with GetDouble, matching the Double parameters that SaveRecord
                // declares for these columns.
                photoAngle = reader.GetDouble(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(28414));
                photoOpacity = reader.GetDouble(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(28488));
                photoRotationEnabled = (reader.GetInt32(
                    ordinal) == 1) ? true : false;

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(28580));
                photoRotationMaxAngle = reader.GetDouble(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(28664));
                photoMaskEnabled = (reader.GetInt32(
                    ordinal) == 1) ? true : false;

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(28730));
                frameEnabled = (reader.GetInt32(
                    ordinal) == 1) ? true : false;

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(28788));
                frameOpacity = reader.GetDouble(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(28844));
                timeEnabled = (reader.GetInt32(
                    ordinal) == 1) ? true : false;

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(28896));
                timeFormat = reader.GetString(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(28942));
                timeLeft = reader.GetInt32(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(28982));
                timeTop = reader.GetInt32(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(29024));
                timeAngle = reader.GetDouble(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(29070));
                timeColor = reader.GetString(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(29122));
                timeFontName = reader.GetString(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(29180));
                timeFontSize = reader.GetDouble(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(29238));
                timeFontBold = (reader.GetInt32(
                    ordinal) == 1) ? true : false;

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(29300));
                timeFontItalic = (reader.GetInt32(
                    ordinal) == 1) ? true : false;

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(29374));
                selectThemeEnabled = (reader.GetInt32(
                    ordinal) == 1) ? true : false;

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(29438));
                themeFile = reader.GetString(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(29490));
                videoEnabled = (reader.GetInt32(
                    ordinal) == 1) ? true : false;

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(29542));
                // The stored name, not a full path, becomes videoFile. It has to be assigned
                // before the video blob is handled below, because WriteTempVideo builds the
                // temporary path from it.
                videoFile = reader.GetString(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(29588));
                videoLeft = reader.GetInt32(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(29632));
                videoTop = reader.GetInt32(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(29678));
                videoWidth = reader.GetInt32(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(29730));
                videoHeight = reader.GetInt32(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(29782));
                videoAngle = reader.GetDouble(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(29836));
                videoOpacity = reader.GetDouble(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(29902));
                videoMaskEnabled = (reader.GetInt32(
                    ordinal) == 1) ? true : false;

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(29968));
                writeEnabled = (reader.GetInt32(
                    ordinal) == 1) ? true : false;

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(30022));
                writeWidth = reader.GetInt32(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(30074));
                writeHeight = reader.GetInt32(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(30124));
                stylusTip = reader.GetInt32(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(30174));
                writeColor1 = reader.GetString(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(30228));
                writeColor2 = reader.GetString(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(30282));
                writeColor3 = reader.GetString(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(30336));
                writeColor4 = reader.GetString(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(30390));
                writeColor5 = reader.GetString(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(30444));
                writeColor6 = reader.GetString(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(30498));
                writeColor7 = reader.GetString(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(30552));
                writeColor8 = reader.GetString(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(30628));
                defaultWriteColorIndex = reader.GetInt32(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(30714));
                seatGuideEnabled = (reader.GetInt32(
                    ordinal) == 1) ? true : false;

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(30788));
                photoJpegQuality = reader.GetInt32(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(30864));
                windowJpegQuality = reader.GetInt32(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(30942));
                photoFileRequired = (reader.GetInt32(
                    ordinal) == 1) ? true : false;

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(31022));
                windowFileRequired = (reader.GetInt32(
                    ordinal) == 1) ? true : false;

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(31098));
                inkFileRequired = (reader.GetInt32(
                    ordinal) == 1) ? true : false;

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(31156));
                inputMode = reader.GetInt32(ordinal);

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(31228));
                saveSuccessfullMessage = (reader.GetInt32(
                    ordinal) == 1) ? true : false;

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(278));
                // A table without this column makes GetOrdinal throw here, after every earlier
                // field has already been overwritten, which leaves the instance partly loaded.
                passportPhotoEnabled = (reader.GetInt32(
                    ordinal) == 1) ? true : false;

                // Each blob column is checked against DBNull before the cast to byte[]. A null
                // column leaves the current bitmap as it was, so an instance that is loaded again
                // can keep an image from before.
                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(35484));
                if (reader.GetValue(ordinal) != DBNull.Value)
                {
                    // The cast expects the column to hold a blob. Data written by SaveRecord holds
                    // PNG bytes here.
                    byte[] backPictureBytes =
                        (byte[])reader.GetValue(ordinal);
                    backPicture = BytesToImage(backPictureBytes);
                }

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(35510));
                if (reader.GetValue(ordinal) != DBNull.Value)
                {
                    byte[] framePictureBytes =
                        (byte[])reader.GetValue(ordinal);
                    framePicture = BytesToImage(framePictureBytes);
                }

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(35538));
                if (reader.GetValue(ordinal) != DBNull.Value)
                {
                    byte[] photoMaskBytes =
                        (byte[])reader.GetValue(ordinal);
                    photoMaskPicture = BytesToImage(photoMaskBytes);
                }

                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(35574));
                if (reader.GetValue(ordinal) != DBNull.Value)
                {
                    byte[] videoMaskBytes =
                        (byte[])reader.GetValue(ordinal);
                    videoMaskPicture = BytesToImage(videoMaskBytes);
                }

                // The video bytes are not kept in memory. They are written to a temporary file,
                // and only that file's path is kept in tempVideoFile. A DBNull video leaves
                // tempVideoFile unchanged.
                ordinal = reader.GetOrdinal(
                    StringLookup.ResourceStrings.GetString(35610));
                if (reader.GetValue(ordinal) != DBNull.Value)
                {
                    byte[] videoBytes =
                        (byte[])reader.GetValue(ordinal);
                    WriteTempVideo(videoBytes);
                }

                // True means every column was read. A lookup or cast failure throws instead of
                // returning false.
                return true;
            }
            return false;
        }
        #endregion
        #region method CloseReader
        /// <summary>
        /// Closes the shared reader only if it is still open, so a second call does nothing more.
        /// OpenReader must have assigned the reader first, because a null reader throws here.
        /// </summary>
        public void CloseReader()
        {
            if (!reader.IsClosed)
            {
                reader.Close();
            }
        }
        #endregion
        #region method OpenReader
        /// <summary>
        /// Runs the settings select, the same query text that SaveRecord loads into its DataSet,
        /// and stores the resulting reader for LoadRecord. Unlike the adapter's Fill, ExecuteReader
        /// does not open the connection, so App.ConnectionProject must already be open. Calling
        /// this again replaces the field without closing the earlier reader.
        /// </summary>
        public void OpenReader()
        {
            string sql = StringLookup.ResourceStrings.GetString(22908);
            SQLiteCommand command = new SQLiteCommand(
                App.ConnectionProject);
            command.CommandText = sql;
            reader = command.ExecuteReader();
        }
        #endregion
        #region method AddPassportPhotoColumn
        /// <summary>
        /// Executes one non-query statement, taken from key 35624, on the project connection and
        /// returns the count that ExecuteNonQuery reports. An SQL error is raised as an exception
        /// and is not returned as a value.
        /// </summary>
        public int AddPassportPhotoColumn()
        {
            string sql = StringLookup.ResourceStrings.GetString(35624);
            SQLiteCommand command = new SQLiteCommand(App.ConnectionProject);
            command.CommandText = sql;
            return command.ExecuteNonQuery();
        }
        #endregion
        #region constructor
        /// <summary>
        /// Sets the starting state. Every string field starts empty, so SaveRecord and GetFileName
        /// can call string members on them without a null check. The webcam flag, the three
        /// file-required flags and the save message flag start true, and the resolution and the
        /// photo size start at 640 by 480. All other numbers, flags and images keep their zero,
        /// false or null defaults. Example: saving a fresh instance with NewRecord true inserts
        /// width 640, height 480, an empty video name and null image blobs.
        /// </summary>
        public BoothSettings()
        {
            password = "";
            saveFolder = "";
            backColor = "";
            webcamEnabled = true;
            resolutionWidth = 640;
            resolutionHeight = 480;
            photoWidth = 640;
            photoHeight = 480;
            timeFormat = "";
            timeColor = "";
            timeFontName = "";
            themeFile = "";
            videoFile = "";
            tempVideoFile = "";
            writeColor1 = "";
            writeColor2 = "";
            writeColor3 = "";
            writeColor4 = "";
            writeColor5 = "";
            writeColor6 = "";
            writeColor7 = "";
            writeColor8 = "";

            photoFileRequired = true;
            windowFileRequired = true;
            inkFileRequired = true;
            saveSuccessfullMessage = true;
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.ServiceModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Client
{
    /// <summary>
    /// The Client: MainWindow designs a kiosk project (.ppr), frmSignin runs it against the SigninService.
    /// Client.exe [project.ppr [server[:port] [user [password]]]]: with a project and a server the kiosk starts at once;
    /// with no server frmSignin asks for one in frmLogin.
    /// </summary>
    public partial class App : Application
    {
        public static string Title = "SuperSignin Client";
        public static SQLiteConnection ConnectionProject = new SQLiteConnection();
        public static double MMperPixel = 25.4 / 96.0;   // millimetres per WPF unit (1/96 inch)
        public static SigninService.SigninServiceClient ClientProxy;
        public static InstanceContext ClientContext;
        public static string ProjectFile = "";
        public static string ServerIP = "";
        public static string UserName = "";
        public static string Password = "";
        public static bool EnableContextMenu;
        public static double PassportOffsetX;
        public static double PassportOffsetY;

        // MAINICONS ids of the six kiosk buttons
        public const int CaptureButtonID = 1;
        public const int RecaptureButtonID = 2;
        public const int WriteColorButtonID = 3;
        public const int RewriteButtonID = 4;
        public const int SaveButtonID = 5;
        public const int QueryButtonID = 6;

        // field ids of the service: 1-10 the guest fields, then barcode, seat and photo
        public const int FieldID1 = 1;
        public const int FieldID2 = 2;
        public const int FieldID3 = 3;
        public const int FieldID4 = 4;
        public const int FieldID5 = 5;
        public const int FieldID6 = 6;
        public const int FieldID7 = 7;
        public const int FieldID8 = 8;
        public const int FieldID9 = 9;
        public const int FieldID10 = 10;
        public const int FIELD_BARCODE_ID = 101;
        public const int FIELD_SEAT_ID = 102;
        public const int FIELD_PHOTO_ID = 103;

        public const int INPUTMODE_QUERY = 0;

        // start and stop characters a barcode scanner sends around the code (Code 39)
        public const string GUESTIMPORTPREFIV = "*";
        public const string GUESTIMPORTSUFFIX = "*";

        protected override void OnStartup(StartupEventArgs e)
        {
            if (e.Args.Length > 0) ProjectFile = e.Args[0];
            if (e.Args.Length > 1) ServerIP = e.Args[1];
            if (e.Args.Length > 2) UserName = e.Args[2];
            if (e.Args.Length > 3) Password = e.Args[3];
            base.OnStartup(e);
        }

        /// <summary>
        /// The licence is the service's: asked while connected; otherwise the Client runs as a trial.
        /// </summary>
        public static LicenseType License()
        {
            try
            {
                if (ClientProxy != null && ClientProxy.State == CommunicationState.Opened && ClientProxy.IsServerLicensed())
                {
                    return LicenseType.Licensed;
                }
            }
            catch (CommunicationException)
            {
            }
            return LicenseType.Trial;
        }

        /// <summary>
        /// Brings a project file made before the passport designer to the current tables.
        /// </summary>
        public static void DoAlterTables()
        {
            try
            {
                new PhotoBooth.BoothSettings().AddPassportPhotoColumn();
            }
            catch (SQLiteException)
            {
                // the column is there already
            }
            SQLiteCommand command = new SQLiteCommand(ConnectionProject);
            command.CommandText = "SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = 'Passport'";
            bool hasPassports = Convert.ToInt32(command.ExecuteScalar()) > 0;
            foreach (int id in new int[] { 586, 1132, 1790 })
            {
                command.CommandText = StringLookup.ResourceStrings.GetString(id);
                command.ExecuteNonQuery();
            }
            if (!hasPassports)
            {
                DoCreate2PassportTempaltes();
            }
        }

        /// <summary>
        /// The two passports of a new project: 1 is printed as the front (with the photo), 2 as the back.
        /// </summary>
        public static void DoCreate2PassportTempaltes()
        {
            PassportData.PassportRecord passport = new PassportData.PassportRecord();
            passport.NewRecord = true;
            passport.PassportID = 1;
            passport.PassportName = "Front";
            passport.PassportWidth = 86;
            passport.PassportHeight = 54;
            passport.PhotoLeft = 5;
            passport.PhotoTop = 11;
            passport.PhotoWidth = 25;
            passport.PhotoHeight = 32;
            passport.SaveToDatabase();
            passport = new PassportData.PassportRecord();
            passport.NewRecord = true;
            passport.PassportID = 2;
            passport.PassportName = "Back";
            passport.PassportWidth = 86;
            passport.PassportHeight = 54;
            passport.UsePhoto = false;
            passport.SaveToDatabase();
        }

        /// <summary>
        /// Prints passport 1 (front) or 2 (back) of the project for one guest: its pictures, the guest's photo and its
        /// texts, where [Field1]..[Field10] and [Seat] stand for the guest's values. Called from frmSignin's print worker.
        /// </summary>
        public static void DoPrintPassport(int passportID, string field1, string field2, string field3, string field4, string field5,
                                           string field6, string field7, string field8, string field9, string field10,
                                           string seat, byte[] photo)
        {
            string[] fields = { field1, field2, field3, field4, field5, field6, field7, field8, field9, field10 };
            Current.Dispatcher.Invoke(new Action(delegate
            {
                PassportData.PassportRecord passport = new PassportData.PassportRecord();
                passport.OpenReaderFor(passportID);
                bool found = passport.ReadRecord();
                passport.CloseReader();
                if (!found)
                {
                    return;
                }
                DrawingVisual visual = new DrawingVisual();
                using (DrawingContext dc = visual.RenderOpen())
                {
                    PictureStorage.PictureRecord picture = new PictureStorage.PictureRecord();
                    picture.LoadById(passportID);
                    // as in the designer, the last row is drawn first, so the first picture and the first text lie on top
                    List<Action> draws = new List<Action>();
                    while (picture.ReadPassportPictureList())
                    {
                        ImageSource source = picture.Picture;
                        Rect area = MillimetreRect(picture.Left, picture.Top, picture.Width, picture.Height);
                        draws.Insert(0, () => dc.DrawImage(source, area));
                    }
                    picture.CloseReader();
                    draws.ForEach(draw => draw());
                    draws.Clear();
                    if (passport.UsePhoto && photo != null)
                    {
                        BitmapImage image = new BitmapImage();
                        image.BeginInit();
                        image.StreamSource = new MemoryStream(photo);
                        image.EndInit();
                        dc.DrawImage(image, MillimetreRect(passport.PhotoLeft, passport.PhotoTop, passport.PhotoWidth, passport.PhotoHeight));
                    }
                    PassportTextRecord text = new PassportTextRecord();
                    text.GetData(passportID);
                    while (text.Read())
                    {
                        string value = text.Text.Replace("[Seat]", seat);
                        for (int i = 10; i >= 1; i--)
                        {
                            value = value.Replace("[Field" + i + "]", fields[i - 1]);
                        }
                        if (text.Direction == 1)
                        {
                            value = DoVerticalText(value);
                        }
                        FormattedText formatted = new FormattedText(value, CultureInfo.GetCultureInfo("en-us"), FlowDirection.LeftToRight,
                            new Typeface(text.FontName), text.FontSize, new SolidColorBrush((Color)ColorConverter.ConvertFromString(text.Color)));
                        if (text.FontBold)
                            formatted.SetFontWeight(FontWeights.Bold);
                        if (text.FontItalic)
                            formatted.SetFontStyle(FontStyles.Italic);
                        Rect place = MillimetreRect(text.Left, text.Top, 0, 0);
                        RotateTransform rotation = new RotateTransform(text.Angle, place.X, place.Y);
                        draws.Insert(0, () =>
                        {
                            dc.PushTransform(rotation);
                            dc.DrawText(formatted, place.TopLeft);
                            dc.Pop();
                        });
                    }
                    text.CloseReader();
                    draws.ForEach(draw => draw());
                }
                new PrintDialog().PrintVisual(visual, Title);
            }));
        }

        private static Rect MillimetreRect(double left, double top, double width, double height)
        {
            return new Rect((left + PassportOffsetX) / MMperPixel, (top + PassportOffsetY) / MMperPixel, width / MMperPixel, height / MMperPixel);
        }

        /// <summary>
        /// Text for vertical print: one character a line.
        /// </summary>
        public static string DoVerticalText(string text)
        {
            StringBuilder vertical = new StringBuilder();
            foreach (char c in text)
            {
                if (vertical.Length > 0)
                    vertical.Append('\n');
                vertical.Append(c);
            }
            return vertical.ToString();
        }
    }
}

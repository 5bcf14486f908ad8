using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using App.Licensing;
using App.Settings;
using App.Versioning;
using Attendance;
using FormFields;
using GuestBadges;
using Licensing;
using Scenes;
using UserData2;

namespace SigninService
{
    /// <summary>
    /// The service: each operation joins the records of the project file that LicenseStore.Connection holds. That one
    /// connection serves every kiosk and the Server, so the calls are served one at a time.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Reentrant)]
    public class Service : ISigninService
    {
        private const string ProjectVersion = "2.6.8";

        private static readonly List<LoginUser> loginUsers = new List<LoginUser>();
        private static readonly List<ISigninServiceCallback> subscribers = new List<ISigninServiceCallback>();

        private static readonly string[] createTables =
        {
            "CREATE TABLE T_Project(Password TEXT, SaveFolder TEXT, PrintTopPhoto REAL, PrintBottomPhoto REAL, PrintLeftPhoto REAL, PrintRightPhoto REAL, " +
                "PrintTopWindow REAL, PrintBottomWindow REAL, PrintLeftWindow REAL, PrintRightWindow REAL, PrintTopInk REAL, PrintBottomInk REAL, " +
                "PrintLeftInk REAL, PrintRightInk REAL, TcpPort INTEGER, ShowWindowLeft INTEGER, ShowWindowTop INTEGER, ShowWindowWidth INTEGER, ShowWindowHeight INTEGER)",
            "CREATE TABLE T_ProjectVersion(Version TEXT)",
            "CREATE TABLE T_User(UserID INTEGER, UserName TEXT, PassWord TEXT, Memo TEXT)",
            "CREATE TABLE T_Field(FieldID INTEGER, FieldName TEXT, Visible INTEGER)",
            "CREATE TABLE T_Guest(GuestID INTEGER, Field1 TEXT, Field2 TEXT, Field3 TEXT, Field4 TEXT, Field5 TEXT, Field6 TEXT, Field7 TEXT, " +
                "Field8 TEXT, Field9 TEXT, Field10 TEXT, Barcode TEXT, Seat TEXT, Photo BLOB)",
            "CREATE TABLE PresenceLog(PresenceID INTEGER, GuestID INTEGER, Field1 TEXT, Field2 TEXT, Field3 TEXT, Field4 TEXT, Field5 TEXT, Field6 TEXT, " +
                "Field7 TEXT, Field8 TEXT, Field9 TEXT, Field10 TEXT, Barcode TEXT, Seat TEXT, ClientTime DATETIME, ServerTime DATETIME, " +
                "EntryUser TEXT, EntryIP TEXT, PhotoFile TEXT, InkFile TEXT, WindowFile TEXT)",
            "CREATE TABLE Scene(ID INTEGER PRIMARY KEY, SceneName TEXT, BackPicture BLOB, BackColor TEXT, PictureEnabled INTEGER, ShowMode INTEGER, " +
                "PictureType INTEGER, PictureLeft INTEGER, PictureTop INTEGER, PictureWidth INTEGER, PictureHeight INTEGER, PictureAngle REAL, " +
                "PictureOpacity REAL, PictureMaskEnabled INTEGER, PictureMaskPicture BLOB, FrameEnabled INTEGER, FramePicture BLOB, FrameOpacity REAL, " +
                "Interval INTEGER, TransitionEffect INTEGER, TimeEnabled INTEGER, TimeFormat TEXT, TimeLeft INTEGER, TimeTop INTEGER, TimeAngle REAL, " +
                "TimeColor TEXT, TimeFontName TEXT, TimeFontSize REAL, TimeFontBold INTEGER, TimeFontItalic INTEGER, VideoEnabled INTEGER, VideoFile TEXT, " +
                "VideoFileName TEXT, VideoLeft INTEGER, VideoTop INTEGER, VideoWidth INTEGER, VideoHeight INTEGER, VideoAngle REAL, VideoOpacity REAL, " +
                "VideoMaskEnabled INTEGER, VideoMaskPicture BLOB, Video BLOB, EllipsePictureEnabled INTEGER, EllipsePictureType INTEGER, " +
                "EllipsePictureMaxWidth INTEGER, EllipsePictureMaxHeight INTEGER, EllipsePictureEnlargeMode INTEGER, CircularEasingFunction INTEGER, " +
                "EllipseCenterX INTEGER, EllipseCenterY INTEGER, EllipseDiameterX INTEGER, EllipseDiameterY INTEGER, EllipsePictureCount INTEGER, " +
                "EllipseOrientation INTEGER, CircularSpeed REAL, CircularInterval REAL, EllipsePictureEnlargeScale REAL, EllipsePictureEnlargeDuration REAL, " +
                "EnlargedEllipsePictureKeepDuration REAL, EllipsePictureEnlargeInterval REAL, EllipseAngle REAL)",
            "CREATE TABLE DynamicText(SceneID INTEGER)"
        };

        // ids 1-10 are the guest fields Field1-Field10
        private static readonly Dictionary<int, string> firstFields = new Dictionary<int, string>
        {
            { 1, "Field1" }, { 2, "Field2" }, { 3, "Field3" }, { 4, "Field4" }, { 5, "Field5" }, { 6, "Field6" }, { 7, "Field7" },
            { 8, "Field8" }, { 9, "Field9" }, { 10, "Field10" }, { 101, "Barcode" }, { 102, "Seat" }, { 103, "Photo" }
        };

        #region project file
        public bool CreateProjectFile(string value)
        {
            try
            {
                CloseProjectFile();
                if (File.Exists(value))
                {
                    File.Delete(value);
                }
                OpenConnection(value);
                foreach (string sql in createTables)
                {
                    Execute(sql);
                }
                // the show window (frmShow) draws on a canvas of 1024 x 768
                SettingsRecord settings = new SettingsRecord { IsNewRecord = true, SaveFolder = Path.ChangeExtension(value, null), TcpPort = 8000,
                    ShowWindowWidth = 1024, ShowWindowHeight = 768 };
                settings.SaveSettingsToDatabase();
                VersionStore version = new VersionStore { Version = ProjectVersion };
                version.SetIsNewRecord(true);
                version.SaveVersion();
                foreach (KeyValuePair<int, string> pair in firstFields)
                {
                    FormField field = new FormField { FieldID = pair.Key, FieldName = pair.Value, Visible = true };
                    field.SetIsNew(true);
                    field.Save();
                }
                return true;
            }
            catch (Exception)
            {
                CloseProjectFile();
                return false;
            }
        }

        public bool OpenProjectFile(string value)
        {
            CloseProjectFile();
            if (!File.Exists(value))
            {
                return false;
            }
            try
            {
                OpenConnection(value);
                return true;
            }
            catch (Exception)
            {
                CloseProjectFile();
                return false;
            }
        }

        public bool CloseProjectFile()
        {
            if (LicenseStore.Connection != null)
            {
                LicenseStore.Connection.Close();
                LicenseStore.Connection.Dispose();
                LicenseStore.Connection = null;
            }
            return true;
        }

        private static void OpenConnection(string file)
        {
            LicenseStore.Connection = new SQLiteConnection("Data Source=" + file);
            LicenseStore.Connection.Open();
        }

        private static int Execute(string sql)
        {
            using (SQLiteCommand command = new SQLiteCommand(sql, LicenseStore.Connection))
            {
                return command.ExecuteNonQuery();
            }
        }
        #endregion

        #region project settings and version
        public ProjectData GetProject()
        {
            SettingsRecord settings = ReadSettings();
            if (settings.IsNewRecord)
            {
                return null;
            }
            ProjectData pd = new ProjectData();
            CopyProperties(settings, pd);
            return pd;
        }

        public bool SaveProject(ProjectData pd)
        {
            SettingsRecord settings = ReadSettings();
            CopyProperties(pd, settings);
            return settings.SaveSettingsToDatabase();
        }

        private static SettingsRecord ReadSettings()
        {
            SettingsRecord settings = new SettingsRecord();
            settings.OpenSettingsReader();
            settings.IsNewRecord = !settings.LoadSettingsFromReader();
            settings.CloseReader();
            return settings;
        }

        public string GetProjectVersion()
        {
            VersionStore version = new VersionStore();
            version.OpenReader();
            version.ReadVersion();
            version.CloseReader();
            return version.Version;
        }

        public bool SaveProjectVersion(string version)
        {
            VersionStore store = new VersionStore();
            store.OpenReader();
            store.SetIsNewRecord(!store.ReadVersion());
            store.CloseReader();
            store.Version = version;
            return store.SaveVersion();
        }

        public string CheckClientVersion(string version)
        {
            string projectVersion = GetProjectVersion();
            return version == projectVersion ? null : "客戶端版本 " + version + " 與專案版本 " + projectVersion + " 不符";
        }
        #endregion

        #region users and fields
        public List<UserData> GetUsers()
        {
            List<UserData> list = new List<UserData>();
            UserRecord user = new UserRecord();
            user.LoadAll();
            while (user.ReadNext())
            {
                UserData data = new UserData();
                CopyProperties(user, data);
                list.Add(data);
            }
            user.CloseReader();
            return list;
        }

        public bool SaveUsers(List<UserData> userList)
        {
            Execute("DELETE FROM T_User");
            foreach (UserData data in userList)
            {
                UserRecord user = new UserRecord();
                user.SetIsNew(true);
                CopyProperties(data, user);
                user.Save();
            }
            return true;
        }

        public string GetUserMemo(string userName)
        {
            UserRecord user = new UserRecord();
            user.LoadByUserName(userName);
            string memo = user.ReadNext() ? user.Memo : "";
            user.CloseReader();
            return memo;
        }

        public List<FieldData> GetFields()
        {
            List<FieldData> list = new List<FieldData>();
            FormField field = new FormField();
            field.LoadAll();
            while (field.ReadNext())
            {
                FieldData data = new FieldData();
                CopyProperties(field, data);
                list.Add(data);
            }
            field.CloseReader();
            return list;
        }

        public bool SaveFields(List<FieldData> fieldList)
        {
            foreach (FieldData data in fieldList)
            {
                FormField field = new FormField();
                field.LoadById(data.FieldID);
                field.SetIsNew(!field.ReadNext());
                field.CloseReader();
                CopyProperties(data, field);
                field.Save();
            }
            return true;
        }
        #endregion

        #region guests
        public List<ServerGuestData> ServerGetGuests()
        {
            return ReadGuests(null);
        }

        public List<ServerGuestData> ServerGetGuest(string barcode)
        {
            return ReadGuests(barcode);
        }

        public List<ClientGuestData> ClientGetGuest(string barcode)
        {
            List<ClientGuestData> list = new List<ClientGuestData>();
            foreach (ServerGuestData guest in ReadGuests(barcode))
            {
                ClientGuestData data = new ClientGuestData();
                CopyProperties(guest, data);
                data.Photo = guest.PhotoFile.Length > 0 ? File.ReadAllBytes(guest.PhotoFile) : null;
                DeletePhotoFile(guest.PhotoFile);
                list.Add(data);
            }
            return list;
        }

        private List<ServerGuestData> ReadGuests(string barcode)
        {
            List<ServerGuestData> list = new List<ServerGuestData>();
            GuestRecord guest = new GuestRecord();
            // reading a guest writes its photo to a file: narrow the rows down to the barcode first
            if (string.IsNullOrEmpty(barcode))
            {
                guest.QueryAll();
            }
            else
            {
                guest.SearchByTerms(barcode);
            }
            while (guest.ReadNext(0))
            {
                if (barcode != null && guest.Barcode != barcode)
                {
                    DeletePhotoFile(guest.PhotoFile);
                    continue;
                }
                AttendanceRecord record = new AttendanceRecord();
                record.LoadByGuestId(guest.GuestID);
                ServerPresenceData presence = ReadPresences(record).FirstOrDefault();
                list.Add(new ServerGuestData
                {
                    GuestID = guest.GuestID, Field1 = guest.Field1, Field2 = guest.Field2, Field3 = guest.Field3, Field4 = guest.Field4,
                    Field5 = guest.Field5, Field6 = guest.Field6, Field7 = guest.Field7, Field8 = guest.Field8, Field9 = guest.Field9,
                    Field10 = guest.Field10, Barcode = guest.Barcode, Seat = guest.Seat, Photo = guest.Photo, PhotoFile = guest.PhotoFile,
                    Status = presence == null ? null : presence.ServerTime.ToString("G")
                });
            }
            guest.CloseReader();
            return list;
        }

        // the photo file that reading a guest wrote, once nobody holds its name
        private static void DeletePhotoFile(string photoFile)
        {
            if (photoFile.Length > 0)
            {
                File.Delete(photoFile);
            }
        }

        public bool SaveGuests(List<ServerGuestData> guestList)
        {
            GuestRecord guest = new GuestRecord();
            DataTable table = guest.LoadDataTable();
            foreach (DataRow row in table.Rows)
            {
                row.Delete();
            }
            guest.SaveTable(table);
            int lastID = guestList.Count == 0 ? 0 : guestList.Max(g => g.GuestID);
            foreach (ServerGuestData data in guestList)
            {
                guest = new GuestRecord
                {
                    GuestID = data.GuestID > 0 ? data.GuestID : ++lastID, Field1 = data.Field1 ?? "", Field2 = data.Field2 ?? "",
                    Field3 = data.Field3 ?? "", Field4 = data.Field4 ?? "", Field5 = data.Field5 ?? "", Field6 = data.Field6 ?? "",
                    Field7 = data.Field7 ?? "", Field8 = data.Field8 ?? "", Field9 = data.Field9 ?? "", Field10 = data.Field10 ?? "",
                    Barcode = data.Barcode ?? "", Seat = data.Seat ?? "", PhotoFile = data.PhotoFile ?? ""
                };
                guest.SetIsNew(true);
                guest.Save();
            }
            return true;
        }
        #endregion

        #region presences
        public int AddPresence(ClientPresenceData pData)
        {
            if (!string.IsNullOrEmpty(pData.Seat) && GetPresences().Any(p => p.Seat == pData.Seat))
            {
                return 2;
            }
            try
            {
                string saveFolder = ReadSettings().SaveFolder;
                AttendanceRecord record = new AttendanceRecord();
                record.PresenceID = record.ReadMaxId() + 1;
                record.SetIsNew(true);
                record.GuestID = pData.GuestID;
                record.Extra1 = pData.CustomField1;
                record.Extra2 = pData.CustomField2;
                record.Extra3 = pData.CustomField3;
                record.Extra4 = pData.CustomField4;
                record.Extra5 = pData.CustomField5;
                record.Extra6 = pData.CustomField6;
                record.Extra7 = pData.CustomField7;
                record.Extra8 = pData.CustomField8;
                record.Extra9 = pData.CustomField9;
                record.Extra10 = pData.CustomField10;
                record.Barcode = pData.Barcode;
                record.Seat = pData.Seat;
                record.ClientTime = pData.ClientTime;
                record.ServerTime = DateTime.Now;
                record.UserName = pData.UserName;
                record.IP = CallerIP();
                record.PhotoFile = WriteImage(saveFolder, "Picture", pData.PhotoFile);
                record.InkFile = WriteImage(saveFolder, "Ink", pData.InkFile);
                record.WindowFile = WriteImage(saveFolder, "Window", pData.WindowFile);
                record.Save();
                return 0;
            }
            catch (Exception)
            {
                return 1;
            }
        }

        private static string WriteImage(string saveFolder, string subFolder, byte[] image)
        {
            if (image == null || image.Length == 0)
            {
                return "";
            }
            string folder = Path.Combine(saveFolder, subFolder);
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, Guid.NewGuid().ToString() + ".jpg");
            File.WriteAllBytes(file, image);
            return file;
        }

        public List<ServerPresenceData> GetPresences()
        {
            AttendanceRecord record = new AttendanceRecord();
            record.LoadAll();
            return ReadPresences(record);
        }

        public ServerPresenceData GetPresence(int presenceID)
        {
            AttendanceRecord record = new AttendanceRecord();
            record.LoadByPresenceId(presenceID);
            return ReadPresences(record).FirstOrDefault();
        }

        public bool GuestPresenceExist(int guestID)
        {
            AttendanceRecord record = new AttendanceRecord();
            record.LoadByGuestId(guestID);
            return ReadPresences(record).Count > 0;
        }

        private static List<ServerPresenceData> ReadPresences(AttendanceRecord record)
        {
            List<ServerPresenceData> list = new List<ServerPresenceData>();
            while (record.ReadNextRow())
            {
                list.Add(new ServerPresenceData
                {
                    PresenceID = record.PresenceID, GuestID = record.GuestID, CustomField1 = record.Extra1, CustomField2 = record.Extra2,
                    CustomField3 = record.Extra3, CustomField4 = record.Extra4, CustomField5 = record.Extra5, CustomField6 = record.Extra6,
                    CustomField7 = record.Extra7, CustomField8 = record.Extra8, CustomField9 = record.Extra9, CustomField10 = record.Extra10,
                    Barcode = record.Barcode, Seat = record.Seat, ClientTime = record.ClientTime, ServerTime = record.ServerTime,
                    UserName = record.UserName, IP = record.IP, PhotoFile = record.PhotoFile, InkFile = record.InkFile, WindowFile = record.WindowFile
                });
            }
            record.CloseReader();
            return list;
        }

        public bool DeletePresence(int presenceID)
        {
            ServerPresenceData presence = GetPresence(presenceID);
            if (presence == null)
            {
                return false;
            }
            DeleteImages(presence);
            return Execute("DELETE FROM PresenceLog WHERE PresenceID = " + presenceID.ToString()) > 0;
        }

        public bool DeleteAllPresence()
        {
            foreach (ServerPresenceData presence in GetPresences())
            {
                DeleteImages(presence);
            }
            Execute("DELETE FROM PresenceLog");
            return true;
        }

        private static void DeleteImages(ServerPresenceData presence)
        {
            foreach (string file in new[] { presence.PhotoFile, presence.InkFile, presence.WindowFile })
            {
                if (file.Length > 0 && File.Exists(file))
                {
                    File.Delete(file);
                }
            }
        }
        #endregion

        #region show scenes
        public List<ShowSceneBriefData> GetShowScenes()
        {
            List<ShowSceneBriefData> list = new List<ShowSceneBriefData>();
            SceneData scene = new SceneData();
            scene.QueryAllScenes();
            while (scene.LoadScene())
            {
                list.Add(new ShowSceneBriefData { SceneID = scene.SceneID, SceneName = scene.SceneName });
            }
            scene.CloseReader();
            return list;
        }

        public ShowSceneData GetShowScene(int sceneID)
        {
            ShowSceneData data = null;
            SceneData scene = new SceneData();
            scene.QuerySceneById(sceneID);
            if (scene.LoadScene())
            {
                data = new ShowSceneData();
                CopyProperties(scene, data);
                data.VideoFile = scene.GetTempVideoPath();
            }
            scene.CloseReader();
            return data;
        }

        public int SaveShowScene(ShowSceneData ssd)
        {
            SceneData scene = new SceneData();
            CopyProperties(ssd, scene);
            scene.SetIsNew(ssd.NewRecord);
            if (ssd.NewRecord)
            {
                scene.SceneID = scene.GetLastSceneId() + 1;
            }
            scene.SaveScene();
            return scene.SceneID;
        }

        public bool DeleteShowScene(int sceneID)
        {
            Execute("delete from DynamicText where SceneID=" + sceneID.ToString());
            return Execute("delete from Scene where ID=" + sceneID.ToString()) > 0;
        }
        #endregion

        #region sessions and licence
        public string Login(string userName, string password)
        {
            if (LicenseStore.Connection == null)
            {
                return "服務尚未開啟專案";
            }
            UserRecord user = new UserRecord();
            user.LoadByUserName(userName);
            bool matched = user.ReadNext() && user.Password == password;
            user.CloseReader();
            if (!matched)
            {
                return "使用者名稱或密碼錯誤";
            }
            lock (loginUsers)
            {
                loginUsers.RemoveAll(u => u.UserName == userName);
                loginUsers.Add(new LoginUser { UserName = userName, IP = CallerIP(), HeartbeatTime = DateTime.Now });
            }
            return null;
        }

        public bool Logout(string userName)
        {
            lock (loginUsers)
            {
                return loginUsers.RemoveAll(u => u.UserName == userName) > 0;
            }
        }

        public bool Heartbeat(string userName)
        {
            lock (loginUsers)
            {
                LoginUser user = loginUsers.FirstOrDefault(u => u.UserName == userName);
                if (user == null)
                {
                    return false;
                }
                user.HeartbeatTime = DateTime.Now;
                return true;
            }
        }

        public bool IsServerLicensed()
        {
            return new HaspLicenseChecker().IsLicenseValid();
        }

        private static string CallerIP()
        {
            if (OperationContext.Current == null)
            {
                return "";
            }
            RemoteEndpointMessageProperty endpoint = OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty;
            return endpoint == null ? "" : endpoint.Address;
        }
        #endregion

        #region service stop notification
        public bool SubscribeToServiceStopEvent()
        {
            ISigninServiceCallback callback = OperationContext.Current.GetCallbackChannel<ISigninServiceCallback>();
            lock (subscribers)
            {
                if (!subscribers.Contains(callback))
                {
                    subscribers.Add(callback);
                }
            }
            return true;
        }

        public bool UnsubscribeFromServiceStopEvent()
        {
            ISigninServiceCallback callback = OperationContext.Current.GetCallbackChannel<ISigninServiceCallback>();
            lock (subscribers)
            {
                subscribers.Remove(callback);
            }
            return true;
        }

        public bool SendServiceStopNotification()
        {
            ISigninServiceCallback[] callbacks;
            lock (subscribers)
            {
                callbacks = subscribers.ToArray();
                subscribers.Clear();
            }
            foreach (ISigninServiceCallback callback in callbacks)
            {
                try
                {
                    callback.OnServiceStop();
                }
                catch (Exception)
                {
                }
            }
            return true;
        }
        #endregion

        // copies each readable property of source to the writable property of target with the same name and type
        private static void CopyProperties(object source, object target)
        {
            foreach (var from in source.GetType().GetProperties().Where(p => p.CanRead))
            {
                var to = target.GetType().GetProperty(from.Name);
                if (to != null && to.CanWrite && to.PropertyType.IsAssignableFrom(from.PropertyType))
                {
                    to.SetValue(target, from.GetValue(source, null), null);
                }
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SigninService;
using UserData2;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class ServiceTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly Service service = new Service();

        public ServiceTests()
        {
            Directory.CreateDirectory(folder);
            Assert.True(service.CreateProjectFile(Path.Combine(folder, "Project.ssp")));
        }

        public void Dispose()
        {
            service.CloseProjectFile();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void CreatedProjectReopensWithItsSettings()
        {
            Assert.Equal(8000, service.GetProject().TcpPort);
            Assert.True(service.CloseProjectFile());
            Assert.False(service.OpenProjectFile(Path.Combine(folder, "Missing.ssp")));
            Assert.True(service.OpenProjectFile(Path.Combine(folder, "Project.ssp")));
            Assert.Equal(8000, service.GetProject().TcpPort);
        }

        [Fact]
        public void ProjectSettingsAreSaved()
        {
            ProjectData project = service.GetProject();
            project.PrintLeftInk = 12.5;
            project.ShowWindowWidth = 1024;
            Assert.True(service.SaveProject(project));
            Assert.Equal(12.5, service.GetProject().PrintLeftInk);
            Assert.Equal(1024, service.GetProject().ShowWindowWidth);
        }

        [Fact]
        public void VersionIsSavedAndChecked()
        {
            Assert.Equal("2.6.8", service.GetProjectVersion());
            Assert.True(service.SaveProjectVersion("2.7"));
            Assert.Equal("2.7", service.GetProjectVersion());
            Assert.Null(service.CheckClientVersion("2.7"));
            Assert.NotNull(service.CheckClientVersion("2.6.8"));
        }

        [Fact]
        public void UsersAreReplacedBySaveUsers()
        {
            service.SaveUsers(new List<UserData>
            {
                new UserData { UserID = 1, UserName = "kiosk1", Password = "a", Memo = "Hall A" },
                new UserData { UserID = 2, UserName = "kiosk2", Password = "b", Memo = "Hall B" }
            });
            Assert.Equal("Hall B", service.GetUserMemo("kiosk2"));
            service.SaveUsers(new List<UserData> { new UserData { UserID = 1, UserName = "kiosk2", Password = "b", Memo = "Hall C" } });
            Assert.Equal(new[] { "kiosk2" }, service.GetUsers().Select(u => u.UserName));
            Assert.Equal("Hall C", service.GetUserMemo("kiosk2"));
            Assert.Equal("", service.GetUserMemo("kiosk1"));
            // a new user saved twice is inserted once, then updated
            UserRecord user = new UserRecord { UserID = 2, UserName = "kiosk3", Password = "c", Memo = "Hall D" };
            user.SetIsNew(true);
            user.Save();
            user.Memo = "Hall E";
            user.Save();
            Assert.Equal(new[] { "Hall C", "Hall E" }, service.GetUsers().Select(u => u.Memo));
        }

        [Fact]
        public void FieldsKeepNameAndVisibility()
        {
            List<FieldData> fields = service.GetFields();
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 101, 102, 103 }, fields.Select(f => f.FieldID));
            Assert.True(fields.All(f => f.Visible));
            fields[2].FieldName = "Company";
            fields[2].Visible = false;
            Assert.True(service.SaveFields(fields));
            FieldData field = service.GetFields().Single(f => f.FieldID == 3);
            Assert.Equal("Company", field.FieldName);
            Assert.False(field.Visible);
        }

        [Fact]
        public void LoginChecksThePasswordAndHoldsTheSession()
        {
            service.SaveUsers(new List<UserData> { new UserData { UserID = 1, UserName = "kiosk1", Password = "secret", Memo = "" } });
            Assert.NotNull(service.Login("kiosk1", "wrong"));
            Assert.False(service.Heartbeat("kiosk1"));
            Assert.Null(service.Login("kiosk1", "secret"));
            Assert.True(service.Heartbeat("kiosk1"));
            Assert.True(service.Logout("kiosk1"));
            Assert.False(service.Heartbeat("kiosk1"));
        }

        [Fact]
        public void PresencesAreAddedOncePerSeatAndDeleted()
        {
            Assert.Equal(0, service.AddPresence(Presence(7, "A-1", new byte[] { 1, 2, 3 })));
            Assert.Equal(2, service.AddPresence(Presence(8, "A-1", null)));
            Assert.Equal(0, service.AddPresence(Presence(8, "A-2", null)));

            List<ServerPresenceData> presences = service.GetPresences();
            Assert.Equal(new[] { 7, 8 }, presences.Select(p => p.GuestID));
            ServerPresenceData first = service.GetPresence(presences[0].PresenceID);
            Assert.Equal("Alice", first.CustomField1);
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(first.PhotoFile));
            Assert.StartsWith(Path.Combine(folder, "Project"), first.PhotoFile);
            Assert.Equal("", first.InkFile);
            Assert.True(service.GuestPresenceExist(7));
            Assert.False(service.GuestPresenceExist(9));

            Assert.True(service.DeletePresence(first.PresenceID));
            Assert.False(File.Exists(first.PhotoFile));
            Assert.False(service.GuestPresenceExist(7));
            Assert.True(service.DeleteAllPresence());
            Assert.Empty(service.GetPresences());
        }

        [Fact]
        public void ServerIsNotLicensedWithoutTheDongle()
        {
            Assert.False(service.IsServerLicensed());
        }

        private static ClientPresenceData Presence(int guestID, string seat, byte[] photo)
        {
            return new ClientPresenceData
            {
                GuestID = guestID, CustomField1 = "Alice", CustomField2 = "", CustomField3 = "", CustomField4 = "", CustomField5 = "",
                CustomField6 = "", CustomField7 = "", CustomField8 = "", CustomField9 = "", CustomField10 = "", Barcode = "B" + guestID,
                Seat = seat, ClientTime = DateTime.Now, UserName = "kiosk1", PhotoFile = photo
            };
        }
    }
}

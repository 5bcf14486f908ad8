using System.Data;
using System.Data.SQLite;
using StringLookup;
using Xunit;

namespace Tests
{
    // The Client's record classes (BoothSettings, ButtonRecord, FieldRecord, VersionRecord, PassportRecord...) reach SQLite
    // through App.ConnectionProject, and App is a WPF Application: under Mono (no PresentationFramework) they cannot load.
    // What loads is the Client's string table: these tests run its project-file SQL with the parameter and column names
    // that BoothSettings binds and reads (SaveRecord, LoadRecord) and that CreateDatabaseTables and App.DoAlterTables run.
    public class ClientRecordTests
    {
        // BoothSettings: (@parameter, column) string ids of SaveRecord, then its five pictures
        private static readonly int[,] SettingIds =
        {
            { 27416, 27438 }, { 27458, 27484 }, { 27508, 27532 }, { 27554, 27580 }, { 27604, 27630 }, { 27654, 27678 },
            { 27700, 27728 }, { 27754, 27784 }, { 27812, 27844 }, { 27874, 27902 }, { 27928, 27964 }, { 27998, 28036 },
            { 28072, 28108 }, { 28142, 28166 }, { 28188, 28210 }, { 28230, 28256 }, { 28280, 28308 }, { 28334, 28360 },
            { 28384, 28414 }, { 28442, 28488 }, { 28532, 28580 }, { 28626, 28664 }, { 28700, 28730 }, { 28758, 28788 },
            { 28816, 28844 }, { 28870, 28896 }, { 28920, 28942 }, { 28962, 28982 }, { 29000, 29024 }, { 29046, 29070 },
            { 29092, 29122 }, { 29150, 29180 }, { 29208, 29238 }, { 29266, 29300 }, { 29332, 29374 }, { 29414, 29438 },
            { 29460, 29490 }, { 29518, 29542 }, { 29564, 29588 }, { 29610, 29632 }, { 29652, 29678 }, { 29702, 29730 },
            { 29756, 29782 }, { 29806, 29836 }, { 29864, 29902 }, { 29938, 29968 }, { 29996, 30022 }, { 30046, 30074 },
            { 30100, 30124 }, { 30146, 30174 }, { 30200, 30228 }, { 30254, 30282 }, { 30308, 30336 }, { 30362, 30390 },
            { 30416, 30444 }, { 30470, 30498 }, { 30524, 30552 }, { 30578, 30628 }, { 30676, 30714 }, { 30750, 30788 },
            { 30824, 30864 }, { 30902, 30942 }, { 30980, 31022 }, { 31062, 31098 }, { 31132, 31156 }, { 31178, 31228 },
            { 31276, 278 }, { 22960, 35484 }, { 22988, 35510 }, { 23018, 35538 }, { 23056, 35574 }, { 23094, 35610 }
        };

        private static void Run(SQLiteConnection connection, string sql)
        {
            new SQLiteCommand(sql, connection).ExecuteNonQuery();
        }

        // MainWindow.CreateDatabaseTables on a new project file
        private static SQLiteConnection NewProjectFile()
        {
            SQLiteConnection connection = new SQLiteConnection("Data Source=:memory:");
            connection.Open();
            foreach (int id in new[] { 13982, 18346, 18476, 18840, 586, 1132, 1790 })
            {
                Run(connection, ResourceStrings.GetString(id));
            }
            return connection;
        }

        // BoothSettings.SaveRecord's command: 23110 inserts, 31322 updates
        private static void SaveSettings(SQLiteConnection connection, int sqlId, int windowWidth, string backColor)
        {
            SQLiteCommand command = new SQLiteCommand(ResourceStrings.GetString(sqlId), connection);
            for (int i = 0; i < SettingIds.GetLength(0); i++)
            {
                command.Parameters.AddWithValue(ResourceStrings.GetString(SettingIds[i, 0]), SettingIds[i, 1] >= 35484 ? null : (object)0);
            }
            command.Parameters[ResourceStrings.GetString(27700)].Value = windowWidth;
            command.Parameters[ResourceStrings.GetString(27508)].DbType = DbType.String;
            command.Parameters[ResourceStrings.GetString(27508)].Value = backColor;
            command.Parameters[ResourceStrings.GetString(22960)].Value = new byte[] { 1, 2, 3 };
            Assert.Equal(1, command.ExecuteNonQuery());
        }

        [Fact]
        public void BoothSettingsAreSavedUpdatedAndReadBackOnANewProjectFile()
        {
            using (SQLiteConnection connection = NewProjectFile())
            {
                SaveSettings(connection, 23110, 1024, "#FF112233");
                SaveSettings(connection, 31322, 800, "#FF445566");
                using (SQLiteDataReader reader = new SQLiteCommand(ResourceStrings.GetString(22908), connection).ExecuteReader())
                {
                    Assert.True(reader.Read());
                    for (int i = 0; i < SettingIds.GetLength(0); i++)
                    {
                        reader.GetOrdinal(ResourceStrings.GetString(SettingIds[i, 1]));
                    }
                    Assert.Equal(800, reader.GetInt32(reader.GetOrdinal(ResourceStrings.GetString(27728))));
                    Assert.Equal("#FF445566", reader.GetString(reader.GetOrdinal(ResourceStrings.GetString(27532))));
                    Assert.Equal(new byte[] { 1, 2, 3 }, (byte[])reader.GetValue(reader.GetOrdinal(ResourceStrings.GetString(35484))));
                    Assert.False(reader.Read());
                }
            }
        }

        [Fact]
        public void AProjectFileFromBeforeThePassportsGetsTheirColumnAndTablesOnOpen()
        {
            string passportColumn = "," + ResourceStrings.GetString(278) + " INTEGER DEFAULT 0";
            string olderSettings = ResourceStrings.GetString(13982).Replace(passportColumn, "");
            Assert.NotEqual(ResourceStrings.GetString(13982), olderSettings);
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=:memory:"))
            {
                connection.Open();
                Run(connection, olderSettings);
                Run(connection, "INSERT INTO " + ResourceStrings.GetString(22908).Substring(14) + " (ID) VALUES (1)");
                // App.DoAlterTables: BoothSettings.RunCommand, then the passport tables
                Run(connection, ResourceStrings.GetString(35624));
                foreach (int id in new[] { 586, 1132, 1790, 586, 1132, 1790 })
                {
                    Run(connection, ResourceStrings.GetString(id));
                }
                using (SQLiteDataReader reader = new SQLiteCommand(ResourceStrings.GetString(22908), connection).ExecuteReader())
                {
                    Assert.True(reader.Read());
                    Assert.Equal(0, reader.GetInt32(reader.GetOrdinal(ResourceStrings.GetString(278))));
                }
                Assert.Throws<SQLiteException>(() => Run(connection, ResourceStrings.GetString(35624)));
            }
        }
    }
}

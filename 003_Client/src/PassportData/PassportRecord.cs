/*
 * Copies one row of the SQLite Passport table (page size and photo placement) to and from this
 * object's properties over Client.App.ConnectionProject. Saving fills a DataSet through a data
 * adapter, edits or appends one row, and lets the adapter send the INSERT or UPDATE. Reading works
 * like a cursor: OpenReader or OpenReaderFor opens the shared Reader, each ReadRecord call copies
 * the next row into the properties, and CloseReader ends the read. GetMax reuses the same Reader
 * field, so calling it between an open and CloseReader replaces the reader that ReadRecord uses.
 * The delete methods remove rows from several tables, either for one ID or all rows.
 */
using System;
using System.Text;
using System.Data.SQLite;
using System.Data;

namespace PassportData {
    class PassportRecord {
        /// <summary>
        /// Chooses the insert path (true) or the update path (false) in SaveToDatabase; nothing in
        /// this class sets it, so the caller must set it before saving.
        /// </summary>
        public bool NewRecord { get; set; }

        public int PassportID { get; set; }
        public string PassportName { get; set; }
        public double PassportWidth { get; set; }

        public double PassportHeight { get; set; }
        public bool UsePhoto { get; set; }
        public double PhotoWidth { get; set; }

        public double PhotoHeight { get; set; }
        public double PhotoLeft { get; set; }
        public double PhotoTop { get; set; }

        /// <summary>
        /// Shared by OpenReader, OpenReaderFor, ReadRecord, CloseReader and GetMax; it stays null
        /// until an open method or GetMax runs, so ReadRecord and CloseReader need an open call
        /// first.
        /// </summary>
        private SQLiteDataReader Reader;

        /// <summary>
        /// The name starts empty rather than null and the photo is on by default; all sizes and
        /// positions start at 0.
        /// </summary>
        public PassportRecord() {
            PassportName = "";
            UsePhoto = true;
        }

        public bool SaveToDatabase() {
            string SQL_SelectPassport = string.Empty;
            // For a new record the one-row SELECT only gives the adapter the table's columns,
            // since a fresh row is appended below; for an existing record it loads the row that
            // will be edited.
            if (NewRecord) { SQL_SelectPassport = @"SELECT * FROM Passport LIMIT 1"; }
            else { SQL_SelectPassport = @"SELECT * FROM Passport WHERE PassportID = @PassportID"; }
            
            SQLiteCommand CMD = new SQLiteCommand(Client.App.ConnectionProject);
            CMD.CommandText = SQL_SelectPassport;
            if (!NewRecord) { CMD.Parameters.AddWithValue("@PassportID", PassportID); }
            using (CMD)
            using (SQLiteDataAdapter DataAdapter = new SQLiteDataAdapter(CMD)) {

                // Each parameter is bound by source column name, so DataAdapter.Update takes its
                // values from the matching DataRow column.
                DataAdapter.InsertCommand = new SQLiteCommand(@"INSERT INTO Passport (PassportID,PassportName,PassportWidth,PassportHeight,UsePhoto,PhotoWidth,PhotoHeight,PhotoLeft,PhotoTop) VALUES (@PassportID,@PassportName,@PassportWidth,@PassportHeight,@UsePhoto,@PhotoWidth,@PhotoHeight,@PhotoLeft,@PhotoTop)", Client.App.ConnectionProject);
                DataAdapter.InsertCommand.Parameters.Add("@PassportID", DbType.Int32, sizeof(int), "PassportID");
                DataAdapter.InsertCommand.Parameters.Add("@PassportName", DbType.String, 200, "PassportName");
                DataAdapter.InsertCommand.Parameters.Add("@PassportWidth", DbType.Double, sizeof(double), "PassportWidth");
                DataAdapter.InsertCommand.Parameters.Add("@PassportHeight", DbType.Double, sizeof(double), "PassportHeight");
                DataAdapter.InsertCommand.Parameters.Add("@UsePhoto", DbType.Int32, sizeof(int), "UsePhoto");
                DataAdapter.InsertCommand.Parameters.Add("@PhotoWidth", DbType.Double, sizeof(double), "PhotoWidth");
                DataAdapter.InsertCommand.Parameters.Add("@PhotoHeight", DbType.Double, sizeof(double), "PhotoHeight");
                DataAdapter.InsertCommand.Parameters.Add("@PhotoLeft", DbType.Double, sizeof(double), "PhotoLeft");
                DataAdapter.InsertCommand.Parameters.Add("@PhotoTop", DbType.Double, sizeof(double), "PhotoTop");

                // @PassportID in the WHERE clause takes the row's loaded ID, which the update path
                // never overwrites, so the UPDATE hits the row that was selected.
                DataAdapter.UpdateCommand = new SQLiteCommand(@"UPDATE Passport SET PassportID = @PassportID,PassportName = @PassportName,PassportWidth = @PassportWidth,PassportHeight = @PassportHeight,UsePhoto = @UsePhoto,PhotoWidth = @PhotoWidth,PhotoHeight = @PhotoHeight,PhotoLeft = @PhotoLeft,PhotoTop = @PhotoTop WHERE PassportID = @PassportID", Client.App.ConnectionProject);
                DataAdapter.UpdateCommand.Parameters.Add("@PassportID", DbType.Int32, sizeof(int), "PassportID");
                DataAdapter.UpdateCommand.Parameters.Add("@PassportName", DbType.String, 200, "PassportName");
                DataAdapter.UpdateCommand.Parameters.Add("@PassportWidth", DbType.Double, sizeof(double), "PassportWidth");
                DataAdapter.UpdateCommand.Parameters.Add("@PassportHeight", DbType.Double, sizeof(double), "PassportHeight");
                DataAdapter.UpdateCommand.Parameters.Add("@UsePhoto", DbType.Int32, sizeof(int), "UsePhoto");
                DataAdapter.UpdateCommand.Parameters.Add("@PhotoWidth", DbType.Double, sizeof(double), "PhotoWidth");
                DataAdapter.UpdateCommand.Parameters.Add("@PhotoHeight", DbType.Double, sizeof(double), "PhotoHeight");
                DataAdapter.UpdateCommand.Parameters.Add("@PhotoLeft", DbType.Double, sizeof(double), "PhotoLeft");
                DataAdapter.UpdateCommand.Parameters.Add("@PhotoTop", DbType.Double, sizeof(double), "PhotoTop");

                DataSet DataSet = new DataSet("DataSet");
                // Fill creates Tables[0] with the table's columns even when the SELECT returns no
                // rows.
                DataAdapter.Fill(DataSet);
                DataTable DataTable = DataSet.Tables[0];

                DataRow DataRow;
                // An appended row is in the Added state and makes Update run InsertCommand; an
                // edited loaded row becomes Modified and makes it run UpdateCommand. On the update
                // path, Rows[0] throws if no row has this PassportID.
                if (NewRecord) {
                    DataRow = DataTable.NewRow();
                    DataTable.Rows.Add(DataRow);
                    DataRow["PassportID"] = PassportID;
                }
                else { DataRow = DataTable.Rows[0]; }

                DataRow["PassportName"] = PassportName;
                DataRow["PassportWidth"] = PassportWidth;
                DataRow["PassportHeight"] = PassportHeight;
                // Stored as 1 or 0 to match the Int32 parameter; ReadRecord maps only 1 back to
                // true.
                DataRow["UsePhoto"] = UsePhoto?1:0;
                DataRow["PhotoWidth"] = PhotoWidth;
                DataRow["PhotoHeight"] = PhotoHeight;
                DataRow["PhotoLeft"] = PhotoLeft;
                DataRow["PhotoTop"] = PhotoTop;
                // Sends one command for each changed row, chosen by the row state set above.
                DataAdapter.Update(DataSet);
            }

            // Returns true whenever no exception was thrown, so a false result never comes back.
            return true;
        }

        public void OpenReader() {
            string SQL_SelectFirst = @"SELECT * FROM Passport LIMIT 1";

            SQLiteCommand CMD = new SQLiteCommand(Client.App.ConnectionProject);
            CMD.CommandText = SQL_SelectFirst;
            // The reader is left open on purpose, so ReadRecord can pull rows from it until
            // CloseReader is called.
            Reader = CMD.ExecuteReader();
        }

        public void OpenReaderFor(int PassportID){
            string SQL_SelectByPassportID = @"SELECT * FROM Passport WHERE PassportID = @PassportID";

            SQLiteCommand CMD = new SQLiteCommand(Client.App.ConnectionProject);
            CMD.CommandText = SQL_SelectByPassportID;
            CMD.Parameters.AddWithValue("@PassportID", PassportID);
            Reader = CMD.ExecuteReader();
        }

        public bool ReadRecord(){
            int Ordinal = 0;

            // Each call moves one row; when no row is left it returns false and the properties
            // keep the previous row's values. Columns are found by name, so their order in the
            // table doesn't matter.
            if (Reader.Read()) {
                Ordinal = Reader.GetOrdinal("PassportID");
                PassportID = Reader.GetInt32(Ordinal);

                Ordinal = Reader.GetOrdinal("PassportName");
                PassportName = Reader.GetString(Ordinal);

                Ordinal = Reader.GetOrdinal("PassportWidth");
                PassportWidth = Reader.GetDouble(Ordinal);

                Ordinal = Reader.GetOrdinal("PassportHeight");
                PassportHeight = Reader.GetDouble(Ordinal);

                Ordinal = Reader.GetOrdinal("UsePhoto");
                // Any stored value other than 1 reads as false; for example, 2 gives UsePhoto =
                // false.
                UsePhoto = Reader.GetInt32(Ordinal) == 1;

                Ordinal = Reader.GetOrdinal("PhotoWidth");
                PhotoWidth = Reader.GetDouble(Ordinal);

                Ordinal = Reader.GetOrdinal("PhotoHeight");
                PhotoHeight = Reader.GetDouble(Ordinal);

                Ordinal = Reader.GetOrdinal("PhotoLeft");
                PhotoLeft = Reader.GetDouble(Ordinal);

                Ordinal = Reader.GetOrdinal("PhotoTop");
                PhotoTop = Reader.GetDouble(Ordinal);

                return true;
            } else { return false; }
        }
        public void CloseReader(){
            // Skips the close when the reader is already closed, for example after GetMax has
            // replaced it.
            if (!Reader.IsClosed) { Reader.Close(); }
        }

        /// <summary>
        /// Removes picture-list rows, then the passport row, then its design rows, each in its own
        /// statement with no transaction. Only the design row count is returned: with 3 pictures, 1
        /// passport and 2 design rows, the result is 2.
        /// </summary>
        public int DeletePassport(int PassportID){
            string SQL_DeletePhoto = @"DELETE FROM Passport_PictureList WHERE PassportID = @PassportID";
            SQLiteCommand CMD = new SQLiteCommand(Client.App.ConnectionProject);
            CMD.CommandText = SQL_DeletePhoto;
            CMD.Parameters.AddWithValue("@PassportID", PassportID);
            CMD.ExecuteNonQuery();

            string SQL_DeletePassport = @"DELETE FROM Passport WHERE PassportID = @PassportID";
            CMD = new SQLiteCommand(Client.App.ConnectionProject);
            CMD.CommandText = SQL_DeletePassport;
            CMD.Parameters.AddWithValue("@PassportID", PassportID);
            CMD.ExecuteNonQuery();

            string SQL_DeletePassportDesign = @"DELETE FROM PassportDesign WHERE PassportID = @PassportID";
            CMD = new SQLiteCommand(Client.App.ConnectionProject);
            CMD.CommandText = SQL_DeletePassportDesign;
            CMD.Parameters.AddWithValue("@PassportID", PassportID);
            return CMD.ExecuteNonQuery();
        }

        /// <summary>
        /// Empties the Photo, Passport and PassportDesign tables whatever this instance holds, and
        /// returns only the number of PassportDesign rows removed.
        /// </summary>
        public int DeleteFromSQLite(){
            string SQL_DeletePhoto = @"DELETE FROM Photo";
            SQLiteCommand CMD = new SQLiteCommand(Client.App.ConnectionProject);
            CMD.CommandText = SQL_DeletePhoto;
            CMD.ExecuteNonQuery();
            
            string SQL_DeletePassport = @"DELETE FROM Passport";
            CMD = new SQLiteCommand(Client.App.ConnectionProject);
            CMD.CommandText = SQL_DeletePassport;
            CMD.ExecuteNonQuery();

            string SQL_DeletePassportDesign = @"DELETE FROM PassportDesign";
            CMD = new SQLiteCommand(Client.App.ConnectionProject);
            CMD.CommandText = SQL_DeletePassportDesign;
            return CMD.ExecuteNonQuery();
        }
        /// <summary>
        /// Returns the highest PassportID, or 0 when the table is empty; for stored IDs 3 and 7 the
        /// result is 7.
        /// </summary>
        public int GetMax(){
            int ID = 0;
            int Ordinal = 0;

            string SQL_SelectMaxID = @"SELECT MAX(PassportID) AS MaxPassportID FROM Passport";

            SQLiteCommand CMD = new SQLiteCommand(Client.App.ConnectionProject);
            CMD.CommandText = SQL_SelectMaxID;
            Reader = CMD.ExecuteReader();
            if (Reader.Read()) {
                Ordinal = Reader.GetOrdinal("MaxPassportID");
                // MAX over an empty table still returns one row holding NULL, so this check keeps
                // ID at 0 instead of throwing.
                if (!Reader.IsDBNull(Ordinal)) { ID = Reader.GetInt32(Ordinal); }
            }
            // Closes the reader that now sits in the shared Reader field; any reader opened
            // earlier has already been replaced.
            Reader.Close();
            return ID;
        }
    }
}

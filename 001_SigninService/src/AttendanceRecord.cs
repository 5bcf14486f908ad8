/*
 * Maps one row of the SQLite table PresenceLog onto an object and moves data both ways. To write,
 * callers fill the properties and call Save. Save loads the matching row into a DataSet and lets a
 * SQLiteDataAdapter insert or update it, depending on the isNew flag. To read, a Load method opens
 * a SQLiteDataReader into the shared reader field, ReadNextRow copies one row at a time into the
 * fields until it returns false, and CloseReader ends the cursor. Every command runs on the
 * connection reached through App.Licensing.LicenseStore.Connection, and a license check runs once
 * before the type is first used.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;

namespace Attendance
{
    /// <summary>
    /// Names the provider class that LicenseManager.Validate in the static constructor asks for a
    /// license for this type.
    /// </summary>
    [LicenseProvider(typeof(Licensing2.SigninLicenseProvider))]

    class AttendanceRecord
	{
		/// <summary>
		/// Chooses the path in Save: true adds a new row so the adapter runs the INSERT, false
		/// edits the row loaded for PresenceID so it runs the UPDATE. The constructor starts it
		/// false and only SetIsNew changes it, so reading rows with ReadNextRow never clears or
		/// sets it.
		/// </summary>
		private bool isNew;

        public bool GetIsNew()
        {
            return this.isNew;
        }

        public void SetIsNew(bool value)
        {
            this.isNew = value;
        }
        /// <summary>
        /// Each field backs one property and one PresenceLog column: extra1 to extra10 map to
        /// Field1 to Field10, userName to EntryUser, ip to EntryIP, and the rest to columns of the
        /// same name, both in Save and in ReadNextRow.
        /// </summary>
        private int presenceId;
        private int guestId;
        private string extra1;
        private string extra2;
        private string extra3;
        private string extra4;
        private string extra5;
        private string extra6;
        private string extra7;
        private string extra8;
        private string extra9;
        private string extra10;
        private string barcode;
        private string seat;
        private DateTime clientTime;
        private DateTime serverTime;
        private string userName;
        private string ip;
        private string photoFile;
        private string inkFile;
        private string windowFile;
        /// <summary>
        /// Cursor shared by the Load methods, ReadNextRow and CloseReader; it stays null until a
        /// Load or ReadMax method runs, and each such call overwrites it, with ReadMaxRefNo and
        /// ReadMaxId closing the reader they store.
        /// </summary>
        private SQLiteDataReader reader;

        /// <summary>
        /// Runs once before the first instance or static use; if LicenseManager.Validate finds no
        /// valid license it throws, the type initializer fails, and every later use of
        /// AttendanceRecord throws TypeInitializationException.
        /// </summary>
        static AttendanceRecord()
        {
            LicenseManager.Validate(typeof(AttendanceRecord));
        }

        /// <summary>
        /// Starts as an existing record (isNew false) with zero IDs and empty strings rather than
        /// nulls, so Save writes empty text into any string column left unset; both timestamps take
        /// the local time at construction.
        /// </summary>
        public AttendanceRecord()
        {
			this.isNew = false;
            this.presenceId = 0;
            this.guestId = 0;
            this.extra1 = "";
            this.extra2 = "";
            this.extra3 = "";
            this.extra4 = "";
            this.extra5 = "";
            this.extra6 = "";
            this.extra7 = "";
            this.extra8 = "";
            this.extra9 = "";
            this.extra10 = "";
            this.barcode = "";
            this.seat = "";
            this.clientTime = DateTime.Now;
            this.serverTime = DateTime.Now;
            this.userName = "";
            this.ip = "";
            this.photoFile = "";
            this.inkFile = "";
            this.windowFile = "";
        }

        public int PresenceID
        {
            get
            {
                return this.presenceId;
            }
            set
            {
                this.presenceId = value;
            }
        }

        public int GuestID
        {
            get
            {
                return this.guestId;
            }
            set
            {
                this.guestId = value;
            }
        }

        public string Extra1
        {
            get
            {
                return this.extra1;
            }
            set
            {
                this.extra1 = value;
            }
        }

        public string Extra2
        {
            get
            {
                return this.extra2;
            }
            set
            {
                this.extra2 = value;
            }
        }

        public string Extra3
        {
            get
            {
                return this.extra3;
            }
            set
            {
                this.extra3 = value;
            }
        }

        public string Extra4
        {
            get
            {
                return this.extra4;
            }
            set
            {
                this.extra4 = value;
            }
        }

        public string Extra5
        {
            get
            {
                return this.extra5;
            }
            set
            {
                this.extra5 = value;
            }
        }

        public string Extra6
        {
            get
            {
                return this.extra6;
            }
            set
            {
                this.extra6 = value;
            }
        }

        public string Extra7
        {
            get
            {
                return this.extra7;
            }
            set
            {
                this.extra7 = value;
            }
        }

        public string Extra8
        {
            get
            {
                return this.extra8;
            }
            set
            {
                this.extra8 = value;
            }
        }

        public string Extra9
        {
            get
            {
                return this.extra9;
            }
            set
            {
                this.extra9 = value;
            }
        }

        public string Extra10
        {
            get
            {
                return this.extra10;
            }
            set
            {
                this.extra10 = value;
            }
        }
      public string Barcode
      {
	      get
	      {
		      return this.barcode;
	      }
	      set
	      {
		      this.barcode = value;
	      }
      }
      

      public string Seat
      {
	      get
	      {
		      return this.seat;
	      }
	      set
	      {
		      this.seat = value;
	      }
      }

      public DateTime ClientTime
      {
	      get
	      {
		      return this.clientTime;
	      }
	      set
	      {
		      this.clientTime = value;
	      }
      }

      public DateTime ServerTime
      {
	      get
	      {
		      return this.serverTime;
	      }
	      set
	      {
		      this.serverTime = value;
	      }
      }

      public string UserName
      {
	      get
	      {
		      return this.userName;
	      }
	      set
	      {
		      this.userName = value;
	      }
      }

      public string IP
      {
	      get
	      {
		      return this.ip;
	      }
	      set
	      {
		      this.ip = value;
	      }
      }

      public string PhotoFile
      {
	      get
	      {
		      return this.photoFile;
	      }
	      set
	      {
		      this.photoFile = value;
	      }
      }

      public string InkFile
      {
	      get
	      {
		      return this.inkFile;
	      }
	      set
	      {
		      this.inkFile = value;
	      }
      }

      public string WindowFile
      {
	      get
	      {
		      return this.windowFile;
	      }
	      set
	      {
		      this.windowFile = value;
	      }
      }

        public bool Save()
        {
            string selectCommandText;
            SQLiteCommand selectCommand;
            SQLiteDataAdapter sqliteDataAdapter;
            DataSet dataset;
            DataTable dataTable;
            DataRow newRow;
            bool result;
            // Selects only the row whose PresenceID matches; for an existing record that is the
            // row to overwrite, and for a new one the added row is what gets written.
            selectCommandText = "SELECT * FROM PresenceLog WHERE PresenceID = " + this.presenceId.ToString();
            selectCommand = new SQLiteCommand(App.Licensing.LicenseStore.Connection);
            selectCommand.CommandText = selectCommandText;
            sqliteDataAdapter = new SQLiteDataAdapter(selectCommand);
            // Parameters are bound by source column: when Update runs, each @name takes the value
            // of the named DataTable column in the changed row, so these column names must match
            // the ones SELECT * returns.
            sqliteDataAdapter.InsertCommand = new SQLiteCommand("INSERT INTO PresenceLog " + 
				"(PresenceID, GuestID, Field1, Field2, Field3, Field4, Field5, Field6, " + 
				"Field7, Field8, Field9, Field10, Barcode, Seat, ClientTime, ServerTime, " + 
				"EntryUser, EntryIP, PhotoFile, InkFile, WindowFile) " + 
				"VALUES (@PresenceID, @GuestID, @Field1, @Field2, @Field3, @Field4, " + 
				"@Field5, @Field6, @Field7, @Field8, @Field9, @Field10, @Barcode, @Seat, " + 
				"@ClientTime, @ServerTime, @EntryUser, @EntryIP, @PhotoFile, @InkFile, @WindowFile)", App.Licensing.LicenseStore.Connection);            
            sqliteDataAdapter.InsertCommand.Parameters.Add("@PresenceID", System.Data.DbType.Int32, 4, "PresenceID");
            sqliteDataAdapter.InsertCommand.Parameters.Add("@GuestID", System.Data.DbType.Int32, 4, "GuestID");
            sqliteDataAdapter.InsertCommand.Parameters.Add("@Field1", System.Data.DbType.String, 255, "Field1");
            sqliteDataAdapter.InsertCommand.Parameters.Add("@Field2", System.Data.DbType.String, 255, "Field2");
            sqliteDataAdapter.InsertCommand.Parameters.Add("@Field3", System.Data.DbType.String, 255, "Field3");
            sqliteDataAdapter.InsertCommand.Parameters.Add("@Field4", System.Data.DbType.String, 255, "Field4");
            sqliteDataAdapter.InsertCommand.Parameters.Add("@Field5", System.Data.DbType.String, 255, "Field5");
            sqliteDataAdapter.InsertCommand.Parameters.Add("@Field6", System.Data.DbType.String, 255, "Field6");
            sqliteDataAdapter.InsertCommand.Parameters.Add("@Field7", System.Data.DbType.String, 255, "Field7");
            sqliteDataAdapter.InsertCommand.Parameters.Add("@Field8", System.Data.DbType.String, 255, "Field8");
            sqliteDataAdapter.InsertCommand.Parameters.Add("@Field9", System.Data.DbType.String, 255, "Field9");
            sqliteDataAdapter.InsertCommand.Parameters.Add("@Field10", System.Data.DbType.String, 255, "Field10");
            sqliteDataAdapter.InsertCommand.Parameters.Add("@Barcode", System.Data.DbType.String, 255, "Barcode");
            sqliteDataAdapter.InsertCommand.Parameters.Add("@Seat", System.Data.DbType.String, 255, "Seat");
            // Both timestamps are passed as DbType.DateTime and stored as they stand on the
            // object, with no conversion between local and universal time.
            sqliteDataAdapter.InsertCommand.Parameters.Add("@ClientTime", System.Data.DbType.DateTime, 16, "ClientTime");
            sqliteDataAdapter.InsertCommand.Parameters.Add("@ServerTime", System.Data.DbType.DateTime, 16, "ServerTime");
            sqliteDataAdapter.InsertCommand.Parameters.Add("@EntryUser", System.Data.DbType.String, 255, "EntryUser");
            sqliteDataAdapter.InsertCommand.Parameters.Add("@EntryIP", System.Data.DbType.String, 255, "EntryIP");
            sqliteDataAdapter.InsertCommand.Parameters.Add("@PhotoFile", System.Data.DbType.String, 255, "PhotoFile");
            sqliteDataAdapter.InsertCommand.Parameters.Add("@InkFile", System.Data.DbType.String, 255, "InkFile");
            sqliteDataAdapter.InsertCommand.Parameters.Add("@WindowFile", System.Data.DbType.String, 255, "WindowFile");
            // The WHERE clause uses the row's current PresenceID, which Save never changes for an
            // existing row, so the statement addresses the row it was loaded from and writes
            // PresenceID back to its own value.
            sqliteDataAdapter.UpdateCommand = new SQLiteCommand("UPDATE PresenceLog SET " + 
				"PresenceID=@PresenceID, GuestID=@GuestID, Field1=@Field1, " + 
				"Field2=@Field2, Field3=@Field3, Field4=@Field4, Field5=@Field5, " + 
				"Field6=@Field6, Field7=@Field7, Field8=@Field8, Field9=@Field9, " + 
				"Field10=@Field10, Barcode=@Barcode, Seat=@Seat, ClientTime=@ClientTime, " + 
				"ServerTime=@ServerTime, EntryUser=@EntryUser, EntryIP=@EntryIP, " + 
				"PhotoFile=@PhotoFile, InkFile=@InkFile, WindowFile=@WindowFile " + 
				"WHERE PresenceID=@PresenceID", App.Licensing.LicenseStore.Connection);          
            sqliteDataAdapter.UpdateCommand.Parameters.Add("@PresenceID", System.Data.DbType.Int32, 4, "PresenceID");
            sqliteDataAdapter.UpdateCommand.Parameters.Add("@GuestID", System.Data.DbType.Int32, 4, "GuestID");
            sqliteDataAdapter.UpdateCommand.Parameters.Add("@Field1", System.Data.DbType.String, 255, "Field1");
            sqliteDataAdapter.UpdateCommand.Parameters.Add("@Field2", System.Data.DbType.String, 255, "Field2");
            sqliteDataAdapter.UpdateCommand.Parameters.Add("@Field3", System.Data.DbType.String, 255, "Field3");
            sqliteDataAdapter.UpdateCommand.Parameters.Add("@Field4", System.Data.DbType.String, 255, "Field4");
            sqliteDataAdapter.UpdateCommand.Parameters.Add("@Field5", System.Data.DbType.String, 255, "Field5");
            sqliteDataAdapter.UpdateCommand.Parameters.Add("@Field6", System.Data.DbType.String, 255, "Field6");
            sqliteDataAdapter.UpdateCommand.Parameters.Add("@Field7", System.Data.DbType.String, 255, "Field7");
            sqliteDataAdapter.UpdateCommand.Parameters.Add("@Field8", System.Data.DbType.String, 255, "Field8");
            sqliteDataAdapter.UpdateCommand.Parameters.Add("@Field9", System.Data.DbType.String, 255, "Field9");
            sqliteDataAdapter.UpdateCommand.Parameters.Add("@Field10", System.Data.DbType.String, 255, "Field10");
            sqliteDataAdapter.UpdateCommand.Parameters.Add("@Barcode", System.Data.DbType.String, 255, "Barcode");
            sqliteDataAdapter.UpdateCommand.Parameters.Add("@Seat", System.Data.DbType.String, 255, "Seat");
            sqliteDataAdapter.UpdateCommand.Parameters.Add("@ClientTime", System.Data.DbType.DateTime, 16, "ClientTime");
            sqliteDataAdapter.UpdateCommand.Parameters.Add("@ServerTime", System.Data.DbType.DateTime, 16, "ServerTime");
            sqliteDataAdapter.UpdateCommand.Parameters.Add("@EntryUser", System.Data.DbType.String, 255, "EntryUser");
            sqliteDataAdapter.UpdateCommand.Parameters.Add("@EntryIP", System.Data.DbType.String, 255, "EntryIP");
            sqliteDataAdapter.UpdateCommand.Parameters.Add("@PhotoFile", System.Data.DbType.String, 255, "PhotoFile");
            sqliteDataAdapter.UpdateCommand.Parameters.Add("@InkFile", System.Data.DbType.String, 255, "InkFile");
            sqliteDataAdapter.UpdateCommand.Parameters.Add("@WindowFile", System.Data.DbType.String, 255, "WindowFile");
            dataset = new DataSet("PresenceLog");
            // Fill builds the table's columns from the SELECT * schema even when no row matches,
            // which is what lets the code below assign values by column name.
            sqliteDataAdapter.Fill(dataset);
            dataTable = dataset.Tables[0];
            // A row added with NewRow and Rows.Add is in Added state and goes to InsertCommand; a
            // filled row becomes Modified once assigned and goes to UpdateCommand.
            if(this.isNew)
            {
                newRow = dataTable.NewRow();
                dataTable.Rows.Add(newRow);
                newRow["PresenceID"] = this.presenceId;
            }
            else
            {
                // Precondition for an existing record: a row with this PresenceID must exist,
                // otherwise Rows[0] throws IndexOutOfRangeException before anything is written;
                // with several matches only the first is changed.
                newRow = dataTable.Rows[0];
            }
            // From GuestID on, every column is written in both cases; PresenceID is written only
            // for new rows because a filled row already holds it.
            newRow["GuestID"] = this.guestId;
            newRow["Field1"] = this.extra1;
            newRow["Field2"] = this.extra2;
            newRow["Field3"] = this.extra3;
            newRow["Field4"] = this.extra4;
            newRow["Field5"] = this.extra5;
            newRow["Field6"] = this.extra6;
            newRow["Field7"] = this.extra7;
            newRow["Field8"] = this.extra8;
            newRow["Field9"] = this.extra9;
            newRow["Field10"] = this.extra10;
            newRow["Barcode"] = this.barcode;
            newRow["Seat"] = this.seat;
            newRow["ClientTime"] = this.clientTime;
            newRow["ServerTime"] = this.serverTime;
            newRow["EntryUser"] = this.userName;
            newRow["EntryIP"] = this.ip;
            newRow["PhotoFile"] = this.photoFile;
            newRow["InkFile"] = this.inkFile;
            newRow["WindowFile"] = this.windowFile;

            // Sends the pending change through the matching command; a database error propagates
            // from here, so the true below is returned only after the write succeeds.
            sqliteDataAdapter.Update(dataset);
            result = true;
            return result;
        }



        /// <summary>
        /// Precondition: a Load method has set reader. Each call advances one row and overwrites
        /// every field, so the object holds the last row read; when it returns false the fields
        /// keep the previous row. Columns are read without an IsDBNull check, so each must hold a
        /// non-NULL value of the expected type. Typical use: LoadByGuestId(5), then while
        /// (ReadNextRow()) use the properties, then CloseReader.
        /// </summary>
        public bool ReadNextRow()
        {
            bool result;
            int ordinal = 0;


            if(this.reader.Read())
            {
                // Ordinals are looked up by name on every row, so the column order in PresenceLog
                // does not matter, but a renamed column makes GetOrdinal throw.
                ordinal = this.reader.GetOrdinal("PresenceID");
                this.presenceId = this.reader.GetInt32(ordinal);
                ordinal = this.reader.GetOrdinal("GuestID");
                this.guestId = this.reader.GetInt32(ordinal);
                ordinal = this.reader.GetOrdinal("Field1");
                this.extra1 = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal("Field2");
                this.extra2 = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal("Field3");
                this.extra3 = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal("Field4");
                this.extra4 = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal("Field5");
                this.extra5 = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal("Field6");
                this.extra6 = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal("Field7");
                this.extra7 = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal("Field8");
                this.extra8 = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal("Field9");
                this.extra9 = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal("Field10");
                this.extra10 = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal("Barcode");
                this.barcode = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal("Seat");
                this.seat = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal("ClientTime");
                this.clientTime = this.reader.GetDateTime(ordinal);
                ordinal = this.reader.GetOrdinal("ServerTime");
                this.serverTime = this.reader.GetDateTime(ordinal);
                ordinal = this.reader.GetOrdinal("EntryUser");
                this.userName = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal("EntryIP");
                this.ip = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal("PhotoFile");
                this.photoFile = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal("InkFile");
                this.inkFile = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal("WindowFile");
                this.windowFile = this.reader.GetString(ordinal);
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// The IsClosed check lets this be called more than once, but reader must already have been
        /// set by a Load or ReadMax method.
        /// </summary>
        public void CloseReader()
        {
            if(false == this.reader.IsClosed)
            {
                this.reader.Close();
            }
        }

        /// <summary>
        /// Opens the cursor for ReadNextRow over the rows Save would update for this id.
        /// </summary>
        public void LoadByPresenceId(int presenceId)
        {
            string selectCommandText = "SELECT * FROM PresenceLog WHERE PresenceID = " + presenceId.ToString();
            SQLiteCommand selectCommand = new SQLiteCommand(App.Licensing.LicenseStore.Connection);
            selectCommand.CommandText = selectCommandText;
            this.reader = selectCommand.ExecuteReader();
        }

        /// <summary>
        /// All presence rows of one guest, in whatever order SQLite returns them, since no ORDER BY
        /// is given.
        /// </summary>
        public void LoadByGuestId(int guestId)
        {
            string selectCommandText = "SELECT * FROM PresenceLog WHERE GuestID = " + guestId.ToString();
            SQLiteCommand selectCommand = new SQLiteCommand(App.Licensing.LicenseStore.Connection);
            selectCommand.CommandText = selectCommandText;
            this.reader = selectCommand.ExecuteReader();
        }

        public void LoadAll()
        {
            string selectCommandText = "SELECT * FROM PresenceLog";
            SQLiteCommand selectCommand = new SQLiteCommand(App.Licensing.LicenseStore.Connection);
            selectCommand.CommandText = selectCommandText;
            this.reader = selectCommand.ExecuteReader();
        }

        /// <summary>
        /// Issues the same query as LoadByPresenceId.
        /// </summary>
        public void LoadByNumber(int presenceID)
        {
            string selectCommandText = "SELECT * FROM PresenceLog WHERE PresenceID = " + presenceID.ToString();
            SQLiteCommand selectCommand = new SQLiteCommand(App.Licensing.LicenseStore.Connection);
            selectCommand.CommandText = selectCommandText;
            this.reader = selectCommand.ExecuteReader();
        }

        /// <summary>
        /// Whole table with the highest PresenceID first, so the first ReadNextRow yields the row
        /// with the largest id.
        /// </summary>
        public void LoadDefault()
        {
            string selectCommandText = "SELECT * FROM PresenceLog ORDER BY PresenceID DESC";
            SQLiteCommand selectCommand = new SQLiteCommand(App.Licensing.LicenseStore.Connection);
            selectCommand.CommandText = selectCommandText;
            this.reader = selectCommand.ExecuteReader();
        }

        /// <summary>
        /// Aggregates over RefNo, a column that Save and ReadNextRow never touch; the reader field
        /// is replaced and closed here.
        /// </summary>
        public int ReadMaxRefNo()
        {
            int result = 0;
            int ordinal = 0;

            string selectCommandText = "Select MAX(RefNo) AS MaxRefNo FROM PresenceLog";
            SQLiteCommand selectCommand = new SQLiteCommand(App.Licensing.LicenseStore.Connection);
            selectCommand.CommandText = selectCommandText;
            this.reader = selectCommand.ExecuteReader();
            // An aggregate always yields one row, so Read is true even on an empty table, where
            // MAX is NULL and the method returns 0.
            if (this.reader.Read())
            {
                ordinal = this.reader.GetOrdinal("MaxRefNo");
                if (false == this.reader.IsDBNull(ordinal))
                {
                    result = this.reader.GetInt32(ordinal);
                }
            }
            this.reader.Close();

            return result;
        }

        /// <summary>
        /// Example: with PresenceID values 3, 7 and 12 it returns 12, and with no rows it returns
        /// 0. A cursor opened earlier by a Load method is no longer reachable through reader after
        /// this call.
        /// </summary>
        public int ReadMaxId()
        {
            int result = 0;
            int ordinal = 0;

            string selectCommandText = "Select MAX(PresenceID) AS MaxPresenceID FROM PresenceLog";
            SQLiteCommand selectCommand = new SQLiteCommand(App.Licensing.LicenseStore.Connection);
            selectCommand.CommandText = selectCommandText;
            this.reader = selectCommand.ExecuteReader();
            if (this.reader.Read())
            {
                ordinal = this.reader.GetOrdinal("MaxPresenceID");
                if (false == this.reader.IsDBNull(ordinal))
                {
                    result = this.reader.GetInt32(ordinal);
                }
            }
            this.reader.Close();

            return result;
        }

        /// <summary>
        /// Matches guests whose Sequence equals filter exactly, bound as a parameter, ordered by
        /// Action and then by guest. SELECT * returns GuestID twice, but the join makes both copies
        /// equal, so ReadNextRow reads the right guest from either.
        /// </summary>
        public void LoadByFilter(string filter)
        {
            string selectCommandText = "SELECT * FROM PresenceLog INNER JOIN Guest ON Guest.GuestID = PresenceLog.GuestID WHERE Guest.Sequence = @Sequence ORDER BY Action, PresenceLog.GuestID";
            SQLiteCommand selectCommand = new SQLiteCommand(App.Licensing.LicenseStore.Connection);
            selectCommand.CommandText = selectCommandText;
            selectCommand.Parameters.AddWithValue("@Sequence", filter);
            this.reader = selectCommand.ExecuteReader();
        }

        /// <summary>
        /// Reads the whole table into a DataTable through its own adapter and leaves the reader
        /// field untouched; later changes to the returned table are not written back by this class.
        /// </summary>
        public DataTable LoadTable()
        {
            string selectCommandText = "SELECT * FROM PresenceLog";
            SQLiteCommand selectCommand = new SQLiteCommand(App.Licensing.LicenseStore.Connection);
            selectCommand.CommandText = selectCommandText;
            SQLiteDataAdapter sqliteDataAdapter = new SQLiteDataAdapter(selectCommand);
            DataTable dataTable = new DataTable("PresenceLog");
            sqliteDataAdapter.Fill(dataTable);
            return dataTable;
        }
    }
}

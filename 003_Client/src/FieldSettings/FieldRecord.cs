/*
 * Holds the position, size, border, colour, font and header settings of one field entry and moves
 * them between these fields and the SQLite project database reached through
 * Client.App.ConnectionProject. Reading goes through one shared data reader. QueryRecord, OpenAll
 * or OpenAttributeFields opens it, each ReadRecord call copies the next row into the fields until
 * it returns false, and CloseReader releases it. Writing goes the other way: the caller sets the
 * properties and NewRecord, then Save loads the matching TblProjectPlanFields row into a DataSet,
 * writes the values into it and lets a data adapter insert or update it. DeleteAll empties
 * TblProjectPlanFields.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.Data;
using System.Data.OleDb;

namespace FieldSettings
{
    /// <summary>
    /// One instance serves both as a value holder and as a cursor, because the reader it opens
    /// stays in a field between calls. Reading many rows means calling ReadRecord repeatedly on the
    /// same object, and after each call the properties hold that row's values.
    /// </summary>
    class FieldRecord
    {
        #region VARIABLES

        /// <summary>
        /// Chooses the path in Save. When true, a new row is added and sent as an insert. When
        /// false, the first row fetched for fieldId is edited and sent as an update. Nothing in
        /// this class sets it, so the caller must.
        /// </summary>
        private bool newRecord;
        private int fieldId;
        /// <summary>
        /// Booleans are stored in the database as the integers 1 and 0. ReadRecord treats only 1 as
        /// true, so a stored 2 or -1 reads back as false.
        /// </summary>
        private bool fieldEnabled;
        private bool fieldNotNull;
        private int fieldLeft;
        private int fieldTop;
        private int fieldWidth;
        private int fieldHeight;
        /// <summary>
        /// Colour strings are stored as text and bound with a parameter size of 16. The constructor
        /// starts them as empty strings rather than null.
        /// </summary>
        private string borderColor;
        private int borderThickness;
        private int cornerRadius;
        /// <summary>
        /// Written and read as a double with no range check here, so any value the caller sets is
        /// stored unchanged.
        /// </summary>
        private double fieldOpacity;
        private string fieldBackColor;
        private string fieldForeColor;
        private string fieldFontName;
        private double fieldFontSize;
        private bool fieldFontBold;
        private bool fieldFontItalic;
        private bool headerVisible;
        private string headerText;
        private int headerLeft;
        private int headerTop;
        private string headerColor;
        private string headerFontName;
        private double headerFontSize;
        private bool headerFontBold;
        private bool headerFontItalic;
        /// <summary>
        /// Shared cursor, set by whichever open method ran last and used by ReadRecord and
        /// CloseReader. It is null until one of the open methods runs, so calling ReadRecord or
        /// CloseReader first throws a NullReferenceException.
        /// </summary>
        private SQLiteDataReader reader;


        #endregion
        #region PROPERTIES

        /// <summary>
        /// Must be true before Save for an id that has no row yet. If it is false and the select
        /// finds no row, table.Rows[0] in Save throws an IndexOutOfRangeException.
        /// </summary>
        public bool NewRecord
        {
            get { return newRecord; }
            set { newRecord = value; }
        }
        /// <summary>
        /// Key of the record. Save uses it in the select text and as the WHERE value of the update,
        /// and writes it into the row only on insert.
        /// </summary>
        public int FieldID
        {
            get { return fieldId; }
            set { fieldId = value; }
        }

        public bool FieldEnabled
        {
            get { return fieldEnabled; }
            set { fieldEnabled = value; }
        }
        public bool FieldNotNull
        {
            get { return fieldNotNull; }
            set { fieldNotNull = value; }
        }
        public int FieldLeft
        {
            get { return fieldLeft; }
            set { fieldLeft = value; }
        }
        public int FieldTop
        {
            get { return fieldTop; }
            set { fieldTop = value; }
        }
        public int FieldWidth
        {
            get { return fieldWidth; }
            set { fieldWidth = value; }
        }
        public int FieldHeight
        {
            get { return fieldHeight; }
            set { fieldHeight = value; }
        }
        public string BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }
        public int BorderThickness
        {
            get { return borderThickness; }
            set { borderThickness = value; }
        }
        public int CornerRadius
        {
            get { return cornerRadius; }
            set { cornerRadius = value; }
        }
        public double FieldOpacity
        {
            get { return fieldOpacity; }
            set { fieldOpacity = value; }
        }
        public string FieldBackColor
        {
            get { return fieldBackColor; }
            set { fieldBackColor = value; }
        }
        public string FieldForeColor
        {
            get { return fieldForeColor; }
            set { fieldForeColor = value; }
        }
        public string FieldFontName
        {
            get { return fieldFontName; }
            set { fieldFontName = value; }
        }
        public double FieldFontSize
        {
            get { return fieldFontSize; }
            set { fieldFontSize = value; }
        }
        public bool FieldFontBold
        {
            get { return fieldFontBold; }
            set { fieldFontBold = value; }
        }
        public bool FieldFontItalic
        {
            get { return fieldFontItalic; }
            set { fieldFontItalic = value; }
        }
        public bool HeaderVisible
        {
            get { return headerVisible; }
            set { headerVisible = value; }
        }
        public string HeaderText
        {
            get { return headerText; }
            set { headerText = value; }
        }
        public int HeaderLeft
        {
            get { return headerLeft; }
            set { headerLeft = value; }
        }
        public int HeaderTop
        {
            get { return headerTop; }
            set { headerTop = value; }
        }
        public string HeaderColor
        {
            get { return headerColor; }
            set { headerColor = value; }
        }
        public string HeaderFontName
        {
            get { return headerFontName; }
            set { headerFontName = value; }
        }
        public double HeaderFontSize
        {
            get { return headerFontSize; }
            set { headerFontSize = value; }
        }
        public bool HeaderFontBold
        {
            get { return headerFontBold; }
            set { headerFontBold = value; }
        }
        public bool HeaderFontItalic
        {
            get { return headerFontItalic; }
            set { headerFontItalic = value; }
        }


        #endregion

        #region DATA FUNCTIONS
        /// <summary>
        /// Works through a DataSet rather than writing SQL directly. Fill loads the current row and
        /// its column schema, the fields are copied into a DataRow, and adapter.Update picks
        /// InsertCommand for an added row or UpdateCommand for a modified one. The parameters are
        /// bound by source column name, so their values come from the DataRow, not from the fields.
        /// Failures surface as exceptions, since there is no false path.
        /// </summary>
        public bool Save()
        {
            // fieldId is an int, so the concatenated text holds only digits. For example, 42 gives
            // "... where FieldID = 42". The query returns no row for an unknown id, and with
            // duplicate ids the else branch below takes the first.
            String sSQL = "select * from TblProjectPlanFields where FieldID = " + fieldId;
            using (SQLiteCommand cmd = new SQLiteCommand(Client.App.ConnectionProject) { CommandText = sSQL })
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
            {
                // Each @name is filled from the DataRow column of the same name named in the
                // Parameters.Add calls below. Boolean columns go as Int32, colours use size 16 and
                // names and text use size 255.
                adapter.InsertCommand = new SQLiteCommand("Insert Into TblProjectPlanFields (FieldID, FieldEnabled, FieldNotNull, FieldLeft, FieldTop, FieldWidth, FieldHeight, BorderColor, BorderThickness, CornerRadius, FieldOpacity, FieldBackColor, FieldForeColor, FieldFontName, FieldFontSize, FieldFontBold, FieldFontItalic, HeaderVisible, HeaderText, HeaderLeft, HeaderTop, HeaderColor, HeaderFontName, HeaderFontSize, HeaderFontBold , HeaderFontItalic) VALUES (@FieldID, @FieldEnabled, @FieldNotNull, @FieldLeft, @FieldTop, @FieldWidth, @FieldHeight, @BorderColor, @BorderThickness, @CornerRadius, @FieldOpacity, @FieldBackColor, @FieldForeColor, @FieldFontName, @FieldFontSize, @FieldFontBold, @FieldFontItalic, @HeaderVisible, @HeaderText, @HeaderLeft, @HeaderTop, @HeaderColor, @HeaderFontName, @HeaderFontSize, @HeaderFontBold, @HeaderFontItalic)", Client.App.ConnectionProject);
                adapter.InsertCommand.Parameters.Add("@FieldID", DbType.Int32, 4, "FieldID");
                adapter.InsertCommand.Parameters.Add("@FieldEnabled", DbType.Int32, 4, "FieldEnabled");
                adapter.InsertCommand.Parameters.Add("@FieldNotNull", DbType.Int32, 4, "FieldNotNull");
                adapter.InsertCommand.Parameters.Add("@FieldLeft", DbType.Int32, 4, "FieldLeft");
                adapter.InsertCommand.Parameters.Add("@FieldTop", DbType.Int32, 4, "FieldTop");
                adapter.InsertCommand.Parameters.Add("@FieldWidth", DbType.Int32, 4, "FieldWidth");
                adapter.InsertCommand.Parameters.Add("@FieldHeight", DbType.Int32, 4, "FieldHeight");
                adapter.InsertCommand.Parameters.Add("@BorderColor", DbType.String, 16, "BorderColor");
                adapter.InsertCommand.Parameters.Add("@BorderThickness", DbType.Int32, 4, "BorderThickness");
                adapter.InsertCommand.Parameters.Add("@CornerRadius", DbType.Int32, 4, "CornerRadius");
                adapter.InsertCommand.Parameters.Add("@FieldOpacity", DbType.Double, 8, "FieldOpacity");
                adapter.InsertCommand.Parameters.Add("@FieldBackColor", DbType.String, 16, "FieldBackColor");
                adapter.InsertCommand.Parameters.Add("@FieldForeColor", DbType.String, 16, "FieldForeColor");
                adapter.InsertCommand.Parameters.Add("@FieldFontName", DbType.String, 255, "FieldFontName");
                adapter.InsertCommand.Parameters.Add("@FieldFontSize", DbType.Double, 8, "FieldFontSize");
                adapter.InsertCommand.Parameters.Add("@FieldFontBold", DbType.Int32, 4, "FieldFontBold");
                adapter.InsertCommand.Parameters.Add("@FieldFontItalic", DbType.Int32, 4, "FieldFontItalic");
                adapter.InsertCommand.Parameters.Add("@HeaderVisible", DbType.Int32, 4, "HeaderVisible");
                adapter.InsertCommand.Parameters.Add("@HeaderText", DbType.String, 255, "HeaderText");
                adapter.InsertCommand.Parameters.Add("@HeaderLeft", DbType.Int32, 4, "HeaderLeft");
                adapter.InsertCommand.Parameters.Add("@HeaderTop", DbType.Int32, 4, "HeaderTop");
                adapter.InsertCommand.Parameters.Add("@HeaderColor", DbType.String, 16, "HeaderColor");
                adapter.InsertCommand.Parameters.Add("@HeaderFontName", DbType.String, 255, "HeaderFontName");
                adapter.InsertCommand.Parameters.Add("@HeaderFontSize", DbType.Double, 8, "HeaderFontSize");
                adapter.InsertCommand.Parameters.Add("@HeaderFontBold", DbType.Int32, 4, "HeaderFontBold");
                adapter.InsertCommand.Parameters.Add("@HeaderFontItalic", DbType.Int32, 4, "HeaderFontItalic");
                // FieldID appears only in the WHERE clause, so an update never changes the key. It
                // still needs its own parameter, added first below, to locate the row.
                adapter.UpdateCommand = new SQLiteCommand("UPDATE TblProjectPlanFields set FieldEnabled=@FieldEnabled, FieldNotNull=@FieldNotNull, FieldLeft=@FieldLeft, FieldTop=@FieldTop, FieldWidth=@FieldWidth, FieldHeight=@FieldHeight, BorderColor=@BorderColor, BorderThickness=@BorderThickness, CornerRadius=@CornerRadius, FieldOpacity=@FieldOpacity, FieldBackColor=@FieldBackColor, FieldForeColor=@FieldForeColor, FieldFontName=@FieldFontName, FieldFontSize=@FieldFontSize, FieldFontBold=@FieldFontBold, FieldFontItalic=@FieldFontItalic, HeaderVisible=@HeaderVisible, HeaderText=@HeaderText, HeaderLeft=@HeaderLeft, HeaderTop=@HeaderTop, HeaderColor=@HeaderColor, HeaderFontName=@HeaderFontName, HeaderFontSize=@HeaderFontSize, HeaderFontBold=@HeaderFontBold, HeaderFontItalic=@HeaderFontItalic WHERE (FieldID=@FieldID)", Client.App.ConnectionProject);
                adapter.UpdateCommand.Parameters.Add("@FieldID", DbType.Int32, 4, "FieldID");
                adapter.UpdateCommand.Parameters.Add("@FieldEnabled", DbType.Int32, 4, "FieldEnabled");
                adapter.UpdateCommand.Parameters.Add("@FieldNotNull", DbType.Int32, 4, "FieldNotNull");
                adapter.UpdateCommand.Parameters.Add("@FieldLeft", DbType.Int32, 4, "FieldLeft");
                adapter.UpdateCommand.Parameters.Add("@FieldTop", DbType.Int32, 4, "FieldTop");
                adapter.UpdateCommand.Parameters.Add("@FieldWidth", DbType.Int32, 4, "FieldWidth");
                adapter.UpdateCommand.Parameters.Add("@FieldHeight", DbType.Int32, 4, "FieldHeight");
                adapter.UpdateCommand.Parameters.Add("@BorderColor", DbType.String, 16, "BorderColor");
                adapter.UpdateCommand.Parameters.Add("@BorderThickness", DbType.Int32, 4, "BorderThickness");
                adapter.UpdateCommand.Parameters.Add("@CornerRadius", DbType.Int32, 4, "CornerRadius");
                adapter.UpdateCommand.Parameters.Add("@FieldOpacity", DbType.Double, 8, "FieldOpacity");
                adapter.UpdateCommand.Parameters.Add("@FieldBackColor", DbType.String, 16, "FieldBackColor");
                adapter.UpdateCommand.Parameters.Add("@FieldForeColor", DbType.String, 16, "FieldForeColor");
                adapter.UpdateCommand.Parameters.Add("@FieldFontName", DbType.String, 255, "FieldFontName");
                adapter.UpdateCommand.Parameters.Add("@FieldFontSize", DbType.Double, 8, "FieldFontSize");
                adapter.UpdateCommand.Parameters.Add("@FieldFontBold", DbType.Int32, 4, "FieldFontBold");
                adapter.UpdateCommand.Parameters.Add("@FieldFontItalic", DbType.Int32, 4, "FieldFontItalic");
                adapter.UpdateCommand.Parameters.Add("@HeaderVisible", DbType.Int32, 4, "HeaderVisible");
                adapter.UpdateCommand.Parameters.Add("@HeaderText", DbType.String, 255, "HeaderText");
                adapter.UpdateCommand.Parameters.Add("@HeaderLeft", DbType.Int32, 4, "HeaderLeft");
                adapter.UpdateCommand.Parameters.Add("@HeaderTop", DbType.Int32, 4, "HeaderTop");
                adapter.UpdateCommand.Parameters.Add("@HeaderColor", DbType.String, 16, "HeaderColor");
                adapter.UpdateCommand.Parameters.Add("@HeaderFontName", DbType.String, 255, "HeaderFontName");
                adapter.UpdateCommand.Parameters.Add("@HeaderFontSize", DbType.Double, 8, "HeaderFontSize");
                adapter.UpdateCommand.Parameters.Add("@HeaderFontBold", DbType.Int32, 4, "HeaderFontBold");
                adapter.UpdateCommand.Parameters.Add("@HeaderFontItalic", DbType.Int32, 4, "HeaderFontItalic");
                // Fill creates Tables[0] with the columns of the select, even when no row matches.
                // That schema is what lets the row["..."] assignments below resolve their column
                // names.
                DataSet ds = new DataSet("TblProjectPlanFields");
                adapter.Fill(ds);
                DataTable table = ds.Tables[0];
                DataRow row;
                // A new row is attached to the table before it gets its values, which gives it the
                // Added state that makes Update use InsertCommand. FieldID is set only on this
                // path, because an existing row already holds it. Otherwise the first fetched row
                // is edited, and its changes mark it Modified for UpdateCommand.
                if (newRecord)
                {
                    row = table.NewRow();
                    table.Rows.Add(row);
                    row["FieldID"] = fieldId;
                }
                else
                    row = table.Rows[0];
                // Booleans become 1 or 0 to match the Int32 parameters. For example, fieldEnabled
                // true stores 1 and false stores 0, which ReadRecord turns back into true and
                // false.
                row["FieldEnabled"] = fieldEnabled == true ? 1 : 0;
                row["FieldNotNull"] = fieldNotNull == true ? 1 : 0;
                row["FieldLeft"] = fieldLeft;
                row["FieldTop"] = fieldTop;
                row["FieldWidth"] = fieldWidth;
                row["FieldHeight"] = fieldHeight;
                // Strings are written as they stand. With the constructor's defaults, a record
                // built fresh stores empty text here, not a missing value.
                row["BorderColor"] = borderColor;
                row["BorderThickness"] = borderThickness;
                row["CornerRadius"] = cornerRadius;
                row["FieldOpacity"] = fieldOpacity;
                row["FieldBackColor"] = fieldBackColor;
                row["FieldForeColor"] = fieldForeColor;
                row["FieldFontName"] = fieldFontName;
                row["FieldFontSize"] = fieldFontSize;
                row["FieldFontBold"] = fieldFontBold == true ? 1 : 0;
                row["FieldFontItalic"] = fieldFontItalic == true ? 1 : 0;
                row["HeaderVisible"] = headerVisible == true ? 1 : 0;
                row["HeaderText"] = headerText;
                row["HeaderLeft"] = headerLeft;
                row["HeaderTop"] = headerTop;
                row["HeaderColor"] = headerColor;
                row["HeaderFontName"] = headerFontName;
                row["HeaderFontSize"] = headerFontSize;
                row["HeaderFontBold"] = headerFontBold == true ? 1 : 0;
                row["HeaderFontItalic"] = headerFontItalic == true ? 1 : 0;
                // Sends the single changed row through the command chosen by its row state. The
                // using blocks then dispose the select command and the adapter, but the insert and
                // update commands are created separately and are not disposed here.
                adapter.Update(ds);
            }
            // Always returns true once Update completes, so callers cannot use the result to
            // detect failure.
            return true;
        }
        /// <summary>
        /// Advances the shared reader by one row and copies every column into its field, looking
        /// each one up by name with GetOrdinal so the table's column order does not matter. The
        /// typed getters have no null check, so every column read here must exist and hold a value
        /// of the matching type. It returns false at the end of the rows and leaves the fields
        /// holding the previous row's values.
        /// </summary>
        public bool ReadRecord()
        {
            // Reused as the ordinal of each column in turn, just before that column is read.
            int i = 0;
            if (reader.Read())
            {
                i = reader.GetOrdinal("FieldID");
                fieldId = reader.GetInt32(i);
                i = reader.GetOrdinal("FieldEnabled");
                // Only the stored integer 1 maps to true, matching the 1/0 written by Save.
                fieldEnabled = reader.GetInt32(i) == 1;
                i = reader.GetOrdinal("FieldNotNull");
                fieldNotNull = reader.GetInt32(i) == 1;
                i = reader.GetOrdinal("FieldLeft");
                fieldLeft = reader.GetInt32(i);
                i = reader.GetOrdinal("FieldTop");
                fieldTop = reader.GetInt32(i);
                i = reader.GetOrdinal("FieldWidth");
                fieldWidth = reader.GetInt32(i);
                i = reader.GetOrdinal("FieldHeight");
                fieldHeight = reader.GetInt32(i);
                i = reader.GetOrdinal("BorderColor");
                borderColor = reader.GetString(i);
                i = reader.GetOrdinal("BorderThickness");
                borderThickness = reader.GetInt32(i);
                i = reader.GetOrdinal("CornerRadius");
                cornerRadius = reader.GetInt32(i);
                i = reader.GetOrdinal("FieldOpacity");
                fieldOpacity = reader.GetDouble(i);
                i = reader.GetOrdinal("FieldBackColor");
                fieldBackColor = reader.GetString(i);
                i = reader.GetOrdinal("FieldForeColor");
                fieldForeColor = reader.GetString(i);
                i = reader.GetOrdinal("FieldFontName");
                fieldFontName = reader.GetString(i);
                i = reader.GetOrdinal("FieldFontSize");
                fieldFontSize = reader.GetDouble(i);
                i = reader.GetOrdinal("FieldFontBold");
                fieldFontBold = reader.GetInt32(i) == 1;
                i = reader.GetOrdinal("FieldFontItalic");
                fieldFontItalic = reader.GetInt32(i) == 1;
                i = reader.GetOrdinal("HeaderVisible");
                headerVisible = reader.GetInt32(i) == 1;
                i = reader.GetOrdinal("HeaderText");
                headerText = reader.GetString(i);
                i = reader.GetOrdinal("HeaderLeft");
                headerLeft = reader.GetInt32(i);
                i = reader.GetOrdinal("HeaderTop");
                headerTop = reader.GetInt32(i);
                i = reader.GetOrdinal("HeaderColor");
                headerColor = reader.GetString(i);
                i = reader.GetOrdinal("HeaderFontName");
                headerFontName = reader.GetString(i);
                i = reader.GetOrdinal("HeaderFontSize");
                headerFontSize = reader.GetDouble(i);
                i = reader.GetOrdinal("HeaderFontBold");
                headerFontBold = reader.GetInt32(i) == 1;
                i = reader.GetOrdinal("HeaderFontItalic");
                headerFontItalic = reader.GetInt32(i) == 1;
                return true;
            }
            return false;
        }
        /// <summary>
        /// The IsClosed check makes a second call harmless. The reader must first have been opened
        /// by one of the open methods.
        /// </summary>
        public void CloseReader()
        {
            if (!reader.IsClosed) reader.Close();
        }
        /// <summary>
        /// Opens the shared reader on the rows for one id, and a following ReadRecord call loads
        /// the first of them. The id is an Int32, so its text is digits with an optional minus
        /// sign. ExecuteReader needs the connection already open, whereas Fill in Save opens it
        /// itself if it is closed. A reader left open by an earlier call is replaced here without
        /// being closed.
        /// </summary>
        public void QueryRecord(Int32 id)
        {
            String sSQL = "Select * From TblProjectPlanFields Where FieldID = " + id.ToString();
            SQLiteCommand cmd = new SQLiteCommand(Client.App.ConnectionProject) { CommandText = sSQL };
            reader = cmd.ExecuteReader();
        }
        /// <summary>
        /// Opens the shared reader over every row of TblProjectPlanFields. The query has no ORDER
        /// BY, so the order in which ReadRecord returns rows is not guaranteed.
        /// </summary>
        public void OpenAll()
        {
            String sSQL = "Select * From TblProjectPlanFields";
            SQLiteCommand cmd = new SQLiteCommand(Client.App.ConnectionProject) { CommandText = sSQL };
            reader = cmd.ExecuteReader();
        }
        /// <summary>
        /// Reads from TblAttFields instead of TblProjectPlanFields and keeps only ids above 100.
        /// For example, id 100 is skipped and 101 is returned. ReadRecord reads the same column
        /// names, so that table must supply all of them.
        /// </summary>
        public void OpenAttributeFields()
        {
            String sSQL = "Select * From TblAttFields WHERE FieldID > 100";
            SQLiteCommand cmd = new SQLiteCommand(Client.App.ConnectionProject) { CommandText = sSQL };
            reader = cmd.ExecuteReader();
        }
        /// <summary>
        /// Removes every row of TblProjectPlanFields in one statement with no filter. Afterwards
        /// each record has to be saved with NewRecord true, since no row is left to update.
        /// </summary>
        public void DeleteAll()
        {
            String sSQL = "Delete From TblProjectPlanFields";
            using (SQLiteCommand cmd = new SQLiteCommand(Client.App.ConnectionProject) { CommandText = sSQL })
            {
                cmd.ExecuteNonQuery();
            }
        }
        #endregion
        #region NEW & DISPOSE
        /// <summary>
        /// Starts every string field as an empty string. Numeric fields stay at 0 and booleans at
        /// false, so an instance that is saved without being set first writes zeros, false values
        /// and empty text.
        /// </summary>
        public FieldRecord()
        {
            borderColor = "";
            fieldBackColor = "";
            fieldForeColor = "";
            fieldFontName = "";
            headerText = "";
            headerColor = "";
            headerFontName = "";
        }
        #endregion

    }
}

/*
 * Maps one row of the T_Field table (FieldID, FieldName, Visible) onto an object and moves it to
 * and from SQLite over the shared connection App.Licensing.LicenseStore.Connection. Save writes by
 * loading the matching row into a DataSet and letting a data adapter insert or update it,
 * depending on the new-record flag. Reading works like a cursor: a Load method opens a reader kept
 * in m_dr, each ReadNext copies the next row into the fields, and CloseReader ends it. GetTable
 * instead returns a detached table of names and ids.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.ComponentModel;

namespace FormFields
{
    [LicenseProvider(typeof(Licensing2.SigninLicenseProvider))]
    internal class FormField
    {
        public FormField()
        {
            m_IsNewRecord = false;
            m_FieldID = 0;
            m_FieldName = "";
            m_Visible =true;
        }

        /// <summary>
        /// Decides whether Save adds a new row or edits the one already stored under m_FieldID; set
        /// it through SetIsNew before saving.
        /// </summary>
        private bool m_IsNewRecord;
        public bool GetIsNew()
        {
            return m_IsNewRecord;
        }

        public void SetIsNew(bool value)
        {
            m_IsNewRecord = value;
        }
        private int m_FieldID;
        public int FieldID
        {
            get { return m_FieldID; }
            set { m_FieldID = value; }
        }
        private string m_FieldName;
        public string FieldName
        {
            get { return m_FieldName; }
            set { m_FieldName = value; }
        }

        private Boolean m_Visible;
        public bool Visible
        {
            get { return m_Visible; }
            set { m_Visible = value; }
        }

        public bool Save()
        {   //保存数据
            string cmd = "Select * From T_Field Where FieldID = " + m_FieldID.ToString();
            SQLiteCommand sqlCommand = new SQLiteCommand(App.Licensing.LicenseStore.Connection);
            sqlCommand.CommandText = cmd;
            SQLiteDataAdapter sqlDataAdapter = new SQLiteDataAdapter(sqlCommand);
            // The last argument of each Parameters.Add names the DataRow column that supplies the
            // value, so the row edits further down decide what the adapter sends.
            sqlDataAdapter.InsertCommand = new SQLiteCommand("INSERT INTO T_Field(FieldID, FieldName, Visible) VALUES ( @FieldID, @FieldName, @Visible)", App.Licensing.LicenseStore.Connection);
            sqlDataAdapter.InsertCommand.Parameters.Add("@FieldID", DbType.Int32, 4, "FieldID");
            sqlDataAdapter.InsertCommand.Parameters.Add("@FieldName", DbType.String, 255, "FieldName");
            // Visible is bound as an integer, which is why the bool is turned into 1 or 0 before
            // Update.
            sqlDataAdapter.InsertCommand.Parameters.Add("@Visible", DbType.Int32, 4, "Visible");

            sqlDataAdapter.UpdateCommand = new SQLiteCommand("UPDATE T_Field SET FieldID=@FieldID, FieldName=@FieldName, Visible=@Visible WHERE FieldID=@FieldID", App.Licensing.LicenseStore.Connection);
            sqlDataAdapter.UpdateCommand.Parameters.Add("@FieldID", DbType.Int32, 4, "FieldID");
            sqlDataAdapter.UpdateCommand.Parameters.Add("@FieldName", DbType.String, 255, "FieldName");
            sqlDataAdapter.UpdateCommand.Parameters.Add("@Visible", DbType.Int32, 4, "Visible");

            DataSet dsData = new DataSet("T_Field");
            // Fill returns the row with this FieldID, or no rows if none exists. Tables[0] is the
            // table that Fill creates.
            sqlDataAdapter.Fill(dsData);

            DataTable dtable = dsData.Tables[0];
            DataRow drNew;
            // A new row is marked Added, so Update runs the INSERT. Otherwise the first fetched
            // row is edited and marked Modified, so Update runs the UPDATE. That branch needs the
            // fetch to have found a row, because Rows[0] of an empty table throws.
            if (m_IsNewRecord == true)
            {
                drNew = dtable.NewRow();
                dtable.Rows.Add(drNew);
                drNew["FieldID"] = m_FieldID;
            }
            else
            {
                drNew = dtable.Rows[0];
            }

            drNew["FieldName"] = m_FieldName;
            drNew["Visible"] = m_Visible==true?1:0;

            sqlDataAdapter.Update(dsData);
            return true;
        }

        /// <summary>
        /// Reader shared by the Load methods, ReadNext and CloseReader. It is null until a Load
        /// method has run.
        /// </summary>
        private SQLiteDataReader m_dr;

        public bool ReadNext()
        {   //取数据
            int iIndex = 0;
            // Columns are looked up by name, so ReadNext works for every Load query, including
            // LoadAll with its different column order.
            if (m_dr.Read())
            {
                iIndex = m_dr.GetOrdinal("FieldID");
                m_FieldID = m_dr.GetInt32(iIndex);
                iIndex = m_dr.GetOrdinal("FieldName");
                m_FieldName = m_dr.GetString(iIndex);
                iIndex = m_dr.GetOrdinal("Visible");
                // Only a stored 1 reads as visible. A 0 or any other integer reads as hidden.
                m_Visible = (m_dr.GetInt32(iIndex) == 1 ? true:false);
                return true;
            }
            else
            {
                return false;
            }
        }

        public void CloseReader()
        {
            if (m_dr.IsClosed == false)
            {
                m_dr.Close();
            }
        }

        /// <summary>
        /// Opens a reader over the rows with this id. Nothing is copied into the fields until
        /// ReadNext is called.
        /// </summary>
        public void LoadById(int FieldID)
        {
            string cmd1 = "Select * From T_Field Where FieldID = " + FieldID.ToString();
            SQLiteCommand cmdSql = new SQLiteCommand(App.Licensing.LicenseStore.Connection);
            cmdSql.CommandText = cmd1;
            m_dr = cmdSql.ExecuteReader();
        }

        public void LoadAll()
        {
            string cmd1 = "Select FieldName, Fieldid, Visible From T_Field";
            SQLiteCommand cmdSql = new SQLiteCommand(App.Licensing.LicenseStore.Connection);
            cmdSql.CommandText = cmd1;
            m_dr = cmdSql.ExecuteReader();
        }

        /// <summary>
        /// Runs the same unfiltered query as LoadAll with no ordering clause, so rows arrive in
        /// whatever order SQLite returns them.
        /// </summary>
        public void LoadRecent()
        {
            string cmd1 = "Select * From T_Field";
            SQLiteCommand cmdSql = new SQLiteCommand(App.Licensing.LicenseStore.Connection);
            cmdSql.CommandText = cmd1;
            m_dr = cmdSql.ExecuteReader();
        }
        /// <summary>
        /// Fills a new DataTable named fieldlist with the name and id of every row. It neither
        /// reads nor changes m_dr or the fields.
        /// </summary>
        public DataTable GetTable()
        {
            SQLiteCommand cmdSql = new SQLiteCommand(App.Licensing.LicenseStore.Connection);
            cmdSql.CommandText = "Select FieldName, Fieldid From T_Field";
            SQLiteDataAdapter adpr = new SQLiteDataAdapter(cmdSql);
            DataTable tbOut = new DataTable("fieldlist"); 
            adpr.Fill(tbOut);
            return tbOut; 
        }
    }
}

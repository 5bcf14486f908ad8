/*
 * Maps one row of T_User (UserID, UserName, PassWord, Memo) onto an object and reads and writes it
 * through the shared connection App.Licensing.LicenseStore.Connection. Save loads the row with the
 * current UserID into a DataSet, edits it or adds a new one depending on the new-record flag, and
 * lets a data adapter send the INSERT or UPDATE. It then clears the flag. The Load methods open a
 * reader in m_dr, ReadNext copies one row per call into the fields, and CloseReader closes it.
 * GetTable gives a detached list for display.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.ComponentModel;

namespace UserData2
{
    [LicenseProvider(typeof(Licensing2.SigninLicenseProvider))]
    internal class UserRecord
    {
        public UserRecord()
        {
            m_IsNewRecord = false;
            m_UserID = 0;
            m_UserName = "";
            m_Password = "";
            m_Memo = "";
        }

        /// <summary>
        /// When true, Save inserts a new row keyed by m_UserID. When false, Save edits the row
        /// already stored with that id.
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

        private int m_UserID;
        public int UserID
        {
            get { return m_UserID; }
            set { m_UserID = value; }
        }

        private string m_UserName;
        public string UserName
        {
            get { return m_UserName; }
            set { m_UserName = value; }
        }

        private string m_Password;
        public string Password
        {
            get { return m_Password; }
            set { m_Password = value; }
        }

        private string m_Memo;
        public string Memo
        {
            get { return m_Memo; }
            set { m_Memo = value; }
        }

        public bool Save()
        {   //保存数据
            string cmd = "Select * From T_User Where UserID = " + m_UserID.ToString();
            SQLiteCommand sqlCommand = new SQLiteCommand(App.Licensing.LicenseStore.Connection);
            sqlCommand.CommandText = cmd;
            SQLiteDataAdapter sqlDataAdapter = new SQLiteDataAdapter(sqlCommand);
            // The INSERT writes UserID. The UPDATE uses UserID only in its WHERE clause, so an
            // existing user's id is never changed.
            sqlDataAdapter.InsertCommand = new SQLiteCommand("INSERT INTO T_User(UserID, UserName, PassWord, Memo ) VALUES ( @UserID, @UserName, @PassWord, @Memo)", App.Licensing.LicenseStore.Connection);
            sqlDataAdapter.InsertCommand.Parameters.Add("@UserID", DbType.Int32, 4, "UserID");
            sqlDataAdapter.InsertCommand.Parameters.Add("@UserName", DbType.String, 255, "UserName");
            sqlDataAdapter.InsertCommand.Parameters.Add("@PassWord", DbType.String, 255, "PassWord");
            sqlDataAdapter.InsertCommand.Parameters.Add("@Memo", DbType.String, 255, "Memo");
            sqlDataAdapter.UpdateCommand = new SQLiteCommand("UPDATE T_User SET UserName=@UserName, PassWord=@PassWord, Memo=@Memo WHERE UserID=@UserID", App.Licensing.LicenseStore.Connection);
            sqlDataAdapter.UpdateCommand.Parameters.Add("@UserID", DbType.Int32, 4, "UserID");
            sqlDataAdapter.UpdateCommand.Parameters.Add("@UserName", DbType.String, 255, "UserName");
            sqlDataAdapter.UpdateCommand.Parameters.Add("@PassWord", DbType.String, 255, "PassWord");
            sqlDataAdapter.UpdateCommand.Parameters.Add("@Memo", DbType.String, 255, "Memo");

            DataSet dsData = new DataSet("T_User");
            // Fill fetches the current row for m_UserID, or an empty table if none is stored.
            sqlDataAdapter.Fill(dsData);

            DataTable dtable = dsData.Tables[0];
            DataRow drNew;
            // The added row is marked Added and makes Update send the INSERT. Editing Rows[0]
            // marks it Modified and makes Update send the UPDATE. The edit branch needs a stored
            // row, because Rows[0] of an empty table throws.
            if (m_IsNewRecord == true)
            {
                drNew = dtable.NewRow();
                dtable.Rows.Add(drNew);
                drNew["UserID"] = m_UserID;
            }
            else
            {
                drNew = dtable.Rows[0];
            }

            drNew["UserName"] = m_UserName;
            drNew["PassWord"] = m_Password;
            drNew["Memo"] = m_Memo;

            sqlDataAdapter.Update(dsData);
            // After Update the object matches a stored row, so a second Save edits that row
            // instead of inserting again.
            m_IsNewRecord = false;
            return true;
        }

        private SQLiteDataReader m_dr;

        public bool ReadNext()
        {   //取数据
            int iIndex = 0;
            // Values are read by column name, so the column order of the query does not matter.
            // Each text column read here is taken with GetString.
            if (m_dr.Read())
            {
                iIndex = m_dr.GetOrdinal("UserID");
                m_UserID = m_dr.GetInt32(iIndex);
                iIndex = m_dr.GetOrdinal("UserName");
                m_UserName = m_dr.GetString(iIndex);
                iIndex = m_dr.GetOrdinal("PassWord");
                m_Password = m_dr.GetString(iIndex);
                iIndex = m_dr.GetOrdinal("Memo");
                m_Memo = m_dr.GetString(iIndex);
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

        public void LoadById(int UserID)
        {
            // The id is an int, so the query text holds only digits.
            string cmd1 = "Select * From T_User Where UserID = " + UserID.ToString();
            SQLiteCommand cmdSql = new SQLiteCommand(App.Licensing.LicenseStore.Connection);
            cmdSql.CommandText = cmd1;
            m_dr = cmdSql.ExecuteReader();
        }

        /// <summary>
        /// Opens a reader over the users whose name equals the given value. Call ReadNext to copy
        /// the first match into the fields.
        /// </summary>
        public void LoadByUserName(string UserName)
        {
            string cmd1 = "Select * From T_User Where UserName = @UserName";
            SQLiteCommand cmdSql = new SQLiteCommand(App.Licensing.LicenseStore.Connection);
            cmdSql.CommandText = cmd1;
            // The name is bound as a parameter. A null argument becomes the empty string, so it
            // matches only rows with an empty name.
            cmdSql.Parameters.AddWithValue("@UserName", UserName ?? "");
            m_dr = cmdSql.ExecuteReader();
        }

        public void LoadAll()
        {
            string cmd1 = "Select * From T_User";
            SQLiteCommand cmdSql = new SQLiteCommand(App.Licensing.LicenseStore.Connection);
            cmdSql.CommandText = cmd1;
            m_dr = cmdSql.ExecuteReader();
        }

        public void LoadRecent()
        {
            // Same query as LoadAll, with no ordering clause, so rows come back in the order
            // SQLite returns them.
            string cmd1 = "Select * From T_User";
            SQLiteCommand cmdSql = new SQLiteCommand(App.Licensing.LicenseStore.Connection);
            cmdSql.CommandText = cmd1;
            m_dr = cmdSql.ExecuteReader();
        }

        public DataTable GetTable()
        {
            SQLiteCommand cmdSql = new SQLiteCommand(App.Licensing.LicenseStore.Connection);
            // Leaves out PassWord, so the returned list (named userlist) holds only id, name and
            // memo. It does not touch m_dr.
            cmdSql.CommandText = "Select UserID, UserName, MEMO From T_User";
            SQLiteDataAdapter adpr = new SQLiteDataAdapter(cmdSql);
            DataTable tbOut = new DataTable("userlist");
            adpr.Fill(tbOut);
            return tbOut;
        }
    }
}

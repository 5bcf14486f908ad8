/*
 * Reads and writes the version column of the Config table in the SQLite database behind
 * App.ConnectionProject. Save loads Config through a data adapter, either appends a row or edits
 * the first one, sets its version and writes the change back. Reading uses the shared
 * m_dataReader: OpenVersionReader or OpenConfigReader fills it, ReadVersion advances it one row
 * per call, and CloseReader ends it. The field is null until an Open method runs.
 */
using System;
using System.Text ;
using System.Windows;
using System.Data.SQLite;
using System.Data;
using Client;

namespace Persistence
{
    class VersionRecord
    {

        #region Members

        /// <summary>
        /// When true, Save adds a row and the adapter runs its insert command. When false, Save
        /// edits the first existing row.
        /// </summary>
        private bool _newRecord = false;
       private string _version="";
        private SQLiteDataReader m_dataReader;
      
        #endregion

        #region Getters & Setters

        public bool NewRecord { get { return _newRecord; }
            set { _newRecord = value; } }
        public string Version
        {
            get { return _version; }
            set
            {
                _version = value;
            }
        }
     

        #endregion

        #region Methods

        /// <summary>
        /// Updates the version in database
        /// </summary>

        public bool Save()
        {
            string SQL;
            SQL = "Select version from Config";
            SQLiteCommand dc = new SQLiteCommand(App.ConnectionProject);
            dc.CommandText = SQL;
            using (dc)
            using (SQLiteDataAdapter da = new SQLiteDataAdapter(dc))
            {
                da.InsertCommand = new SQLiteCommand("insert into Config(version) values(@version)", App.ConnectionProject);
                // Binding to source column "version" makes the adapter take @version from each
                // changed row's version value.
                da.InsertCommand.Parameters.Add("@version", DbType.String, 255, "version"); 
                // With no WHERE clause, this update writes the version into every row of Config.
                da.UpdateCommand = new SQLiteCommand("update Config set version =@version", App.ConnectionProject);
                da.UpdateCommand.Parameters.Add("@version", DbType.String, 255, "version"); 
                DataSet ds = new DataSet("Config");
                da.Fill(ds);
                DataTable dt = ds.Tables[0];
                DataRow dr;
                if (this._newRecord)
                {
                    dr = dt.NewRow();
                    dt.Rows.Add(dr);
                }
                else
                {
                    // Config must already hold a row here. An empty table makes Rows[0] throw.
                    dr = dt.Rows[0];
                }
        

                dr["version"] = this._version;
        
                // Update issues InsertCommand for the added row or UpdateCommand for the modified
                // one. Unchanged rows produce no statement.
                da.Update(ds);
            }

                // Save returns true whenever it finishes. Database errors come out as exceptions
                // instead.
                return true;
         
        }

        /// <summary>
        /// Reads the version from the next config record
        /// </summary>
        public bool ReadVersion()
        {
            int col;
           
            if ( m_dataReader.Read())
            {
                // Looking the column up by name makes this work for both the version-only query
                // and SELECT *. A NULL version would make GetString throw.
                col = m_dataReader.GetOrdinal("version");
             
                _version = m_dataReader.GetString(col);
              
                return true;
            }

            return false;
        }

        /// <summary>
        /// Closes the reader
        /// </summary>
        public void CloseReader()
        {
            // The IsClosed check lets CloseReader be called more than once, but a reader must have
            // been opened first.
            if(!m_dataReader.IsClosed)
            m_dataReader.Close();

           
        }

        /// <summary>
        /// Opens a reader over the config version
        /// </summary>

        public void OpenVersionReader()
        {

            string sql;

            sql = "Select version from Config";
            SQLiteCommand command = new SQLiteCommand(App.ConnectionProject);
            command.CommandText = sql;
            // The reader is kept in the shared field so that ReadVersion and CloseReader act on
            // it.
            m_dataReader = command.ExecuteReader();


        }

        /// <summary>
        /// Opens a reader over the config records
        /// </summary>

        public void OpenConfigReader()
        {

            string sql;

            sql = "SELECT * FROM Config";
            SQLiteCommand command = new SQLiteCommand(App.ConnectionProject);
            command.CommandText =sql;
            // All Config columns are returned, and ReadVersion still reads only version from each
            // row.
            m_dataReader = command.ExecuteReader();


        }


      
        #endregion

    }
}

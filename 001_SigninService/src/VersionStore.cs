/*
 * Keeps one version string in a SQLite table reached through the licensing store's shared
 * connection. SaveVersion writes it by filling a data set through an adapter, then either adding a
 * row or editing the first one, depending on the new-record flag, and writing the change back.
 * Reading needs OpenReader first, then ReadVersion for each row, then CloseReader, because all
 * three use the shared reader field. The static constructor runs license validation before the
 * type is first used.
 */
namespace App.Versioning
{
using System;
using System.Data;
using System.ComponentModel;
using System.Runtime.CompilerServices;

	[LicenseProvider(typeof(Licensing2.SigninLicenseProvider))]
	internal class VersionStore
	{
		private bool isNewRecord;

		private string version;

		public bool GetIsNewRecord()
		{
			return isNewRecord;
		}
		
		public void SetIsNewRecord(bool value)
		{
			isNewRecord = value;
		}
		
		public string Version {
			get
			{
				return version;
			}
			
			set
			{
				version = value;
			}
		}
		
		public bool SaveVersion()
		{
			string query = Resources.StringTable.GetString(5542);
			using (System.Data.SQLite.SQLiteCommand command = new System.Data.SQLite.SQLiteCommand(App.Licensing.LicenseStore.Connection))
			using (System.Data.SQLite.SQLiteDataAdapter ps = new System.Data.SQLite.SQLiteDataAdapter(command))
			{
				command.CommandText = query;
				
				ps.InsertCommand = new System.Data.SQLite.SQLiteCommand(Resources.StringTable.GetString(5608), App.Licensing.LicenseStore.Connection);
				ps.InsertCommand.Parameters.Add(Resources.StringTable.GetString(5726), System.Data.DbType.String, 255, Resources.StringTable.GetString(5746));
				ps.UpdateCommand = new System.Data.SQLite.SQLiteCommand(Resources.StringTable.GetString(5764), App.Licensing.LicenseStore.Connection);
				ps.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(5726), System.Data.DbType.String, 255, Resources.StringTable.GetString(5746));
				
				var dataSet = new System.Data.DataSet(Resources.StringTable.GetString(5858));
				ps.Fill(dataSet);
				var dataTable = dataSet.Tables[0];
				DataRow dr;
				// When isNewRecord is false, the filled table must already hold a row, or Rows[0]
				// throws.
				if( isNewRecord )
				{
					dr = dataTable.NewRow();
					dataTable.Rows.Add(dr);
				}
				else
				{
					dr = dataTable.Rows[0];
				}
				dr[Resources.StringTable.GetString(5746)] = version;
				// Update runs the insert command for an added row and the update command for an
				// edited loaded row. Both commands take their one parameter from the same source
				// column.
				ps.Update(dataSet);
			}
			// Returns true whenever nothing threw. Failures come out as exceptions, not as false.
			return true;
		}
		
		public bool ReadVersion()
		{
			int ind = 0;
			// Reads one row per call. On false the result set is empty or used up, and version
			// keeps its earlier value.
			if( reader.Read() )
			{
				ind = reader.GetOrdinal(Resources.StringTable.GetString(5746));
				version = reader.GetString(ind);
				return true;
			}
			else
			{
				return false;
			}
		}
		
		private System.Data.SQLite.SQLiteDataReader reader;

		public void CloseReader()
		{
			if( !reader.IsClosed )
			{
				reader.Close();
			}
		}
		
		public void OpenReader()
		{
			string query = Resources.StringTable.GetString(5542);
			System.Data.SQLite.SQLiteCommand command = new System.Data.SQLite.SQLiteCommand(App.Licensing.LicenseStore.Connection);
			command.CommandText = query;
			reader = command.ExecuteReader();
		}
		
		public int DeleteVersion()
		{
			string query = Resources.StringTable.GetString(5894);
			System.Data.SQLite.SQLiteCommand command = new System.Data.SQLite.SQLiteCommand(App.Licensing.LicenseStore.Connection);
			command.CommandText = query;
			// Returns the number of rows the statement affected.
			return command.ExecuteNonQuery();
		}
		
		public VersionStore()
		{
			isNewRecord = false;
			version = "";
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		static VersionStore()
		{
			LicenseManager.Validate(typeof(VersionStore));
		}
	}
}

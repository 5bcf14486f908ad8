/*
 * Holds one guest's data and moves it between the shared SQLite connection in LicenseStore and WPF
 * image objects. A caller opens a result set with one of the query methods, which stores a data
 * reader in the object. It then calls ReadNext until it returns false, which copies each row into
 * the fields, and finishes with CloseReader. Save writes the current record back through a data
 * adapter, inserting or updating according to the new-record flag. SaveTable pushes a whole edited
 * DataTable, such as one from LoadDataTable, inside a transaction and then runs a fixed series of
 * statements. Column and parameter names come from a string table, and the same keys link reader
 * ordinals, row columns and adapter source columns.
 */
using System;
using System.Data.SQLite;
using System.Windows.Media.Imaging;
using System.ServiceModel;
using System.Windows.Media.TextFormatting;
using System.Windows;
using System.Data;
using System.Security.Cryptography;
using System.IO;
using System.Windows.Controls;
using App.Licensing;
namespace GuestBadges
{
	/// <summary>
	/// Acts as both a data holder and a cursor: the property values describe the row most recently
	/// read by ReadNext or set by the caller, and the reader field is the cursor.
	/// </summary>
	internal class GuestRecord
	{
		/// <summary>
		/// Decides whether Save builds a new row and adds it to the filled table, or edits the
		/// first row that the query for guestId returned.
		/// </summary>
		private bool isNew;

		private int guestId;

		private string field1;

		private string field2;

		private string field3;

		private string field4;

		private string field5;

		private string field6;

		private string field7;

		private string field8;

		private string field9;

		private string field10;

		private string barcode;

		private string seat;

		private BitmapImage photo;

		/// <summary>
		/// Path of a temporary file holding the photo bytes, or an empty string when there is none.
		/// Save and SaveTable read this file when it is non-empty, so it must stay non-null; the
		/// constructor starts it as an empty string.
		/// </summary>
		private string photoFile;

		/// <summary>
		/// Set by QueryById, SearchByTerms, QueryAll and LoadRecent, and consumed by ReadNext and
		/// CloseReader. Each query replaces it without closing the previous one, and calling
		/// ReadNext or CloseReader before any query would dereference null.
		/// </summary>
		private SQLiteDataReader reader;

		/// <summary>
		/// Lets callers pick insert or update before calling Save; ReadNext does not change this
		/// flag.
		/// </summary>
		public bool GetIsNew()
		{
			return isNew;
		}

		public void SetIsNew(bool value)
		{
			isNew=value;
		}

		public int GuestID
		{
			get
			{
				return guestId;
			}
			set
			{
				guestId=value;
			}
		}

		public string Field1
		{
			get
			{
				return field1;
			}
			set
			{
				field1=value;
			}
		}

		public string Field2
		{
			get
			{
				return field2;
			}
			set
			{
				field2=value;
			}
		}

		public string Field3
		{
			get
			{
				return field3;
			}
			set
			{
				field3=value;
			}
		}

		public string Field4
		{
			get
			{
				return field4;
			}
			set
			{
				field4=value;
			}
		}

		public string Field5
		{
			get
			{
				return field5;
			}
			set
			{
				field5=value;
			}
		}

		public string Field6
		{
			get
			{
				return field6;
			}
			set
			{
				field6=value;
			}
		}

		public string Field7
		{
			get
			{
				return field7;
			}
			set
			{
				field7=value;
			}
		}

		public string Field8
		{
			get
			{
				return field8;
			}
			set
			{
				field8=value;
			}
		}

		public string Field9
		{
			get
			{
				return field9;
			}
			set
			{
				field9=value;
			}
		}

		public string Field10
		{
			get
			{
				return field10;
			}
			set
			{
				field10=value;
			}
		}

		public string Barcode
		{
			get
			{
				return barcode;
			}
			set
			{
				barcode=value;
			}
		}

		public string Seat
		{
			get
			{
				return seat;
			}
			set
			{
				seat=value;
			}
		}

		public BitmapImage Photo
		{
			get
			{
				return photo;
			}
			set
			{
				photo=value;
			}
		}

		public string PhotoFile
		{
			get
			{
				return photoFile;
			}
			set
			{
				photoFile=value;
			}
		}

		/// <summary>
		/// Wraps the bytes in a MemoryStream and decodes them. StreamSource must be set between
		/// BeginInit and EndInit, because EndInit is where the image is created from the source.
		/// </summary>
		private BitmapImage BytesToImage(byte[] data)
		{
			MemoryStream stream=new MemoryStream(data);
			BitmapImage image=new BitmapImage();
			image.BeginInit();
			image.StreamSource=stream;
			image.EndInit();
			return image;
		}

		/// <summary>
		/// Loops because a single Read may return fewer bytes than requested. For a 10-byte file,
		/// reads of 6 and then 4 fill the buffer. The next call asks for 0 bytes, returns 0, and
		/// ends the loop.
		/// </summary>
		public static byte[] ReadAllBytes(string path)
		{
			byte[] buffer=null;
			using(FileStream stream=new FileStream(path,FileMode.Open,FileAccess.Read))
			{
				// The cast assumes the file length fits in an int; the buffer is sized to exactly
				// that many bytes.
				int length=(int)stream.Length;
				buffer=new byte[length];
				int offset=0;
				int read;
				while(0<(read=stream.Read(buffer,offset,length-offset)))
				{
					offset+=read;
				}
			}
			return buffer;
		}

		/// <summary>
		/// Each call creates a new file in the temp directory, named from a fresh GUID plus a
		/// suffix from the string table, and points photoFile at it. FileMode.Create truncates any
		/// existing file with that name.
		/// </summary>
		private void WriteTempPhoto(byte[] data)
		{
			photoFile=Guid.NewGuid().ToString()+Resources.StringTable.GetString(5956);
			photoFile=Path.GetTempPath()+photoFile;
			using(BinaryWriter writer=new BinaryWriter(File.Open(photoFile,FileMode.Create)))
			{
				writer.Write(data);
				writer.Close();
			}
		}

		/// <summary>
		/// Returns true whenever it completes; failures from the file read, Fill or Update surface
		/// as exceptions. For an update, the select must return at least one row, or Rows[0]
		/// throws.
		/// </summary>
		public bool Save()
		{
			string sql="";
			if(isNew)
			{
				sql=Resources.StringTable.GetString(5968);
			}
			else
			{
				// Builds the same query text as QueryById, the string-table prefix followed by the
				// id, so the adapter fills only this guest's row.
				sql=Resources.StringTable.GetString(6016)+guestId.ToString();
			}
			SQLiteCommand command=new SQLiteCommand(LicenseStore.Connection);
			command.CommandText=sql;
			// The adapter uses the select command to fill the DataSet. Its insert and update
			// commands then apply the edited row: the thirteen named parameters get their values
			// from row columns through their source-column names, and the photo parameter gets its
			// value from photoBytes.
			SQLiteDataAdapter adapter=new SQLiteDataAdapter(command);
			SQLiteParameter photoParameter=new SQLiteParameter(Resources.StringTable.GetString(6094));
			byte[] photoBytes=null;
			// An empty photoFile leaves photoBytes null, so the photo parameter carries null
			// rather than reading a file.
			if(photoFile.Length>0)
			{
				photoBytes=ReadAllBytes(photoFile);
			}
			photoParameter.Value=photoBytes;
			adapter.InsertCommand=new SQLiteCommand(Resources.StringTable.GetString(6110),LicenseStore.Connection);
			// Each source-column key here must match the key used for the row assignments below,
			// or the parameter will not pick up the edited value.
			adapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(6648),DbType.Int32,4,Resources.StringTable.GetString(6668));
			adapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(6686),DbType.String,255,Resources.StringTable.GetString(6704));
			adapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(6720),DbType.String,255,Resources.StringTable.GetString(6738));
			adapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(6754),DbType.String,255,Resources.StringTable.GetString(6772));
			adapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(6788),DbType.String,255,Resources.StringTable.GetString(6806));
			adapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(6822),DbType.String,255,Resources.StringTable.GetString(6840));
			adapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(6856),DbType.String,255,Resources.StringTable.GetString(6874));
			adapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(6890),DbType.String,255,Resources.StringTable.GetString(6908));
			adapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(6924),DbType.String,255,Resources.StringTable.GetString(6942));
			adapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(6958),DbType.String,255,Resources.StringTable.GetString(6976));
			adapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(6992),DbType.String,255,Resources.StringTable.GetString(7012));
			adapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(7030),DbType.String,255,Resources.StringTable.GetString(7050));
			adapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(7068),DbType.String,255,Resources.StringTable.GetString(7082));
			// The same photo parameter object is added to both the insert and the update command,
			// so whichever command runs sends the bytes read above.
			adapter.InsertCommand.Parameters.Add(photoParameter);
			adapter.UpdateCommand=new SQLiteCommand(Resources.StringTable.GetString(7094),LicenseStore.Connection);
			adapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(6648),DbType.Int32,4,Resources.StringTable.GetString(6668));
			adapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(6686),DbType.String,255,Resources.StringTable.GetString(6704));
			adapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(6720),DbType.String,255,Resources.StringTable.GetString(6738));
			adapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(6754),DbType.String,255,Resources.StringTable.GetString(6772));
			adapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(6788),DbType.String,255,Resources.StringTable.GetString(6806));
			adapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(6822),DbType.String,255,Resources.StringTable.GetString(6840));
			adapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(6856),DbType.String,255,Resources.StringTable.GetString(6874));
			adapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(6890),DbType.String,255,Resources.StringTable.GetString(6908));
			adapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(6924),DbType.String,255,Resources.StringTable.GetString(6942));
			adapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(6958),DbType.String,255,Resources.StringTable.GetString(6976));
			adapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(6992),DbType.String,255,Resources.StringTable.GetString(7012));
			adapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(7030),DbType.String,255,Resources.StringTable.GetString(7050));
			adapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(7068),DbType.String,255,Resources.StringTable.GetString(7082));
			adapter.UpdateCommand.Parameters.Add(photoParameter);
			DataSet dataSet=new DataSet(Resources.StringTable.GetString(7592));
			adapter.Fill(dataSet);
			DataTable table=dataSet.Tables[0];
			// A new row must be added to the table before Update so its state is Added and the
			// insert command runs. An existing row that is only edited is Modified and goes
			// through the update command.
			DataRow row=isNew?table.NewRow():table.Rows[0];
			if(isNew)
			{
				table.Rows.Add(row);
			}
			row[Resources.StringTable.GetString(6668)]=guestId;
			row[Resources.StringTable.GetString(6704)]=field1;
			row[Resources.StringTable.GetString(6738)]=field2;
			row[Resources.StringTable.GetString(6772)]=field3;
			row[Resources.StringTable.GetString(6806)]=field4;
			row[Resources.StringTable.GetString(6840)]=field5;
			row[Resources.StringTable.GetString(6874)]=field6;
			row[Resources.StringTable.GetString(6908)]=field7;
			row[Resources.StringTable.GetString(6942)]=field8;
			row[Resources.StringTable.GetString(6976)]=field9;
			row[Resources.StringTable.GetString(7012)]=field10;
			row[Resources.StringTable.GetString(7050)]=barcode;
			row[Resources.StringTable.GetString(7082)]=seat;
			// Writes only the changed rows. With isNew true, one insert runs; otherwise one update
			// runs for the row read by the query.
			adapter.Update(dataSet);
			return true;
		}

		/// <summary>
		/// Applies every Added, Modified and Deleted row of the given table using the matching
		/// adapter command. The photo parameter has no source column, so every inserted or updated
		/// row receives the bytes from this object's current photoFile, or null.
		/// </summary>
		public void SaveTable(DataTable table)
		{
			string sql="";
			sql=Resources.StringTable.GetString(5968);
			SQLiteCommand command=new SQLiteCommand(LicenseStore.Connection);
			command.CommandText=sql;
			SQLiteDataAdapter adapter=new SQLiteDataAdapter(command);
			SQLiteParameter photoParameter=new SQLiteParameter(Resources.StringTable.GetString(6094));
			byte[] photoBytes=null;
			if(photoFile.Length>0)
			{
				photoBytes=ReadAllBytes(photoFile);
			}
			photoParameter.Value=photoBytes;
			adapter.InsertCommand=new SQLiteCommand(Resources.StringTable.GetString(6110),LicenseStore.Connection);
			adapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(6648),DbType.Int32,4,Resources.StringTable.GetString(6668));
			adapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(6686),DbType.String,255,Resources.StringTable.GetString(6704));
			adapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(6720),DbType.String,255,Resources.StringTable.GetString(6738));
			adapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(6754),DbType.String,255,Resources.StringTable.GetString(6772));
			adapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(6788),DbType.String,255,Resources.StringTable.GetString(6806));
			adapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(6822),DbType.String,255,Resources.StringTable.GetString(6840));
			adapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(6856),DbType.String,255,Resources.StringTable.GetString(6874));
			adapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(6890),DbType.String,255,Resources.StringTable.GetString(6908));
			adapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(6924),DbType.String,255,Resources.StringTable.GetString(6942));
			adapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(6958),DbType.String,255,Resources.StringTable.GetString(6976));
			adapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(6992),DbType.String,255,Resources.StringTable.GetString(7012));
			adapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(7030),DbType.String,255,Resources.StringTable.GetString(7050));
			adapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(7068),DbType.String,255,Resources.StringTable.GetString(7082));
			adapter.InsertCommand.Parameters.Add(photoParameter);
			adapter.UpdateCommand=new SQLiteCommand(Resources.StringTable.GetString(7094),LicenseStore.Connection);
			adapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(6648),DbType.Int32,4,Resources.StringTable.GetString(6668));
			adapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(6686),DbType.String,255,Resources.StringTable.GetString(6704));
			adapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(6720),DbType.String,255,Resources.StringTable.GetString(6738));
			adapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(6754),DbType.String,255,Resources.StringTable.GetString(6772));
			adapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(6788),DbType.String,255,Resources.StringTable.GetString(6806));
			adapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(6822),DbType.String,255,Resources.StringTable.GetString(6840));
			adapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(6856),DbType.String,255,Resources.StringTable.GetString(6874));
			adapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(6890),DbType.String,255,Resources.StringTable.GetString(6908));
			adapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(6924),DbType.String,255,Resources.StringTable.GetString(6942));
			adapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(6958),DbType.String,255,Resources.StringTable.GetString(6976));
			adapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(6992),DbType.String,255,Resources.StringTable.GetString(7012));
			adapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(7030),DbType.String,255,Resources.StringTable.GetString(7050));
			adapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(7068),DbType.String,255,Resources.StringTable.GetString(7082));
			adapter.UpdateCommand.Parameters.Add(photoParameter);
			// Deletion binds only the id parameter, taken from each deleted row's original id
			// column.
			adapter.DeleteCommand=new SQLiteCommand(Resources.StringTable.GetString(7610),LicenseStore.Connection);
			adapter.DeleteCommand.Parameters.Add(Resources.StringTable.GetString(6648),DbType.Int32,4,Resources.StringTable.GetString(6668));
			// Renames the table to the same string-table name that LoadDataTable gives its table,
			// so a table loaded there and edited by the caller can be passed straight back here.
			table.TableName=Resources.StringTable.GetString(7700);
			// The adapter writes inside one transaction, so the whole batch commits together. If
			// Update throws, disposing the uncommitted transaction rolls it back.
			using(SQLiteTransaction transaction=LicenseStore.Connection.BeginTransaction())
			{
				adapter.Update(table);
				transaction.Commit();
			}
			// Runs only after the commit succeeds, outside the transaction.
			RunPostUpdateStatements();
		}

		/// <summary>
		/// Executes a fixed sequence of string-table statements on the shared connection, one at a
		/// time, in the order written. Each statement runs and commits separately, and an exception
		/// stops the remaining ones.
		/// </summary>
		private void RunPostUpdateStatements()
		{
			string sql=Resources.StringTable.GetString(7720);
			SQLiteCommand command=new SQLiteCommand(LicenseStore.Connection);
			command.CommandText=sql;
			command.ExecuteNonQuery();
			sql=Resources.StringTable.GetString(7720);
			command=new SQLiteCommand(LicenseStore.Connection);
			command.CommandText=sql;
			command.ExecuteNonQuery();
			sql=Resources.StringTable.GetString(7826);
			command=new SQLiteCommand(LicenseStore.Connection);
			command.CommandText=sql;
			command.ExecuteNonQuery();
			sql=Resources.StringTable.GetString(7932);
			command=new SQLiteCommand(LicenseStore.Connection);
			command.CommandText=sql;
			command.ExecuteNonQuery();
			sql=Resources.StringTable.GetString(8038);
			command=new SQLiteCommand(LicenseStore.Connection);
			command.CommandText=sql;
			command.ExecuteNonQuery();
			sql=Resources.StringTable.GetString(8144);
			command=new SQLiteCommand(LicenseStore.Connection);
			command.CommandText=sql;
			command.ExecuteNonQuery();
			sql=Resources.StringTable.GetString(8250);
			command=new SQLiteCommand(LicenseStore.Connection);
			command.CommandText=sql;
			command.ExecuteNonQuery();
			sql=Resources.StringTable.GetString(8356);
			command=new SQLiteCommand(LicenseStore.Connection);
			command.CommandText=sql;
			command.ExecuteNonQuery();
			sql=Resources.StringTable.GetString(8462);
			command=new SQLiteCommand(LicenseStore.Connection);
			command.CommandText=sql;
			command.ExecuteNonQuery();
			sql=Resources.StringTable.GetString(8568);
			command=new SQLiteCommand(LicenseStore.Connection);
			command.CommandText=sql;
			command.ExecuteNonQuery();
			sql=Resources.StringTable.GetString(8674);
			command=new SQLiteCommand(LicenseStore.Connection);
			command.CommandText=sql;
			command.ExecuteNonQuery();
			sql=Resources.StringTable.GetString(8784);
			command=new SQLiteCommand(LicenseStore.Connection);
			command.CommandText=sql;
			command.ExecuteNonQuery();
			sql=Resources.StringTable.GetString(8894);
			command=new SQLiteCommand(LicenseStore.Connection);
			command.CommandText=sql;
			command.ExecuteNonQuery();
		}

		/// <summary>
		/// Advances the stored reader and copies one row into the fields; returns false once the
		/// rows are used up, leaving the fields at the last row's values. Mode 0 writes a non-null
		/// photo blob to a new temp file and sets photo from a fixed URI. Any other mode decodes
		/// the blob into photo in memory and clears photoFile.
		/// </summary>
		public bool ReadNext(int mode)
		{
			int ordinal=0;
			if(reader.Read())
			{
				ordinal=reader.GetOrdinal(Resources.StringTable.GetString(6668));
				guestId=reader.GetInt32(ordinal);
				ordinal=reader.GetOrdinal(Resources.StringTable.GetString(6704));
				// GetString expects text in every one of these columns; a NULL value there makes
				// the call throw.
				field1=reader.GetString(ordinal);
				ordinal=reader.GetOrdinal(Resources.StringTable.GetString(6738));
				field2=reader.GetString(ordinal);
				ordinal=reader.GetOrdinal(Resources.StringTable.GetString(6772));
				field3=reader.GetString(ordinal);
				ordinal=reader.GetOrdinal(Resources.StringTable.GetString(6806));
				field4=reader.GetString(ordinal);
				ordinal=reader.GetOrdinal(Resources.StringTable.GetString(6840));
				field5=reader.GetString(ordinal);
				ordinal=reader.GetOrdinal(Resources.StringTable.GetString(6874));
				field6=reader.GetString(ordinal);
				ordinal=reader.GetOrdinal(Resources.StringTable.GetString(6908));
				field7=reader.GetString(ordinal);
				ordinal=reader.GetOrdinal(Resources.StringTable.GetString(6942));
				field8=reader.GetString(ordinal);
				ordinal=reader.GetOrdinal(Resources.StringTable.GetString(6976));
				field9=reader.GetString(ordinal);
				ordinal=reader.GetOrdinal(Resources.StringTable.GetString(7012));
				field10=reader.GetString(ordinal);
				ordinal=reader.GetOrdinal(Resources.StringTable.GetString(7050));
				barcode=reader.GetString(ordinal);
				ordinal=reader.GetOrdinal(Resources.StringTable.GetString(7082));
				seat=reader.GetString(ordinal);
				// The photo column's ordinal is looked up once and used by both branches below.
				ordinal=reader.GetOrdinal(Resources.StringTable.GetString(8992));
				if(0==mode)
				{
					if(reader.GetValue(ordinal)!=DBNull.Value)
					{
						photo=new BitmapImage(new Uri(Resources.StringTable.GetString(9006)));
						// The blob is read a second time after the DBNull check; the cast requires
						// the column to hold a byte array.
						byte[] photoBytes=(byte[])reader.GetValue(ordinal);
						WriteTempPhoto(photoBytes);
					}
					else
					{
						photo=null;
						// Clearing photoFile here keeps a later Save from reading the temp file of
						// a previously read row.
						photoFile="";
					}
				}
				else
				{
					// Cleared before decoding, so in this mode Save sends a null photo unless the
					// caller sets photoFile again.
					photoFile="";
					if(reader.GetValue(ordinal)!=DBNull.Value)
					{
						byte[] photoBytes=(byte[])reader.GetValue(ordinal);
						photo=BytesToImage(photoBytes);
					}
					else
					{
						photo=null;
					}
				}
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Safe to call more than once, because the IsClosed check skips a second Close; a query
		/// must have run first so reader is not null.
		/// </summary>
		public void CloseReader()
		{
			if(reader.IsClosed==false)
			{
				reader.Close();
			}
		}

		public void QueryById(int id)
		{
			// The integer id is appended as text to the string-table prefix to build the query.
			string sql=Resources.StringTable.GetString(6016)+id.ToString();
			SQLiteCommand command=new SQLiteCommand(LicenseStore.Connection);
			command.CommandText=sql;
			reader=command.ExecuteReader();
		}

		/// <summary>
		/// Splits the input on single spaces and looks only at the first ten pieces, counting empty
		/// ones. For example, "Ann  Lee" gives "Ann", "" and "Lee": the empty piece is skipped but
		/// still counts toward the ten. The first kept word is wrapped with the 9142 prefix and the
		/// others with 9186, each followed by 9178. If no word survives, the query is just the 9230
		/// and 9290 parts joined.
		/// </summary>
		public void SearchByTerms(string terms)
		{
			string[] words=terms.Split(new char[]{' '});
			string condition="";
			string word="";
			int count=words.Length;
			if(count>10)
			{
				count=10;
			}
			for(int index=0; index<count; index++)
			{
				// Doubles each apostrophe, the SQL way of writing a quote inside a string literal,
				// because the word is placed directly into the query text.
				word=words[index].Trim().Replace("'","''");
				if(word.Length==0)
				{
					continue;
				}
				if(condition.Length==0)
				{
					condition+=Resources.StringTable.GetString(9142)+word+Resources.StringTable.GetString(9178);
				}
				else
				{
					condition+=Resources.StringTable.GetString(9186)+word+Resources.StringTable.GetString(9178);
				}
			}
			string sql=Resources.StringTable.GetString(9230)+condition+Resources.StringTable.GetString(9290);
			SQLiteCommand command=new SQLiteCommand(LicenseStore.Connection);
			command.CommandText=sql;
			reader=command.ExecuteReader();
		}

		public void QueryAll()
		{
			string sql=Resources.StringTable.GetString(5968);
			SQLiteCommand command=new SQLiteCommand(LicenseStore.Connection);
			command.CommandText=sql;
			reader=command.ExecuteReader();
		}

		public void LoadRecent()
		{
			string sql=Resources.StringTable.GetString(9324);
			SQLiteCommand command=new SQLiteCommand(LicenseStore.Connection);
			command.CommandText=sql;
			reader=command.ExecuteReader();
		}

		/// <summary>
		/// Returns a detached table for bulk editing; its rows start Unchanged, so SaveTable writes
		/// only the rows the caller changes afterward.
		/// </summary>
		public DataTable LoadDataTable()
		{
			SQLiteCommand command=new SQLiteCommand(LicenseStore.Connection);
			command.CommandText=Resources.StringTable.GetString(9368);
			SQLiteDataAdapter adapter=new SQLiteDataAdapter(command);
			DataTable table=new DataTable(Resources.StringTable.GetString(7700));
			adapter.Fill(table);
			return table;
		}

		/// <summary>
		/// Starts every string as empty rather than null, so Save, SaveTable and the length checks
		/// on photoFile work on a fresh object that has never read a row.
		/// </summary>
		public GuestRecord()
		{
			isNew=false;
			guestId=0;
			field1="";
			field2="";
			field3="";
			field4="";
			field5="";
			field6="";
			field7="";
			field8="";
			field9="";
			field10="";
			barcode="";
			seat="";
			photo=null;
			photoFile="";
		}
	}
}

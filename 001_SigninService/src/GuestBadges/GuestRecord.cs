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
	internal class GuestRecord
	{
		private bool isNew;

		private int guestId;

		private string name;

		private string surname;

		private string company;

		private string address;

		private string city;

		private string country;

		private string postalCode;

		private string email;

		private string phone;

		private string notes;

		private string barcode;

		private string seat;

		private BitmapImage photo;

		private string photoFile;

		private SQLiteDataReader reader;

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

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name=value;
			}
		}

		public string Surname
		{
			get
			{
				return surname;
			}
			set
			{
				surname=value;
			}
		}

		public string Company
		{
			get
			{
				return company;
			}
			set
			{
				company=value;
			}
		}

		public string Address
		{
			get
			{
				return address;
			}
			set
			{
				address=value;
			}
		}

		public string City
		{
			get
			{
				return city;
			}
			set
			{
				city=value;
			}
		}

		public string Country
		{
			get
			{
				return country;
			}
			set
			{
				country=value;
			}
		}

		public string PostalCode
		{
			get
			{
				return postalCode;
			}
			set
			{
				postalCode=value;
			}
		}

		public string Email
		{
			get
			{
				return email;
			}
			set
			{
				email=value;
			}
		}

		public string Phone
		{
			get
			{
				return phone;
			}
			set
			{
				phone=value;
			}
		}

		public string Notes
		{
			get
			{
				return notes;
			}
			set
			{
				notes=value;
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

		private BitmapImage BytesToImage(byte[] data)
		{
			MemoryStream stream=new MemoryStream(data);
			BitmapImage image=new BitmapImage();
			image.BeginInit();
			image.StreamSource=stream;
			image.EndInit();
			return image;
		}

		public static byte[] ReadAllBytes(string path)
		{
			byte[] buffer=null;
			using(FileStream stream=new FileStream(path,FileMode.Open,FileAccess.Read))
			{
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

		public bool Save()
		{
			string sql="";
			if(isNew)
			{
				sql=Resources.StringTable.GetString(5968);
			}
			else
			{
				sql=Resources.StringTable.GetString(6016)+guestId.ToString();
			}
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
			DataSet dataSet=new DataSet(Resources.StringTable.GetString(7592));
			adapter.Fill(dataSet);
			DataTable table=dataSet.Tables[0];
			DataRow row=isNew?table.NewRow():table.Rows[0];
			if(isNew)
			{
				table.Rows.Add(row);
			}
			row[Resources.StringTable.GetString(6668)]=guestId;
			row[Resources.StringTable.GetString(6704)]=name;
			row[Resources.StringTable.GetString(6738)]=surname;
			row[Resources.StringTable.GetString(6772)]=company;
			row[Resources.StringTable.GetString(6806)]=address;
			row[Resources.StringTable.GetString(6840)]=city;
			row[Resources.StringTable.GetString(6874)]=country;
			row[Resources.StringTable.GetString(6908)]=postalCode;
			row[Resources.StringTable.GetString(6942)]=email;
			row[Resources.StringTable.GetString(6976)]=phone;
			row[Resources.StringTable.GetString(7012)]=notes;
			row[Resources.StringTable.GetString(7050)]=barcode;
			row[Resources.StringTable.GetString(7082)]=seat;
			adapter.Update(dataSet);
			return true;
		}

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
			adapter.DeleteCommand=new SQLiteCommand(Resources.StringTable.GetString(7610),LicenseStore.Connection);
			adapter.DeleteCommand.Parameters.Add(Resources.StringTable.GetString(6648),DbType.Int32,4,Resources.StringTable.GetString(6668));
			table.TableName=Resources.StringTable.GetString(7700);
			SQLiteTransaction transaction=LicenseStore.Connection.BeginTransaction();
			adapter.Update(table);
			transaction.Commit();
			RunPostUpdateStatements();
		}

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

		public bool ReadNext(int mode)
		{
			int ordinal=0;
			if(reader.Read())
			{
				ordinal=reader.GetOrdinal(Resources.StringTable.GetString(6668));
				guestId=reader.GetInt32(ordinal);
				ordinal=reader.GetOrdinal(Resources.StringTable.GetString(6704));
				name=reader.GetString(ordinal);
				ordinal=reader.GetOrdinal(Resources.StringTable.GetString(6738));
				surname=reader.GetString(ordinal);
				ordinal=reader.GetOrdinal(Resources.StringTable.GetString(6772));
				company=reader.GetString(ordinal);
				ordinal=reader.GetOrdinal(Resources.StringTable.GetString(6806));
				address=reader.GetString(ordinal);
				ordinal=reader.GetOrdinal(Resources.StringTable.GetString(6840));
				city=reader.GetString(ordinal);
				ordinal=reader.GetOrdinal(Resources.StringTable.GetString(6874));
				country=reader.GetString(ordinal);
				ordinal=reader.GetOrdinal(Resources.StringTable.GetString(6908));
				postalCode=reader.GetString(ordinal);
				ordinal=reader.GetOrdinal(Resources.StringTable.GetString(6942));
				email=reader.GetString(ordinal);
				ordinal=reader.GetOrdinal(Resources.StringTable.GetString(6976));
				phone=reader.GetString(ordinal);
				ordinal=reader.GetOrdinal(Resources.StringTable.GetString(7012));
				notes=reader.GetString(ordinal);
				ordinal=reader.GetOrdinal(Resources.StringTable.GetString(7050));
				barcode=reader.GetString(ordinal);
				ordinal=reader.GetOrdinal(Resources.StringTable.GetString(7082));
				seat=reader.GetString(ordinal);
				ordinal=reader.GetOrdinal(Resources.StringTable.GetString(8992));
				if(0==mode)
				{
					if(reader.GetValue(ordinal)!=DBNull.Value)
					{
						photo=new BitmapImage(new Uri(Resources.StringTable.GetString(9006)));
						byte[] photoBytes=(byte[])reader.GetValue(ordinal);
						WriteTempPhoto(photoBytes);
					}
					else
					{
						photo=null;
						photoFile="";
					}
				}
				else
				{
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

		public void CloseReader()
		{
			if(reader.IsClosed==false)
			{
				reader.Close();
			}
		}

		public void QueryById(int id)
		{
			string sql=Resources.StringTable.GetString(6016)+id.ToString();
			SQLiteCommand command=new SQLiteCommand(LicenseStore.Connection);
			command.CommandText=sql;
			reader=command.ExecuteReader();
		}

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

		public DataTable LoadDataTable()
		{
			SQLiteCommand command=new SQLiteCommand(LicenseStore.Connection);
			command.CommandText=Resources.StringTable.GetString(9368);
			SQLiteDataAdapter adapter=new SQLiteDataAdapter(command);
			DataTable table=new DataTable(Resources.StringTable.GetString(7700));
			adapter.Fill(table);
			return table;
		}

		public GuestRecord()
		{
			isNew=false;
			guestId=0;
			name="";
			surname="";
			company="";
			address="";
			city="";
			country="";
			postalCode="";
			email="";
			phone="";
			notes="";
			barcode="";
			seat="";
			photo=null;
			photoFile="";
		}
	}
}

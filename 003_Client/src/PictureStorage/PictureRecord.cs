/*
 * Keeps one row of the Passport_PictureList table in memory (a named picture with its size and
 * position, tied to a passport) and moves it to and from the SQLite connection held by
 * Client.App.ConnectionProject. Save writes the properties back through a SQLiteDataAdapter,
 * inserting or updating depending on NewRecord, with the image encoded as PNG bytes. Reading is
 * split across calls that share one open reader: LoadById runs the query, each
 * ReadPassportPictureList call copies the next row into the properties, and CloseReader ends it.
 * DeletePassportPicture and ClearAll remove rows, either by passport or all at once.
 */
using System;
using System.Data;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Media.TextFormatting;
using System.Data.SQLite;
using StringLookup;

namespace PictureStorage
{
    internal class PictureRecord
    {
        /// <summary>
        /// Chooses the branch in Save: true inserts a new row, false updates the row whose
        /// PictureID matches.
        /// </summary>
        public Boolean NewRecord { get; set; }
        public Int32 PictureID { get; set; }
        public Int32 PassportID { get; set; }
        public String PictureName { get; set; }
        /// <summary>
        /// Width, Height, Left and Top are written as 8-byte doubles and read back with GetDouble.
        /// </summary>
        public Double Width { get; set; }
        public Double Height { get; set; }
        public Double Left { get; set; }
        public Double Top { get; set; }
        public BitmapImage Picture { get; set; }

        /// <summary>
        /// Encodes the image as a single-frame PNG and returns the memory stream's buffer; Save
        /// stores these bytes in the Picture column.
        /// </summary>
        private Byte[] imageToByteArray(BitmapImage img)
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            PngBitmapEncoder enc = new PngBitmapEncoder();
            enc.Frames.Add(BitmapFrame.Create(img));
            enc.Save(ms);
            return ms.GetBuffer();
        }

        /// <summary>
        /// Turns bytes read by ReadPassportPictureList back into an image; StreamSource has to be
        /// set between BeginInit and EndInit for BitmapImage to load from it.
        /// </summary>
        private BitmapImage byteArrayToImage(Byte[] imageBytes)
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream(imageBytes);
            BitmapImage image = new BitmapImage();
            image.BeginInit();
            image.StreamSource = ms;
            image.EndInit();
            return image;
        }

        public Boolean Save()
        {
            String query = String.Empty;
            // For a new record the whole table is loaded, so the adapter has the column schema to
            // build a new row from; otherwise only the row with this PictureID is loaded.
            if (NewRecord)
            {
                query = @"SELECT PictureID, PassportID, PictureName, Width, Height, Left, Top, Picture FROM Passport_PictureList";
            }
            else
            {
                query = @"SELECT PictureID, PassportID, PictureName, Width, Height, Left, Top, Picture FROM Passport_PictureList WHERE PictureID=@PictureID";
            }

            var sqlCmd = new SQLiteCommand(Client.App.ConnectionProject);
            sqlCmd.CommandText = query;
            sqlCmd.Parameters.AddWithValue("@PictureID", PictureID);
            using (sqlCmd)
            using (var sqlDataAdapter = new SQLiteDataAdapter(sqlCmd))
            {

                // One parameter object carries the encoded image for both the insert and the
                // update. Its value is fixed here rather than mapped to a DataRow column, so the
                // picture is written from this.Picture and the row's own Picture field is never
                // set.
                SQLiteParameter insertPicture = new SQLiteParameter("@Picture");
                byte[] bytePicture = imageToByteArray(this.Picture);
                insertPicture.Value = bytePicture;
                sqlDataAdapter.InsertCommand = new SQLiteCommand(@"INSERT INTO Passport_PictureList (PassportID, PictureName, Width, Height, Left, Top, Picture) VALUES (@PassportID, @PictureName, @Width, @Height, @Left, @Top, @Picture)", Client.App.ConnectionProject);
                // These parameters are bound by source column name, so the adapter fills them from
                // the DataRow when Update runs.
                sqlDataAdapter.InsertCommand.Parameters.Add("@PictureID", System.Data.DbType.Int32, 4, "PictureID");
                sqlDataAdapter.InsertCommand.Parameters.Add("@PassportID", System.Data.DbType.Int32, 4, "PassportID");
                sqlDataAdapter.InsertCommand.Parameters.Add("@PictureName", System.Data.DbType.String, 200, "PictureName");
                sqlDataAdapter.InsertCommand.Parameters.Add("@Width", System.Data.DbType.Double, 8, "Width");
                sqlDataAdapter.InsertCommand.Parameters.Add("@Height", System.Data.DbType.Double, 8, "Height");
                sqlDataAdapter.InsertCommand.Parameters.Add("@Left", System.Data.DbType.Double, 8, "Left");
                sqlDataAdapter.InsertCommand.Parameters.Add("@Top", System.Data.DbType.Double, 8, "Top");
                sqlDataAdapter.InsertCommand.Parameters.Add(insertPicture);

                sqlDataAdapter.UpdateCommand = new SQLiteCommand(@"UPDATE Passport_PictureList SET PassportID = @PassportID, PictureName = @PictureName, Width = @Width, Height = @Height, Left = @Left, Top = @Top, Picture = @Picture WHERE PictureID = @PictureID", Client.App.ConnectionProject);
                sqlDataAdapter.UpdateCommand.Parameters.Add("@PictureID", System.Data.DbType.Int32, 4, "PictureID");
                sqlDataAdapter.UpdateCommand.Parameters.Add("@PassportID", System.Data.DbType.Int32, 4, "PassportID");
                sqlDataAdapter.UpdateCommand.Parameters.Add("@PictureName", System.Data.DbType.String, 200, "PictureName");
                sqlDataAdapter.UpdateCommand.Parameters.Add("@Width", System.Data.DbType.Double, 8, "Width");
                sqlDataAdapter.UpdateCommand.Parameters.Add("@Height", System.Data.DbType.Double, 8, "Height");
                sqlDataAdapter.UpdateCommand.Parameters.Add("@Left", System.Data.DbType.Double, 8, "Left");
                sqlDataAdapter.UpdateCommand.Parameters.Add("@Top", System.Data.DbType.Double, 8, "Top");
                sqlDataAdapter.UpdateCommand.Parameters.Add(insertPicture);

                DataSet sqlDataSet = new DataSet("DataSet");
                sqlDataAdapter.Fill(sqlDataSet);

                DataTable sqlDataTable = sqlDataSet.Tables[0];
                DataRow sqlDataRow = null;

                // A row added to the table is in the Added state and goes through InsertCommand;
                // changing fields of a filled row marks it Modified and sends it through
                // UpdateCommand.
                if (NewRecord)
                {
                    sqlDataRow = sqlDataTable.NewRow();
                    sqlDataTable.Rows.Add(sqlDataRow);
                    sqlDataRow["PictureID"] = PictureID;
                }
                else
                {
                    // Relies on the filtered query having returned the row; with no match, Rows[0]
                    // throws.
                    sqlDataRow = sqlDataTable.Rows[0];
                }

                sqlDataRow["PassportID"] = PassportID;
                sqlDataRow["PictureName"] = PictureName;
                sqlDataRow["Width"] = Width;
                sqlDataRow["Height"] = Height;
                sqlDataRow["Left"] = Left;
                sqlDataRow["Top"] = Top;
                // Update runs the matching command for each changed row in the data set.
                sqlDataAdapter.Update(sqlDataSet);
            }

            // Failures surface as exceptions, so the result is true whenever the method returns.
            return true;
        }

        /// <summary>
        /// Shared between LoadById, ReadPassportPictureList and CloseReader; it stays open across
        /// calls until CloseReader closes it.
        /// </summary>
        private SQLiteDataReader sqlitePassportPictureListReader;

        public void LoadById(int passportID)
        {
            // The WHERE clause is followed by text fetched from the string table by its key.
            String query = @"SELECT PictureID, PassportID, PictureName, Width, Height, Left, Top, Picture FROM Passport_PictureList WHERE PassportID=@PassportID" + ResourceStrings.GetString(6406);
            var sqlCmd = new SQLiteCommand(Client.App.ConnectionProject);
            sqlCmd.CommandText = query;
            sqlCmd.Parameters.AddWithValue("@PassportID", passportID);
            sqlitePassportPictureListReader = sqlCmd.ExecuteReader();
        }

        /// <summary>
        /// Call after LoadById, repeatedly, until it returns false; each true result means the
        /// properties now hold the next row, overwriting the previous one.
        /// </summary>
        public Boolean ReadPassportPictureList()
        {
            int ordinal = 0;
            if (sqlitePassportPictureListReader.Read())
            {
                ordinal = sqlitePassportPictureListReader.GetOrdinal("PictureID");
                PictureID = sqlitePassportPictureListReader.GetInt32(ordinal);

                ordinal = sqlitePassportPictureListReader.GetOrdinal("PassportID");
                PassportID = sqlitePassportPictureListReader.GetInt32(ordinal);

                ordinal = sqlitePassportPictureListReader.GetOrdinal("PictureName");
                PictureName = sqlitePassportPictureListReader.GetString(ordinal);

                ordinal = sqlitePassportPictureListReader.GetOrdinal("Width");
                Width = sqlitePassportPictureListReader.GetDouble(ordinal);

                ordinal = sqlitePassportPictureListReader.GetOrdinal("Height");
                Height = sqlitePassportPictureListReader.GetDouble(ordinal);

                ordinal = sqlitePassportPictureListReader.GetOrdinal("Left");
                Left = sqlitePassportPictureListReader.GetDouble(ordinal);

                ordinal = sqlitePassportPictureListReader.GetOrdinal("Top");
                Top = sqlitePassportPictureListReader.GetDouble(ordinal);

                ordinal = sqlitePassportPictureListReader.GetOrdinal("Picture");
                // The picture column comes back as a byte array and is decoded into a BitmapImage.
                Byte[] bytePicture = (Byte[])sqlitePassportPictureListReader.GetValue(ordinal);
                Picture = byteArrayToImage(bytePicture);

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Needs LoadById to have run first; the IsClosed check makes a second call do nothing.
        /// </summary>
        public void CloseReader()
        {
            if (!sqlitePassportPictureListReader.IsClosed)
            {
                sqlitePassportPictureListReader.Close();
            }
        }

        /// <summary>
        /// Removes every picture of one passport and returns the number of deleted rows, 0 when it
        /// had none.
        /// </summary>
        public Int32 DeletePassportPicture(int passportID)
        {
            String query = @"DELETE FROM Passport_PictureList WHERE PassportID = @PassportID";
            using (var sqlCmd = new SQLiteCommand(Client.App.ConnectionProject))
            {
                sqlCmd.CommandText = query;
                sqlCmd.Parameters.AddWithValue("@PassportID", passportID);
                return sqlCmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes every row in the table regardless of passport and returns how many were removed.
        /// </summary>
        public Int32 ClearAll()
        {
            String query = @"DELETE FROM Passport_PictureList";
            var sqlCmd = new SQLiteCommand(Client.App.ConnectionProject);
            sqlCmd.CommandText = query;
            return sqlCmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Only the name gets a default; the other values stay at their type defaults until set or
        /// read.
        /// </summary>
        public PictureRecord()
        {
            PictureName = "";
        }
    }
}

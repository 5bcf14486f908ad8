/*
 * Maps rows of the MAINICONS table in the project's SQLite database to in-memory fields: a show
 * flag, x/y position, opacity, an integer stored in column nnnn, and an optional picture. Saving
 * goes through SaveRecord, which loads the row for the current id through a data adapter, then
 * either appends a new row or edits the first loaded one, and writes the change back. Reading has
 * three steps. QueryRecord, OpenAllRecords or OpenRecentRecords opens the shared reader field.
 * ReadRecord is then called once per row, and CloseReader ends the read. Every command runs on
 * App.ConnectionProject.
 */
#define TRACE
using System;
using System.Windows.Threading;
using System.Windows;
using Client;
using Client.Properties;
using System.IO.Ports;
using System.Windows.Controls;
using WebcamCap;
using System.Data;
using System.Data.OleDb;
using System.Windows.Media.Imaging;
using System.Data.SQLite;
using System.IO;
using System.Drawing.Printing;

namespace Storage
{
    internal class ButtonRecord
    {
        // Public-properties

        private bool newRecord;
        /// <summary>
        /// SaveRecord uses this flag to choose between appending a row (true) and editing the first
        /// fetched row (false); ReadRecord never sets it.
        /// </summary>
        public bool NewRecord
        {
            get { return newRecord; }
            set { newRecord = value; }
        }

        private int buttonId;
        /// <summary>
        /// SaveRecord uses this id both to select the existing row and as the id column of an
        /// appended row; ReadRecord overwrites it.
        /// </summary>
        public int ButtonID
        {
            get { return buttonId; }
            set { buttonId = value; }
        }

        private bool visible;
        /// <summary>
        /// Stored as Show = 1 or 0; the constructor makes it true by default.
        /// </summary>
        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        private BitmapImage picture;
        /// <summary>
        /// Persisted in the Picture column as PNG bytes, or as null when unset.
        /// </summary>
        public BitmapImage Picture
        {
            get { return picture; }
            set { picture = value; }
        }

        private int left;
        /// <summary>
        /// Stored in column x, as Top is stored in column y.
        /// </summary>
        public int Left
        {
            get { return left; }
            set { left = value; }
        }

        private int top;
        public int Top
        {
            get { return top; }
            set { top = value; }
        }

        private double opacity;
        public double Opacity
        {
            get { return opacity; }
            set { opacity = value; }
        }

        private int animationStyle;
        /// <summary>
        /// Stored in column nnnn.
        /// </summary>
        public int GetAnimationStyle()
        {
            return animationStyle;
        }
        public void SetAnimationStyle(int value)
        {
            animationStyle = value;
        }

        // Private-methods

        private byte[] ImageToBytes(BitmapImage image)
        {
            // Encodes the image as a single PNG frame into an in-memory stream.
            MemoryStream stream = new MemoryStream();
            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(image));
            encoder.Save(stream);
            return stream.GetBuffer();
        }

        private BitmapImage BytesToImage(byte[] bytes)
        {
            // Decodes the bytes by setting them as the stream source between BeginInit and
            // EndInit.
            MemoryStream stream = new MemoryStream(bytes);
            BitmapImage image = new BitmapImage();
            image.BeginInit();
            image.StreamSource = stream;
            image.EndInit();
            return image;
        }

        // Public-methods

        public bool SaveRecord()
        {
            // Fetching the row by id gives the adapter the table schema and, for an existing
            // record, the row to edit.
            string sql = "select * from MAINICONS where id = @id";
            SQLiteCommand command = new SQLiteCommand(App.ConnectionProject);
            command.CommandText = sql;
            command.Parameters.AddWithValue("@id", buttonId);
            using (command)
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(command))
            {
                // This one parameter instance is added to both the insert and update commands and
                // gets its value here, not from a row column.
                SQLiteParameter pictureParameter = new SQLiteParameter("@Picture");
                byte[] pictureBytes = null;
                if (picture != null)
                {
                    pictureBytes = ImageToBytes(picture);
                }
                pictureParameter.Value = pictureBytes;
                adapter.InsertCommand = new SQLiteCommand("INSERT INTO [MAINICONS] (id, Show, x, y, opacity, nnnn, Picture) VALUES (@id, @Show, @x, @y, @opacity, @nnnn, @Picture)", App.ConnectionProject);
                // These parameters take their values from the named DataRow columns when Update
                // runs.
                adapter.InsertCommand.Parameters.Add("@id", DbType.Int32, 4, "id");
                adapter.InsertCommand.Parameters.Add("@Show", DbType.Int32, 4, "Show");
                adapter.InsertCommand.Parameters.Add("@x", DbType.Int32, 4, "x");
                adapter.InsertCommand.Parameters.Add("@y", DbType.Int32, 4, "y");
                adapter.InsertCommand.Parameters.Add("@opacity", DbType.Double, 8, "opacity");
                adapter.InsertCommand.Parameters.Add("@nnnn", DbType.Int32, 4, "nnnn");
                adapter.InsertCommand.Parameters.Add(pictureParameter);
                // The WHERE clause matches rowid against the id value, so it targets the row whose
                // rowid equals its id column.
                adapter.UpdateCommand = new SQLiteCommand("UPDATE MAINICONS SET id = @id, Show = @Show, x = @x, y = @y, opacity = @opacity, nnnn = @nnnn, Picture = @Picture WHERE rowid = @id", App.ConnectionProject);
                adapter.UpdateCommand.Parameters.Add("@id", DbType.Int32, 4, "id");
                adapter.UpdateCommand.Parameters.Add("@Show", DbType.Int32, 4, "Show");
                adapter.UpdateCommand.Parameters.Add("@x", DbType.Int32, 4, "x");
                adapter.UpdateCommand.Parameters.Add("@y", DbType.Int32, 4, "y");
                adapter.UpdateCommand.Parameters.Add("@opacity", DbType.Double, 8, "opacity");
                adapter.UpdateCommand.Parameters.Add("@nnnn", DbType.Int32, 4, "nnnn");
                adapter.UpdateCommand.Parameters.Add(pictureParameter);
                DataSet dataSet = new DataSet("MAINICONS");
                // Fill can load zero rows; with newRecord false, Rows[0] then throws
                // IndexOutOfRangeException.
                adapter.Fill(dataSet);
                DataTable table = dataSet.Tables[0];
                DataRow row;
                // Example: with newRecord true and buttonId 5, an added row with id 5 makes Update
                // run the insert command; with false, the modified first row makes it run the
                // update command.
                if (newRecord)
                {
                    row = table.NewRow();
                    table.Rows.Add(row);
                    row["id"] = buttonId;
                }
                else
                {
                    row = table.Rows[0];
                }
                // A visible value of true is stored as 1, and false as 0.
                row["Show"] = visible ? 1 : 0;
                row["x"] = left;
                row["y"] = top;
                row["opacity"] = opacity;
                row["nnnn"] = animationStyle;
                // Update issues an insert or update only for rows whose state is added or
                // modified.
                adapter.Update(dataSet);
            }
            // Returns true whenever no exception was thrown.
            return true;
        }

        public bool ReadRecord()
        {
            // Advances the shared reader by one row and copies its columns into the fields; the
            // reader must already be open, and the method returns false once rows run out.
            int ordinal = 0;
            if (reader.Read())
            {
                ordinal = reader.GetOrdinal("id");
                buttonId = reader.GetInt32(ordinal);
                ordinal = reader.GetOrdinal("Show");
                // Only the value 1 reads as visible; any other integer reads as false.
                visible = reader.GetInt32(ordinal) == 1 ? true : false;
                ordinal = reader.GetOrdinal("x");
                left = reader.GetInt32(ordinal);
                ordinal = reader.GetOrdinal("y");
                top = reader.GetInt32(ordinal);
                ordinal = reader.GetOrdinal("opacity");
                opacity = reader.GetDouble(ordinal);
                ordinal = reader.GetOrdinal("nnnn");
                animationStyle = reader.GetInt32(ordinal);
                ordinal = reader.GetOrdinal("Picture");
                // A null Picture leaves the field unchanged, so on a reused instance the picture
                // from an earlier row stays.
                if (reader.GetValue(ordinal) != DBNull.Value)
                {
                    byte[] bytes = (byte[])reader.GetValue(ordinal);
                    picture = BytesToImage(bytes);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Shared by every query method; opening a new query replaces this reference without
        /// closing the earlier reader.
        /// </summary>
        SQLiteDataReader reader;
        public void CloseReader()
        {
            // Throws NullReferenceException if no query method has run yet.
            if (!reader.IsClosed)
            {
                reader.Close();
            }
        }

        /// <summary>
        /// Opens the reader on rows matching the given id; call ReadRecord next.
        /// </summary>
        public void QueryRecord(int id)
        {
            string sql = "select * from MAINICONS where id = @id";
            SQLiteCommand command = new SQLiteCommand(App.ConnectionProject);
            command.CommandText = sql;
            command.Parameters.AddWithValue("@id", id);
            reader = command.ExecuteReader();
        }

        public void OpenAllRecords()
        {
            // Selects only rows whose Show value is 1.
            string sql = "select * from MAINICONS where Show = 1";
            SQLiteCommand command = new SQLiteCommand(App.ConnectionProject);
            command.CommandText = sql;
            reader = command.ExecuteReader();
        }

        public void OpenRecentRecords()
        {
            // Selects every row, whatever its Show value.
            string sql = "select * from MAINICONS";
            SQLiteCommand command = new SQLiteCommand(App.ConnectionProject);
            command.CommandText = sql;
            reader = command.ExecuteReader();
        }

        public void DeleteAll()
        {
            // Has no WHERE clause, so every row in the table is removed.
            string sql = "delete from MAINICONS";
            using (SQLiteCommand command = new SQLiteCommand(App.ConnectionProject))
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The other fields keep their defaults (0, false, null), so a new instance has NewRecord
        /// false until it is set.
        /// </summary>
        public ButtonRecord()
        {
            visible = true;
        }
    }
}

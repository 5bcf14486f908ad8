using System;
using System.Data.SQLite;

namespace Client
{
    /// <summary>
    /// The texts of a passport: table PassportDesign beside PassportRecord's Passport, keyed by PassportID and TextID.
    /// </summary>
    internal class PassportTextRecord
    {
        public Boolean NewRecord { get; set; }
        public Int32 PassportID { get; set; }
        public Int32 TextID { get; set; }
        public String Text { get; set; }
        public String FontName { get; set; }
        public Double FontSize { get; set; }
        public Boolean FontBold { get; set; }
        public Boolean FontItalic { get; set; }
        public String Color { get; set; }
        public Double Left { get; set; }
        public Double Top { get; set; }
        public Int32 Direction { get; set; }
        public Double Angle { get; set; }

        private SQLiteDataReader sqlitePassportTextReader;

        public Boolean Save()
        {
            String query;
            if (NewRecord)
            {
                query = @"INSERT INTO PassportDesign (PassportID, TextID, Text, FontName, FontSize, FontBold, FontItalic, Color, Left, Top, Direction, Angle) VALUES (@PassportID, @TextID, @Text, @FontName, @FontSize, @FontBold, @FontItalic, @Color, @Left, @Top, @Direction, @Angle)";
            }
            else
            {
                query = @"UPDATE PassportDesign SET Text = @Text, FontName = @FontName, FontSize = @FontSize, FontBold = @FontBold, FontItalic = @FontItalic, Color = @Color, Left = @Left, Top = @Top, Direction = @Direction, Angle = @Angle WHERE PassportID = @PassportID AND TextID = @TextID";
            }

            using (var sqlCmd = new SQLiteCommand(Client.App.ConnectionProject))
            {
                sqlCmd.CommandText = query;
                sqlCmd.Parameters.AddWithValue("@PassportID", PassportID);
                sqlCmd.Parameters.AddWithValue("@TextID", TextID);
                sqlCmd.Parameters.AddWithValue("@Text", Text);
                sqlCmd.Parameters.AddWithValue("@FontName", FontName);
                sqlCmd.Parameters.AddWithValue("@FontSize", FontSize);
                sqlCmd.Parameters.AddWithValue("@FontBold", FontBold ? 1 : 0);
                sqlCmd.Parameters.AddWithValue("@FontItalic", FontItalic ? 1 : 0);
                sqlCmd.Parameters.AddWithValue("@Color", Color);
                sqlCmd.Parameters.AddWithValue("@Left", Left);
                sqlCmd.Parameters.AddWithValue("@Top", Top);
                sqlCmd.Parameters.AddWithValue("@Direction", Direction);
                sqlCmd.Parameters.AddWithValue("@Angle", Angle);
                return sqlCmd.ExecuteNonQuery() == 1;
            }
        }

        public void GetData(int passportID)
        {
            var sqlCmd = new SQLiteCommand(Client.App.ConnectionProject);
            sqlCmd.CommandText = @"SELECT * FROM PassportDesign WHERE PassportID = @PassportID ORDER BY TextID";
            sqlCmd.Parameters.AddWithValue("@PassportID", passportID);
            sqlitePassportTextReader = sqlCmd.ExecuteReader();
        }

        public Boolean Read()
        {
            if (!sqlitePassportTextReader.Read())
            {
                return false;
            }
            PassportID = sqlitePassportTextReader.GetInt32(sqlitePassportTextReader.GetOrdinal("PassportID"));
            TextID = sqlitePassportTextReader.GetInt32(sqlitePassportTextReader.GetOrdinal("TextID"));
            Text = sqlitePassportTextReader.GetString(sqlitePassportTextReader.GetOrdinal("Text"));
            FontName = sqlitePassportTextReader.GetString(sqlitePassportTextReader.GetOrdinal("FontName"));
            FontSize = sqlitePassportTextReader.GetDouble(sqlitePassportTextReader.GetOrdinal("FontSize"));
            FontBold = sqlitePassportTextReader.GetInt32(sqlitePassportTextReader.GetOrdinal("FontBold")) == 1;
            FontItalic = sqlitePassportTextReader.GetInt32(sqlitePassportTextReader.GetOrdinal("FontItalic")) == 1;
            Color = sqlitePassportTextReader.GetString(sqlitePassportTextReader.GetOrdinal("Color"));
            Left = sqlitePassportTextReader.GetDouble(sqlitePassportTextReader.GetOrdinal("Left"));
            Top = sqlitePassportTextReader.GetDouble(sqlitePassportTextReader.GetOrdinal("Top"));
            Direction = sqlitePassportTextReader.GetInt32(sqlitePassportTextReader.GetOrdinal("Direction"));
            Angle = sqlitePassportTextReader.GetDouble(sqlitePassportTextReader.GetOrdinal("Angle"));
            return true;
        }

        public void CloseReader()
        {
            if (!sqlitePassportTextReader.IsClosed)
            {
                sqlitePassportTextReader.Close();
            }
        }

        public Int32 DeleteData(int passportID)
        {
            using (var sqlCmd = new SQLiteCommand(Client.App.ConnectionProject))
            {
                sqlCmd.CommandText = @"DELETE FROM PassportDesign WHERE PassportID = @PassportID";
                sqlCmd.Parameters.AddWithValue("@PassportID", passportID);
                return sqlCmd.ExecuteNonQuery();
            }
        }

        public PassportTextRecord()
        {
            Text = "";
            FontName = "";
            Color = "";
        }
    }
}

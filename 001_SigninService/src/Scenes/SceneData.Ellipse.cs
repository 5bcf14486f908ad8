using System;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using App.Licensing;

namespace Scenes
{
    /// <summary>
    /// The ellipse-picture settings of a scene (ShowSceneData's Ellipse* and Circular* members), kept in their own columns of
    /// the Scene table.
    /// </summary>
    internal partial class SceneData
    {
        private static readonly string[] ellipseColumns =
        {
            "EllipsePictureEnabled", "EllipsePictureType", "EllipsePictureMaxWidth", "EllipsePictureMaxHeight", "EllipsePictureEnlargeMode",
            "CircularEasingFunction", "EllipseCenterX", "EllipseCenterY", "EllipseDiameterX", "EllipseDiameterY", "EllipsePictureCount",
            "EllipseOrientation", "CircularSpeed", "CircularInterval", "EllipsePictureEnlargeScale", "EllipsePictureEnlargeDuration",
            "EnlargedEllipsePictureKeepDuration", "EllipsePictureEnlargeInterval", "EllipseAngle"
        };

        public bool EllipsePictureEnabled { get; set; }
        public int EllipsePictureType { get; set; }
        public int EllipsePictureMaxWidth { get; set; }
        public int EllipsePictureMaxHeight { get; set; }
        public int EllipsePictureEnlargeMode { get; set; }
        public int CircularEasingFunction { get; set; }
        public int EllipseCenterX { get; set; }
        public int EllipseCenterY { get; set; }
        public int EllipseDiameterX { get; set; }
        public int EllipseDiameterY { get; set; }
        public int EllipsePictureCount { get; set; }
        public int EllipseOrientation { get; set; }
        public double CircularSpeed { get; set; }
        public double CircularInterval { get; set; }
        public double EllipsePictureEnlargeScale { get; set; }
        public double EllipsePictureEnlargeDuration { get; set; }
        public double EnlargedEllipsePictureKeepDuration { get; set; }
        public double EllipsePictureEnlargeInterval { get; set; }
        public double EllipseAngle { get; set; }

        private void SaveEllipsePicture()
        {
            using (SQLiteCommand sqlCommand = new SQLiteCommand(LicenseStore.Connection))
            {
                sqlCommand.CommandText = "update Scene set " + string.Join(",", ellipseColumns.Select(c => c + "=@" + c)) + " where ID=@ID";
                sqlCommand.Parameters.AddWithValue("@ID", this.SceneID);
                foreach (string column in ellipseColumns)
                {
                    sqlCommand.Parameters.AddWithValue("@" + column, GetType().GetProperty(column).GetValue(this, null));
                }
                sqlCommand.ExecuteNonQuery();
            }
        }

        private void LoadEllipsePicture()
        {
            foreach (string column in ellipseColumns)
            {
                PropertyInfo property = GetType().GetProperty(column);
                object value = sr.GetValue(sr.GetOrdinal(column));
                if (value != DBNull.Value)
                {
                    property.SetValue(this, Convert.ChangeType(value, property.PropertyType), null);
                }
            }
        }
    }
}

/*
 * Describes one field as a data contract: an integer ID, a name and a visibility flag, each
 * exposed as a [DataMember] property over a private backing field, with no checks on the values.
 */
using System.Runtime.Serialization;
namespace SigninService
{
    [DataContract]
    public class FieldData
    {
        #region "Field"
        /// <summary>
        /// 欄位代號
        /// </summary>
        private int _FieldID;
        [DataMember]
        public int FieldID
        {
            get { return _FieldID; }
            set { _FieldID = value; }
        }

        /// <summary>
        /// 欄位名稱
        /// </summary>
        private string _FieldName;
        [DataMember]
        public string FieldName
        {
            get { return _FieldName; }
            set { _FieldName = value; }
        }

        /// <summary>
        /// 是否啟用
        /// </summary>
        private bool _Visible;
        /// <summary>
        /// Defaults to false, so a record read from serialized data that lacks this member comes
        /// back not visible.
        /// </summary>
        [DataMember]
        public bool Visible
        {
            get { return _Visible; }
            set { _Visible = value; }
        }


        #endregion
    }
}

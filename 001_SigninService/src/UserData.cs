/*
 * Carries one user record as a data contract: an integer ID, a name, a password and a memo, each a
 * [DataMember] property that stores and returns its private field as given.
 */
using System.Runtime.Serialization;

namespace SigninService
{
    [DataContract]
    public class UserData
    {

        /// <summary>
        /// Defaults to 0, and nothing here enforces a unique or positive value.
        /// </summary>
        private int _UserID;

        [DataMember]
        public int UserID
        {
            get
            {
                return this._UserID;
            }
            set
            {
                this._UserID = value;
            }
        }
        private string _UserName;

        [DataMember]
        public string UserName
        {
            get
            {
                return this._UserName;
            }
            set
            {
                this._UserName = value;
            }
        }
        private string _Password;

        [DataMember]
        public string Password
        {
            get
            {
                return this._Password;
            }
            set
            {
                this._Password = value;
            }
        }
        /// <summary>
        /// Memo, like UserName, may be null, and a member absent from the serialized data stays
        /// null after reading.
        /// </summary>
        private string _Memo;

        [DataMember]
        public string Memo
        {
            get
            {
                return this._Memo;
            }
            set
            {
                this._Memo = value;
            }
        }

    }
}

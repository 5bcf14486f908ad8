/*
 * Describes a sign-in record as a WCF data contract with every member of ClientPresenceData plus a
 * presence number and a server time. Each property is an unvalidated get/set over a private field
 * and is marked [DataMember], and the ten custom fields travel as Field1 to Field10. The three
 * file members are strings here rather than byte arrays, so the two types share names but not
 * shapes for those members. Members not set by a caller or by the serializer keep their type
 * defaults.
 */
namespace SigninService
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// SigninService的实时数据
    /// </summary>
    [DataContract]
    public class ServerPresenceData
    {
        /// <summary>
        /// presenceID and serverTime are the only fields with no counterpart in ClientPresenceData.
        /// Like the rest, they hold 0 and DateTime.MinValue until something assigns them.
        /// </summary>
        private int presenceID;
        private int guestID;
        private string customField1;
        private string customField2;
        private string customField3;
        private string customField4;
        private string customField5;
        private string customField6;
        private string customField7;
        private string customField8;
        private string customField9;
        private string customField10;
        private string barcode;
        private string seat;
        private DateTime clientTime;
        private DateTime serverTime;
        private string userName;
        private string ip;
        private string photoFile;
        private string inkFile;
        private string windowFile;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ServerPresenceData()
        {
        }

        /// <summary>
        /// 签到号
        /// </summary>
        [DataMember]
        public int PresenceID
        {
            // PresenceID is stored independently of GuestID; nothing in this type keeps the two
            // consistent or checks that either is positive.
            get
            {
                // The local copy has no effect, so the getter returns the field as stored, and an
                // unset value reads as 0.
                int presenceID = this.presenceID;
                return presenceID;
            }
            set
            {
                this.presenceID = value;
            }
        }

        /// <summary>
        /// 宾客号
        /// </summary>
        [DataMember]
        public int GuestID
        {
            // Has the same wire name and type as ClientPresenceData.GuestID, so the value can be
            // copied across unchanged.
            get
            {
                int guestID = this.guestID;
                return guestID;
            }
            set
            {
                this.guestID = value;
            }
        }

        /// <summary>
        /// Field1
        /// </summary>
        [DataMember(Name = "Field1")]
        public string CustomField1
        {
            // Serialized under the name Field1 rather than CustomField1, matching the name used in
            // ClientPresenceData.
            get
            {
                string customField1 = this.customField1;
                return customField1;
            }
            set
            {
                this.customField1 = value;
            }
        }

        /// <summary>
        /// Field2
        /// </summary>
        [DataMember(Name = "Field2")]
        public string CustomField2
        {
            get
            {
                string customField2 = this.customField2;
                return customField2;
            }
            set
            {
                this.customField2 = value;
            }
        }

        /// <summary>
        /// Field3
        /// </summary>
        [DataMember(Name = "Field3")]
        public string CustomField3
        {
            get
            {
                string customField3 = this.customField3;
                return customField3;
            }
            set
            {
                this.customField3 = value;
            }
        }

        /// <summary>
        /// Field4
        /// </summary>
        [DataMember(Name = "Field4")]
        public string CustomField4
        {
            get
            {
                string customField4 = this.customField4;
                return customField4;
            }
            set
            {
                this.customField4 = value;
            }
        }

        /// <summary>
        /// Field5
        /// </summary>
        [DataMember(Name = "Field5")]
        public string CustomField5
        {
            get
            {
                string customField5 = this.customField5;
                return customField5;
            }
            set
            {
                this.customField5 = value;
            }
        }

        /// <summary>
        /// Field6
        /// </summary>
        [DataMember(Name = "Field6")]
        public string CustomField6
        {
            get
            {
                string customField6 = this.customField6;
                return customField6;
            }
            set
            {
                this.customField6 = value;
            }
        }

        /// <summary>
        /// Field7
        /// </summary>
        [DataMember(Name = "Field7")]
        public string CustomField7
        {
            get
            {
                string customField7 = this.customField7;
                return customField7;
            }
            set
            {
                this.customField7 = value;
            }
        }

        /// <summary>
        /// Field8
        /// </summary>
        [DataMember(Name = "Field8")]
        public string CustomField8
        {
            get
            {
                string customField8 = this.customField8;
                return customField8;
            }
            set
            {
                this.customField8 = value;
            }
        }

        /// <summary>
        /// Field9
        /// </summary>
        [DataMember(Name = "Field9")]
        public string CustomField9
        {
            get
            {
                string customField9 = this.customField9;
                return customField9;
            }
            set
            {
                this.customField9 = value;
            }
        }

        /// <summary>
        /// Field10
        /// </summary>
        [DataMember(Name = "Field10")]
        public string CustomField10
        {
            // With no Order given, members are written in ordinal alphabetical order of their data
            // member names. Field10 thus comes between Field1 and Field2, and ServerTime comes
            // after Seat.
            get
            {
                string customField10 = this.customField10;
                return customField10;
            }
            set
            {
                this.customField10 = value;
            }
        }

        /// <summary>
        /// 条码
        /// </summary>
        [DataMember]
        public string Barcode
        {
            // Stored as given, with no trimming or format check; null and empty remain distinct.
            get
            {
                string barcode = this.barcode;
                return barcode;
            }
            set
            {
                this.barcode = value;
            }
        }

        /// <summary>
        /// 工位
        /// </summary>
        [DataMember]
        public string Seat
        {
            get
            {
                string seat = this.seat;
                return seat;
            }
            set
            {
                this.seat = value;
            }
        }

        /// <summary>
        /// 客户端时间
        /// </summary>
        [DataMember]
        public DateTime ClientTime
        {
            // ClientTime and ServerTime are independent values that nothing here compares or
            // derives from each other. Any offset between them is left to the caller; for example,
            // a server time of 09:00:05 minus a client time of 09:00:00 gives 5 seconds.
            get
            {
                DateTime clientTime = this.clientTime;
                return clientTime;
            }
            set
            {
                this.clientTime = value;
            }
        }

        /// <summary>
        /// 生成时间
        /// </summary>
        [DataMember]
        public DateTime ServerTime
        {
            // An unset ServerTime reads as DateTime.MinValue. The setter stores whatever DateTime
            // it receives, Kind included, without converting it.
            get
            {
                DateTime serverTime = this.serverTime;
                return serverTime;
            }
            set
            {
                this.serverTime = value;
            }
        }

        /// <summary>
        /// 用户名
        /// </summary>
        [DataMember]
        public string UserName
        {
            get
            {
                string userName = this.userName;
                return userName;
            }
            set
            {
                this.userName = value;
            }
        }

        /// <summary>
        /// IP
        /// </summary>
        [DataMember]
        public string IP
        {
            // Kept as free text, exactly as in the client contract; nothing here parses or checks
            // it as an address.
            get
            {
                string ip = this.ip;
                return ip;
            }
            set
            {
                this.ip = value;
            }
        }

        /// <summary>
        /// 照片
        /// </summary>
        [DataMember]
        public string PhotoFile
        {
            // This member is a string here, while ClientPresenceData holds the same member as
            // bytes. Nothing in this type reads, checks or converts the text.
            get
            {
                string photoFile = this.photoFile;
                return photoFile;
            }
            set
            {
                this.photoFile = value;
            }
        }

        /// <summary>
        /// 签名
        /// </summary>
        [DataMember]
        public string InkFile
        {
            // Strings are immutable, so unlike the byte arrays in ClientPresenceData, a value
            // returned here cannot be altered in place by a caller.
            get
            {
                string inkFile = this.inkFile;
                return inkFile;
            }
            set
            {
                this.inkFile = value;
            }
        }

        /// <summary>
        /// 表单
        /// </summary>
        [DataMember]
        public string WindowFile
        {
            // No length check is made, so a long string is serialized whole. Null and empty remain
            // distinct values.
            get
            {
                string windowFile = this.windowFile;
                return windowFile;
            }
            set
            {
                this.windowFile = value;
            }
        }
    }
}

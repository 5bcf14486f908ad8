using System;
using System.Runtime.Serialization;

namespace SigninService {
    [DataContract]
    public class ClientGuestData
    {
        [DataMember]
        public int GuestID
        {
            get;
            set;
        }
        [DataMember]
        public String Detail1
        {
            get;
            set;
        }
        [DataMember]
        public String Detail2
        {
            get;
            set;
        }
        [DataMember]
        public String Detail3
        {
            get;
            set;
        }
        [DataMember]
        public String Detail4
        {
            get;
            set;
        }
        [DataMember]
        public String Detail5
        {
            get;
            set;
        }
        [DataMember]
        public String Detail6
        {
            get;
            set;
        }
        [DataMember]
        public String Detail7
        {
            get;
            set;
        }
        [DataMember]
        public String Detail8
        {
            get;
            set;
        }
        [DataMember]
        public String Detail9
        {
            get;
            set;
        }
        [DataMember]
        public String Detail10
        {
            get;
            set;
        }
        [DataMember]
        public String Barcode
        {
            get;
            set;
        }
        [DataMember]
        public String Seat
        {
            get;
            set;
        }
        [DataMember]
        public byte[] Photo
        {
            get;
            set;
        }
        [DataMember]
        public string Status
        {
            get;
            set;
        }
    }
}

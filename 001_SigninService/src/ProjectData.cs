/*
 * Holds one project's settings as a data contract: a password, the ShowWindow position and size as
 * integers, twelve print values as doubles in three groups of four (Photo, Window and Ink, each
 * with Top, Bottom, Left and Right), and a TCP port. Each value sits in a private field behind a
 * [DataMember] property that reads and writes it unchanged. The serializer sees only the
 * properties, and nothing here validates a value or links one value to another.
 */
using System.Runtime.Serialization;

namespace SigninService
{
    [DataContract]
    public class ProjectData
    {

        /// <summary>
        /// Kept as the string it is given; null is allowed and is the value until something sets
        /// it.
        /// </summary>
        private string _Password;

        /// <summary>
        /// No Name is given on the attribute, so the serialized member name is the property name,
        /// and renaming the property changes the contract for whatever reads the serialized data.
        /// </summary>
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
        /// The four ShowWindow values are plain ints with no range check, so negative positions, or
        /// a zero or negative width or height, pass through unchanged.
        /// </summary>
        private int _ShowWindowLeft;

        [DataMember]
        public int ShowWindowLeft
        {
            get
            {
                return this._ShowWindowLeft;
            }
            set
            {
                this._ShowWindowLeft = value;
            }
        }
        private int _ShowWindowTop;

        [DataMember]
        public int ShowWindowTop
        {
            get
            {
                return this._ShowWindowTop;
            }
            set
            {
                this._ShowWindowTop = value;
            }
        }
        private int _ShowWindowWidth;

        [DataMember]
        public int ShowWindowWidth
        {
            get
            {
                return this._ShowWindowWidth;
            }
            set
            {
                this._ShowWindowWidth = value;
            }
        }
        private int _ShowWindowHeight;

        [DataMember]
        public int ShowWindowHeight
        {
            get
            {
                return this._ShowWindowHeight;
            }
            set
            {
                this._ShowWindowHeight = value;
            }
        }
        /// <summary>
        /// Print values are doubles that default to 0.0; a setting of 2.5 is stored and serialized
        /// as 2.5, with no rounding or unit conversion here.
        /// </summary>
        private double _PrintTopPhoto;

        [DataMember]
        public double PrintTopPhoto
        {
            get
            {
                return this._PrintTopPhoto;
            }
            set
            {
                this._PrintTopPhoto = value;
            }
        }
        private double _PrintBottomPhoto;

        [DataMember]
        public double PrintBottomPhoto
        {
            get
            {
                return this._PrintBottomPhoto;
            }
            set
            {
                this._PrintBottomPhoto = value;
            }
        }
        private double _PrintLeftPhoto;

        [DataMember]
        public double PrintLeftPhoto
        {
            get
            {
                return this._PrintLeftPhoto;
            }
            set
            {
                this._PrintLeftPhoto = value;
            }
        }
        private double _PrintRightPhoto;

        [DataMember]
        public double PrintRightPhoto
        {
            get
            {
                return this._PrintRightPhoto;
            }
            set
            {
                this._PrintRightPhoto = value;
            }
        }
        private double _PrintTopWindow;

        /// <summary>
        /// No Order is set on the attributes, so the data contract serializer writes members
        /// alphabetically rather than in the order declared here; for example, PrintBottomInk comes
        /// before PrintBottomPhoto in the output.
        /// </summary>
        [DataMember]
        public double PrintTopWindow
        {
            get
            {
                return this._PrintTopWindow;
            }
            set
            {
                this._PrintTopWindow = value;
            }
        }
        private double _PrintBottomWindow;

        [DataMember]
        public double PrintBottomWindow
        {
            get
            {
                return this._PrintBottomWindow;
            }
            set
            {
                this._PrintBottomWindow = value;
            }
        }
        private double _PrintLeftWindow;

        [DataMember]
        public double PrintLeftWindow
        {
            get
            {
                return this._PrintLeftWindow;
            }
            set
            {
                this._PrintLeftWindow = value;
            }
        }
        private double _PrintRightWindow;

        [DataMember]
        public double PrintRightWindow
        {
            get
            {
                return this._PrintRightWindow;
            }
            set
            {
                this._PrintRightWindow = value;
            }
        }
        /// <summary>
        /// The Ink group has the same shape as Photo and Window: four independent doubles, with no
        /// check that any of them is non-negative.
        /// </summary>
        private double _PrintTopInk;

        [DataMember]
        public double PrintTopInk
        {
            get
            {
                return this._PrintTopInk;
            }
            set
            {
                this._PrintTopInk = value;
            }
        }
        private double _PrintBottomInk;

        [DataMember]
        public double PrintBottomInk
        {
            get
            {
                return this._PrintBottomInk;
            }
            set
            {
                this._PrintBottomInk = value;
            }
        }
        private double _PrintLeftInk;

        [DataMember]
        public double PrintLeftInk
        {
            get
            {
                return this._PrintLeftInk;
            }
            set
            {
                this._PrintLeftInk = value;
            }
        }
        private double _PrintRightInk;

        [DataMember]
        public double PrintRightInk
        {
            get
            {
                return this._PrintRightInk;
            }
            set
            {
                this._PrintRightInk = value;
            }
        }

        /// <summary>
        /// Any int is accepted, the default is 0, and nothing here rejects values outside 0 to
        /// 65535.
        /// </summary>
        private int _TcpPort;
        [DataMember]
        public int TcpPort
        {
            get
            {
                return this._TcpPort;
            }
            set
            {
                this._TcpPort = value;
            }
        }

    }
}

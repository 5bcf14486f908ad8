// Stand-in for the Sentinel HASP dongle API (Aladdin.HASP), a device that is not here: only the members that
// HaspLicenseChecker calls. No key is ever present: Login never answers StatusOk.
namespace Aladdin.HASP
{
    public enum HaspStatus
    {
        StatusOk = 0,
        ContainerNotFound = 7
    }

    public enum HaspFileId
    {
        ReadWrite = 0xfff4,
        ReadOnly = 0xfff5
    }

    public class HaspFeature
    {
        private readonly int feature;

        private HaspFeature(int feature)
        {
            this.feature = feature;
        }

        public static HaspFeature Default
        {
            get { return new HaspFeature(0); }
        }

        public static HaspFeature FromFeature(int feature)
        {
            return new HaspFeature(feature);
        }
    }

    public class Hasp
    {
        public Hasp(HaspFeature feature)
        {
        }

        public HaspStatus Login(string vendorCode)
        {
            return HaspStatus.ContainerNotFound;
        }

        public HaspStatus Logout()
        {
            return HaspStatus.ContainerNotFound;
        }

        public HaspFile GetFile(HaspFileId fileId)
        {
            return new HaspFile(null);
        }
    }

    public class HaspFile
    {
        public HaspFile(HaspFile file)
        {
        }

        public int FilePos { get; set; }

        public HaspStatus Read(ref byte value)
        {
            return HaspStatus.ContainerNotFound;
        }

        public HaspStatus Write(char value)
        {
            return HaspStatus.ContainerNotFound;
        }
    }
}

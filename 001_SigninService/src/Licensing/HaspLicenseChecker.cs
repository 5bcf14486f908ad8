/*
 * Wraps HASP key access: each public method builds its own Hasp session from a feature, logs in
 * with the vendor code set in the constructor, does one check or one byte read or write, and logs
 * out only after a successful login. No session is kept between calls, so the methods can be
 * called in any order. Before any use of the type, the static constructor has LicenseManager
 * validate it through the provider named on the class.
 */
namespace Licensing {
    /// <summary>
    /// LicenseManager.Validate in the static constructor consults this provider.
    /// </summary>
    [System.ComponentModel.LicenseProviderAttribute(typeof(Licensing2.SigninLicenseProvider))]
    internal class HaspLicenseChecker {
        /// <summary>
        /// Set once in the constructor and passed to every Login call.
        /// </summary>
        private string vendorCode;
        /// <summary>
        /// Returns the raw login status for the default feature, so callers can tell failure
        /// reasons apart. IsLicenseValid reduces this status to a bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Aladdin.HASP.HaspStatus CheckLoginStatus() {
            Aladdin.HASP.HaspFeature feature = Aladdin.HASP.HaspFeature.Default;
            Aladdin.HASP.Hasp hasp = new Aladdin.HASP.Hasp(feature);
            Aladdin.HASP.HaspStatus status = hasp.Login(vendorCode);
            Aladdin.HASP.HaspStatus result;
            bool failed = !(status == Aladdin.HASP.HaspStatus.StatusOk);
            if (!failed) {
                hasp.Logout();
            };
            result = status;
            return result;
        }
        /// <summary>
        /// True only when login to the given feature id returns StatusOk. Any other status gives
        /// false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsFeatureLicensed(int featureId) {
            bool licensed = false;
            Aladdin.HASP.HaspFeature feature = Aladdin.HASP.HaspFeature.FromFeature(featureId);
            Aladdin.HASP.Hasp hasp = new Aladdin.HASP.Hasp(feature);
            Aladdin.HASP.HaspStatus status = hasp.Login(vendorCode);
            bool result;
            bool failed = !(status == Aladdin.HASP.HaspStatus.StatusOk);
            if (!failed) {
                licensed = true;
                hasp.Logout();
            };
            result = licensed;
            return result;
        }
        /// <summary>
        /// Reuses CheckLoginStatus, so it opens and closes its own session on the default feature.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsLicenseValid() {
            bool valid = false;
            Aladdin.HASP.HaspStatus status = CheckLoginStatus();
            bool result;
            bool failed = !(status == Aladdin.HASP.HaspStatus.StatusOk);
            if (!failed) {
                valid = true;
            };
            result = valid;
            return result;
        }
        /// <summary>
        /// Reads one byte at the given offset of the key's read-only file. If login fails it
        /// returns 0, which cannot be told apart from a stored zero byte.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public byte ReadFileByte(int position) {
            byte value = 0;
            Aladdin.HASP.HaspFeature feature = Aladdin.HASP.HaspFeature.Default;
            Aladdin.HASP.Hasp hasp = new Aladdin.HASP.Hasp(feature);
            Aladdin.HASP.HaspStatus status = hasp.Login(vendorCode);
            Aladdin.HASP.HaspFile file;
            byte result;
            bool failed = !(status == Aladdin.HASP.HaspStatus.StatusOk);
            if (!failed) {
                file = new Aladdin.HASP.HaspFile(hasp.GetFile(Aladdin.HASP.HaspFileId.ReadOnly));
                file.FilePos = position;
                file.Read(ref value);
                hasp.Logout();
            };
            result = value;
            return result;
        }
        /// <summary>
        /// Works like ReadFileByte, but reads the read-write file that WriteDataByte changes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public byte ReadDataByte(int position) {
            byte value = 0;
            Aladdin.HASP.HaspFeature feature = Aladdin.HASP.HaspFeature.Default;
            Aladdin.HASP.Hasp hasp = new Aladdin.HASP.Hasp(feature);
            Aladdin.HASP.HaspStatus status = hasp.Login(vendorCode);
            Aladdin.HASP.HaspFile file;
            byte result;
            bool failed = !(status == Aladdin.HASP.HaspStatus.StatusOk);
            if (!failed) {
                file = new Aladdin.HASP.HaspFile(hasp.GetFile(Aladdin.HASP.HaspFileId.ReadWrite));
                file.FilePos = position;
                file.Read(ref value);
                hasp.Logout();
            };
            result = value;
            return result;
        }
        /// <summary>
        /// Writes at the given offset of the read-write file. If login fails, nothing is written
        /// and the caller gets no error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WriteDataByte(int position,char value) {
            Aladdin.HASP.HaspFeature feature = Aladdin.HASP.HaspFeature.Default;
            Aladdin.HASP.Hasp hasp = new Aladdin.HASP.Hasp(feature);
            Aladdin.HASP.HaspStatus status = hasp.Login(vendorCode);
            Aladdin.HASP.HaspFile file;
            bool failed = !(status == Aladdin.HASP.HaspStatus.StatusOk);
            if (!failed) {
                file = new Aladdin.HASP.HaspFile(hasp.GetFile(Aladdin.HASP.HaspFileId.ReadWrite));
                file.FilePos = position;
                file.Write(value);
                hasp.Logout();
            };
        }
        /// <summary>
        /// The vendor code is looked up in the string table by index, and every login depends on
        /// it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HaspLicenseChecker() {
            vendorCode = Resources.StringTable.nlv31Swdw4(9450);
        }
        /// <summary>
        /// Runs once, before the type is first used. If Validate throws, type initialization fails
        /// and the class cannot be used.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static HaspLicenseChecker() {
            System.ComponentModel.LicenseManager.Validate(typeof(Licensing.HaspLicenseChecker));
        }
    }
}

using System.ComponentModel;
using App.Licensing;
using Attendance;
using Xunit;

namespace Tests
{
    public class LicenceTests
    {
        [Fact]
        public void RecordClassesGetTheTrialLicence()
        {
            Assert.Equal(0, new AttendanceRecord().PresenceID);
            Assert.Equal("Trial", LicenseManager.Validate(typeof(AttendanceRecord), null).LicenseKey);
        }

        [Fact]
        public void LicenceTextIsThreeDigitsPerCharAndDecodesBack()
        {
            Assert.Equal("195291030", LicenseStore.EncodeText("Aa\n"));
            Assert.Equal("Key-12", LicenseStore.DecodeText(LicenseStore.EncodeText("Key-12")));
            Assert.Equal("A", LicenseStore.DecodeText("19529"));
        }
    }
}

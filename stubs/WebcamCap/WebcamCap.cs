// Stand-in for the WebcamCap webcam capture library (a device that is not here): the members the Client calls. No camera is
// ever found: the device list is empty, a device offers no resolutions and never runs, the player shows no picture and
// its CurrentBitmap is always null.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace WebcamCap
{
    public class CapDevice
    {
        public CapDevice(string moniker)
        {
            MonikerString = moniker;
        }

        public static object[] DeviceMonikers
        {
            get { return new object[0]; }
        }

        public string MonikerString { get; set; }

        public bool IsRunning
        {
            get { return false; }
        }

        public Point[] DeviceResolutions()
        {
            return new Point[0];
        }

        public void SetResolution(int width, int height)
        {
        }

        public void Start()
        {
        }

        public void Stop()
        {
        }

        public void Dispose()
        {
        }
    }

    public class CapPlayer : Image
    {
        public CapDevice Device { get; set; }
        public float Framerate { get; set; }
        public double Rotation { get; set; }
        public string LicenseCode { get; set; }

        public BitmapSource CurrentBitmap
        {
            get { return null; }
        }

        public void Dispose()
        {
        }
    }
}

/*
 * Copies screen pixels into WPF BitmapSource objects through GDI. Each public capture path ends in
 * CaptureBitmap, which blits a rectangle of the desktop's device context into a compatible bitmap,
 * converts it, can put it on the clipboard, and releases the GDI handles whatever happens.
 * CaptureScreen takes the whole virtual screen or a given rectangle. CaptureWindow measures a
 * window with _GetIndicatorRectangle, can outline it with a temporary colored window, brings it to
 * the foreground and captures that area.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Client.NativeWindowInterop;
using StringLookup;
using Exceptions;

namespace ScreenCapture
{
    /// <summary>
    /// Contains methods that capture whole screen as a image.
    /// </summary>
    internal class ScreenCapturer
    {
        /// <summary>
        /// Raster-operation code given to BitBlt for a straight copy of the source pixels.
        /// </summary>
        private const int SRCCOPY = 0x00CC0020;

        /// <summary>
        /// Uses the virtual screen bounds, which span all monitors and can start at negative
        /// coordinates when a monitor sits left of or above the primary one.
        /// </summary>
        public static BitmapSource CaptureScreen(bool ignoreCursor)
        {
            return CaptureBitmap(
                NativeWindowMethods.GetDesktopWindow(),
                (int)SystemParameters.VirtualScreenLeft,
                (int)SystemParameters.VirtualScreenTop,
                (int)SystemParameters.VirtualScreenWidth,
                (int)SystemParameters.VirtualScreenHeight,
                false);
        }

        public static BitmapSource CaptureWindow(IntPtr hwnd, bool indicateVisible, Color indicatedColor, bool ignoreCursor)
        {
            //***  to look right, the indicator rectangle must be inflated by 1 pixel on all sides   *****
            Int32Rect rect = _GetIndicatorRectangle(hwnd);
            Window indicator = null;
            // The indicator is a borderless colored window laid over the target area, 10 pixels
            // larger on every side: for a rectangle at (100, 50) of 400×300 it sits at (90, 40)
            // with size 420×320.
            if (indicateVisible)
            {
                indicator = new Window();
                indicator.WindowStyle = WindowStyle.None;
                indicator.Title = string.Empty;
                indicator.ShowInTaskbar = false;
                indicator.AllowsTransparency = true;
                indicator.Background = new SolidColorBrush(indicatedColor);
                indicator.Show();

                int lineWidth = 20;
                indicator.Left = rect.X - lineWidth / 2;
                indicator.Top = rect.Y - lineWidth / 2;
                indicator.Width = rect.Width + lineWidth;
                indicator.Height = rect.Height + lineWidth;
            }

            // Brings the window to the front so its own pixels, not whatever covered it, are on
            // screen when copied.
            NativeWindowMethods.SetForegroundWindow(hwnd);

            BitmapSource source;
            try
            {
                source = CaptureBitmap(hwnd, rect.X, rect.Y, rect.Width, rect.Height, false);
            }
            finally
            {
                // The indicator is closed even when the capture throws.
                if (indicator != null)
                {
                    indicator.Close();
                }
            }

            return source;

        }

        public static BitmapSource CaptureScreen(int x, int y, int width, int height, bool ignoreCursor)
        {
            return CaptureBitmap(NativeWindowMethods.GetDesktopWindow(), x, y, width, height, false);
        }

        /// <summary>
        /// The hwnd argument does not choose the source: pixels always come from the desktop DC, so
        /// x and y are screen coordinates.
        /// </summary>
        public static BitmapSource CaptureBitmap(IntPtr hwnd, int x, int y, int width, int height, bool copy)
        {
            IntPtr handleDesktopDC = IntPtr.Zero, handleCompatibleDC = IntPtr.Zero, handleBitmap = IntPtr.Zero;
            BitmapSource bmpSrc = null;

            try
            {
                handleDesktopDC = NativeWindowMethods.GetDC(NativeWindowMethods.GetDesktopWindow());
                handleCompatibleDC = GdiNative.CreateCompatibleDC(handleDesktopDC);
                handleBitmap = GdiNative.CreateCompatibleBitmap(handleDesktopDC, width, height);

                GdiNative.SelectObject(handleCompatibleDC, handleBitmap);
                // Copies width×height pixels, starting at screen point (x, y), into the bitmap's
                // origin.
                GdiNative.BitBlt(handleCompatibleDC, 0, 0, width, height, handleDesktopDC, x, y, SRCCOPY);

                bmpSrc = Imaging.CreateBitmapSourceFromHBitmap(handleBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

                // With copy set, the image also goes to the clipboard as a DIB; the false flag
                // means it is not kept there after the application exits.
                if (copy)
                {
                    IDataObject dataObj = new DataObject();
                    dataObj.SetData(DataFormats.Dib, bmpSrc, false);
                    Clipboard.SetDataObject(dataObj, false);
                }

            }
            catch (Exception exception)
            {
                // Any failure is rethrown as an AppException whose message is formatted with the
                // requested rectangle.
                throw new AppException(
                    string.Format(ResourceStrings.GetString(4996), x, y, width, height),
                    exception
                );
            }
            finally
            {
                // Runs even when setup failed partway, so a handle may still be zero here.
                GdiNative.DeleteDC(handleCompatibleDC);
                GdiNative.DeleteObject(handleBitmap);
                NativeWindowMethods.ReleaseDC(IntPtr.Zero, handleDesktopDC);
            }

            return bmpSrc;
        }

        private static Int32Rect _GetIndicatorRectangle(IntPtr hwnd)
        {
            Client.Win32Rect windowRect;
            Client.Win32Rect clientRect;
            NativeWindowMethods.GetWindowRect(hwnd, out windowRect);
            NativeWindowMethods.GetClientRect(hwnd, out clientRect);

            // Half the width difference between the window and client areas, plus one pixel, is
            // taken as the frame width. For example, a window at (100, 100) sized 816×639 with an
            // 800-wide client area gives border 9, origin (91, 91) and size 838×661.
            int border = (windowRect.Width - clientRect.Width) / 2 + 1;
            Client.Win32Point origin = new Client.Win32Point(windowRect.Left - border, windowRect.Top - border);
            return new Int32Rect(origin.X, origin.Y, windowRect.Width + border * 2 + 4, windowRect.Height + border * 2 + 4);
        }
    }
}

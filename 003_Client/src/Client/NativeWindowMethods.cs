/*
 * Declares native user32 entry points for reading window and client rectangles, converting client
 * points to screen coordinates, finding the window under a point, bringing a window forward and
 * borrowing a device context; no state is kept, so each call stands alone.
 */
namespace Client.NativeWindowInterop {
    using System;
    using System.Windows.Interop;
    using System.Runtime.InteropServices;
    
    
    internal class NativeWindowMethods {
        
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", ExactSpelling=true)]
        public static extern System.IntPtr GetDesktopWindow();
        
        /// <summary>
        /// A device context returned here must be handed back through ReleaseDC with the same
        /// window handle once drawing or reading is done.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", ExactSpelling=true)]
        public static extern System.IntPtr GetDC([System.Runtime.InteropServices.InAttribute()] System.IntPtr hWnd);
        
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", ExactSpelling=true)]
        public static extern int ReleaseDC([System.Runtime.InteropServices.InAttribute()] System.IntPtr hWnd, [System.Runtime.InteropServices.InAttribute()] System.IntPtr hDC);
        
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", ExactSpelling=true)]
        public static extern bool GetWindowRect([System.Runtime.InteropServices.InAttribute()] System.IntPtr hWnd, out Client.Win32Rect rect);
        
        /// <summary>
        /// The client rectangle is in client coordinates, so its left and top are zero; pair it
        /// with ClientToScreen to place it on screen.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", ExactSpelling=true)]
        public static extern bool GetClientRect([System.Runtime.InteropServices.InAttribute()] System.IntPtr hWnd, out Client.Win32Rect rect);
        
        /// <summary>
        /// The point is rewritten in place, which is why it is passed by ref.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", ExactSpelling=true)]
        public static extern bool ClientToScreen([System.Runtime.InteropServices.InAttribute()] System.IntPtr hWnd, ref Client.Win32Point point);
        
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", ExactSpelling=true)]
        public static extern System.IntPtr SetForegroundWindow([System.Runtime.InteropServices.InAttribute()] System.IntPtr hWnd);
        
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", ExactSpelling=true)]
        public static extern System.IntPtr WindowFromPoint(Client.Win32Point point);
    }
}

/*
 * Wraps a native window handle so it can be passed where Windows Forms expects an IWin32Window,
 * such as a dialog owner, and lets callers hide or show that window. Hiding records whether the
 * window was maximized, so the next show restores it either maximized or in normal state. It also
 * exposes User32 imports for walking top-level windows, reading their titles and class names,
 * reparenting, and sending messages.
 */
using System;

using System.Runtime.InteropServices;

namespace Landevik.Common.Win32
{
    public class Win32Window : System.Windows.Forms.IWin32Window
    {
        /// <summary>
        /// Values for the nCmdShow argument of ShowWindowAsync.
        /// </summary>
        private const int SW_HIDE = 0;
        private const int SW_SHOWNORMAL = 1;
        private const int SW_SHOWMINIMIZED = 2;
        private const int SW_SHOWMAXIMIZED = 3;
        private const int SW_SHOWNOACTIVATE = 4;
        private const int SW_RESTORE = 9;
        private const int SW_SHOWDEFAULT = 10;
   
        /// <summary>
        /// Message identifiers for SendMessage; with WM_SYSCOMMAND, the SC_ values go in wParam.
        /// </summary>
        public const int WM_COMMAND = 0x111;
        public const int WM_SYSCOMMAND = 0x112;
      

        public const int SC_CLOSE = 0xF060;
        public const int SC_MINIMIZE = 0xF020;
        public const int SC_MAXIMIZE = 0xF030;
        /// <summary>
        /// Flag for GetWindow. Starting from GetTopWindow(GetDesktopWindow()), repeated calls to
        /// GetWindow(h, GW_HWNDNEXT) step through the top-level windows until one returns 0.
        /// </summary>
        public const int GW_HWNDNEXT = 2;

        [DllImport("User32.dll", EntryPoint = "GetDesktopWindow")]
        public static extern int GetDesktopWindow();


        [DllImport("User32.dll", EntryPoint = "GetTopWindow")]
        public static extern int GetTopWindow(int hwndParent);

        [DllImport("User32.dll")]
        public static extern int GetWindow(int hwndSibling, int wFlag);

        /// <summary>
        /// Copies up to count characters of the title into the StringBuilder, which needs at least
        /// that capacity, and returns the number of characters copied.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern int GetWindowText(int hWnd, System.Text.StringBuilder text, int count);

        [DllImport("User32.dll")]
        public static extern uint RealGetWindowClass(
        int hWnd,
        System.Text.StringBuilder text,
        uint count
        );


        [DllImport("user32.dll", EntryPoint = "SetParent")]
        public static extern int SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        [DllImport("User32.dll")]
        public static extern int SendMessage(int hWnd, int Msg, int wParam, int lParam);




        [DllImport("user32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool IsIconic(IntPtr hWnd);
        [DllImport("user32.dll")]
        private static extern bool IsZoomed(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();
  
        [DllImport("user32.dll")]
        private static extern IntPtr GetWindowThreadProcessId(IntPtr hWnd, IntPtr ProcessId);

        [DllImport("user32.dll")]
        private static extern IntPtr AttachThreadInput(IntPtr idAttach, IntPtr idAttachTo, int fAttach);

        private IntPtr _hwnd;
        /// <summary>
        /// Both flags start false whatever the window's real state, because the constructor does
        /// not query it.
        /// </summary>
        private bool _wasmaximized;
        private bool _visible;

        public bool Visible
        {
            get
            {
                return _visible;
            }
            // The flags change only when ShowWindowAsync returns true. Example: hiding a maximized
            // window stores true from IsZoomed, so setting Visible to true later uses
            // SW_SHOWMAXIMIZED instead of SW_SHOWNORMAL.
            set
            {
                if (value)
                {
                    if (_wasmaximized)
                    {
                        if (ShowWindowAsync(_hwnd, SW_SHOWMAXIMIZED))
                            _visible = true;
                    }
                    else
                    {
                        if (ShowWindowAsync(_hwnd, SW_SHOWNORMAL))
                            _visible = true;
                    }
                }
                else
                {
                    _wasmaximized = IsZoomed(_hwnd);
                    if (ShowWindowAsync(_hwnd, SW_HIDE))
                        _visible = false;
                }
            }
        }

     

        public IntPtr Handle
        {
            get { return _hwnd; }
        }

        public Win32Window(IntPtr handle)
        {
            _hwnd = handle;
        }

        /// <summary>
        /// Accepts the int handles returned by the int-based imports above, such as GetWindow.
        /// </summary>
        public Win32Window(int handle)
        {
            _hwnd = (IntPtr)handle;
        }
    }
}

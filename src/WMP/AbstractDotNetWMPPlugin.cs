/*
 * Adds the "wmp_" file-name prefix. It also locates the media player's main window by walking
 * top-level windows from the desktop's top window until a title contains "Windows Media" and the
 * class starts with "WMPlayerApp". A found handle is cached in a static field and returned
 * directly afterwards. The end of the list or any exception yields 0, and 0 is not cached.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

using Landevik.Common;
using Landevik.Common.Log;
using Landevik.Common.Win32;
using Landevik.Common.Plugins;

namespace Landevik.WMP {
	[ClassInterface(ClassInterfaceType.None)]
	public abstract class AbstractDotNetWMPPlugin : AbstractDotNetPlugin {

		private static int WMPMainHandle = 0;

		public override string PLUGIN_PREFIX {
			get { return ("wmp_"); }
		}

		public static int GetWindowsMediaPlayerHandle() {
			try {
				int hWnd;
				StringBuilder title, class_name, stoptitle, stopclass;
				
				if (WMPMainHandle > 0)
					return(WMPMainHandle);

				hWnd = Win32Window.GetTopWindow(Win32Window.GetDesktopWindow());
				
				// Titles and class names are read into 32-character buffers, so only their
				// beginnings take part in the comparison.
				title = new StringBuilder(32);
				stoptitle = new StringBuilder("Windows Media"); 

				class_name = new StringBuilder(32);
				stopclass = new StringBuilder("WMPlayerApp");

				while (true) {
					Win32Window.GetWindowText(hWnd, title, title.Capacity);
					if (title.ToString().Contains(stoptitle.ToString())) {
						Win32Window.RealGetWindowClass(hWnd, class_name, (uint)class_name.Capacity);
						if (class_name.ToString().StartsWith(stopclass.ToString())) {
							WMPMainHandle = hWnd;
							return(WMPMainHandle);
						}
					}

					if ((hWnd = Win32Window.GetWindow(hWnd, Win32Window.GW_HWNDNEXT)) == 0) {
						return(0);
					}
				}
			}
			catch (Exception) {
				return(0);
			}
		}
	}
}

/*
 * The Resume UI plugin, exposed to COM under a fixed GUID, ties the media player's core lifecycle
 * to the resume manager. Activation starts the manager, and deactivation stops it passing true.
 * The plugin offers no visual control, properties or accelerator handling. Its only UI is a
 * property page with one general settings entry, built at construction. Closing that page
 * reapplies the localized registry texts and, while the plugin is enabled, restarts the resume
 * manager with Stop(false) followed by Start.
 */
using System;
using System.IO;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Windows.Forms;

using Landevik.Common.Log;
using Landevik.Common.UI;
using Landevik.Common.Win32;
using Landevik.Common.Data.Serialization;
using Landevik.Common.Resources;
using Landevik.Common.Plugins;
using Landevik.Common.Resources.Default;

using WMPLib;

namespace Landevik.WMP.Resume {
    [ComVisible(true)]
    [Guid("3800fc55-288b-4838-bf4e-5a4a6e96e08f")]
    public class UIResume : AbstractDotNetWMPUIPlugin {

		public override string PLUGIN_BASENAME {
			get { return ("Resume"); }
		}

		static public string RegPath {
			// Computes the same key and CLSID strings as the generic installer does for this type,
			// but exposes them publicly.
			get { return (Path.Combine(WMPUIPluginRegistration.PLUGIN_INSTALLREGKEY, ClsidStr)); }
		}

		static public string ComPath {
			get { return(Path.Combine(String.Format(@"CLSID\{0}", ClsidStr), @"InprocServer32")); }
		}

		static public string ClsidStr {
			// Read from the Guid attribute on this class, so changing that attribute changes both
			// registry paths.
			get { return(typeof(UIResume).GUID.ToString("B")); }
		}

		public UIResume() {
			try {
				// A failure here is logged and may leave PropertyDialog null. DisplayPropertyPage
				// then catches and logs the resulting exception instead of showing a page.
				this.PreparePropertyDialog();
			}
			catch (Exception E) {
				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetInfo("UIResume::<Constructor>", E.ToString());
			}
		}

		~UIResume() {
			LogManager.GetInstance(LogManager.DEFAULT_KEY).SetInfo("UIResume::<Destructor>", "Destroying plugin");
		}

		private void PreparePropertyDialog() {
			PropertyDialog = new PropertyPage();

			// Settings

			PropertyDialog.OptionTreeRoot.AddChild(new PropertyItem("Resume_Options_General", new GeneralProperty()));
		}

		public override void OnActivation() {
			LogManager.GetInstance(LogManager.DEFAULT_KEY).SetInfo("UIResume::OnActivation", "Activating plugin");

			// Start
			ResumeManager.GetInstance().Start();
		}

		public override void OnDeactivation() {
			ResumeManager.GetInstance().Stop(true);

			LogManager.GetInstance(LogManager.DEFAULT_KEY).SetInfo("UIResume::OnDeactivation", "Deactivating plugin");
		}

        public override void DisplayPropertyPage(IntPtr hwndParent) {
            try {
                LogManager.GetInstance(LogManager.DEFAULT_KEY).SetInfo("UIResume::DisplayPropertyPage", "Displaying property page");
				// Blocks until the page closes. The locale update and the manager restart run only
				// after that.
				PropertyDialog.ShowDialog(new Win32Window(hwndParent));
				UIResumeInstaller.ApplyLocales();
				if (IsEnabled) {
					ResumeManager.GetInstance().Stop(false);
					ResumeManager.GetInstance().Start();
				}
            }
            catch (Exception e) {
                LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("UIResume::DisplayPropertyPage", "Can't display property page : " + e.ToString());
            }
        }

        public override object GetProperty(string pwszName) {
			return(null);
        }

        public override void SetProperty(string pwszName, [In] ref object pvarProperty) {
		}

        public override UserControl CreateControl() {
			// Returning null makes Create return IntPtr.Zero and reparent nothing.
			return(null);
		}

        public override void TranslateAccelerator(IntPtr lpmsg) {
        }
    }
}

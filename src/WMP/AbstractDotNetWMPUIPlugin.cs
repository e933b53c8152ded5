/*
 * Bridges the media player's UI plugin interface to the plugin base. The player passes its core
 * through SetCore: a non-null core marks the plugin enabled and runs OnActivation, while null runs
 * OnDeactivation and clears the core. Create stores the parent window, runs OnCreation, builds the
 * subclass's control and reparents its handle. Destroy runs OnDestruction and disposes the
 * control. Exceptions from the activation hooks are logged rather than passed back to the player.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using WMPLib;
using Landevik.Common.Log;
using Landevik.Common.Win32;
using Landevik.Common.Plugins;

namespace Landevik.WMP {
	
	[ClassInterface(ClassInterfaceType.None)]
	public abstract class AbstractDotNetWMPUIPlugin : AbstractDotNetWMPPlugin, IWMPPluginUI {

		protected IWMPCore           _wmpcore      = null;
		protected WMPCoreClass       _wmpcoreclass = null;

		private   IntPtr             hWndParent    = IntPtr.Zero;
		protected UserControl        m_Control     = null;

		public static AbstractDotNetWMPUIPlugin GetInstance() {
			// Returns null when no plugin exists yet. It throws if the most recently constructed
			// plugin is of another type.
			return ((AbstractDotNetWMPUIPlugin)AbstractDotNetWMPUIPlugin.Instance);
		}

		public IntPtr WMPWindow {
			get { return(hWndParent); }
		}
		
		public UserControl WMPControl {
			get { return(m_Control); }
		}

		public WMPCore WMPCore {
			get { return((WMPCore)_wmpcore); }
		}

		public override bool IsEnabled {
			get { return (_wmpcore != null); }
		}

		public void SetCore([MarshalAs(UnmanagedType.IDispatch)] IWMPCore pCore) {
            if (pCore == null) {
                // Deactivation runs before the core is cleared, so OnDeactivation still sees
                // IsEnabled as true.
                Deactivate();
				_wmpcoreclass = null;
				_wmpcore = null;
            }
			else {
				// The core is stored before Activate, so OnActivation already sees IsEnabled as
				// true.
				_wmpcore = pCore;
				Activate();
			}
		}

		public abstract UserControl CreateControl();

		public IntPtr Create(IntPtr hwndParent) {
			hWndParent = hwndParent;
            IntPtr rethwnd = IntPtr.Zero;
			OnCreation();
			m_Control = CreateControl();
            if (m_Control != null) {
                rethwnd = m_Control.Handle;
				Win32Window.SetParent(rethwnd, hwndParent);
            }
			// This is IntPtr.Zero when the subclass creates no control.
			return(rethwnd);
		}

        public abstract object GetProperty(string pwszName);

        public abstract void SetProperty(string pwszName, [In] ref object pvarProperty);

		public abstract void TranslateAccelerator(IntPtr lpmsg);

		public abstract void DisplayPropertyPage(IntPtr hwndParent);

		public void Destroy() {
			OnDestruction();
			if (m_Control != null)
				m_Control.Dispose();
			m_Control = null;
		}

		public virtual void OnCreation() {
		}

		public virtual void OnDestruction() {
		}

		private void Activate() {
			try {
			    OnActivation();
			}
			catch (Exception E) {
				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetInfo("AbstractDotNetUIPlugin::Activate", E.ToString());
			}
		}

		private void Deactivate() {
			try {
			    OnDeactivation();
			}
			catch (Exception E) {
				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetInfo("AbstractDotNetUIPlugin::Deactivate", E.ToString());
			}
		}
	}
}

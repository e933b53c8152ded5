/*
 * Installer base for one concrete plugin type T. T's GUID keys both the COM class registration and
 * the player's plugin registry entry. Initialize constructs a T before the base setup, so that
 * plugin's logging, localization and property setup runs and it becomes the shared instance.
 * Installing rewrites the COM in-process server path as resolved on the search path, writes the
 * localized name and description, and stores the capability flags. Uninstalling deletes the plugin
 * key. Failures in either step are logged as fatal and not rethrown.
 */
using System;
using System.IO;
using System.Text;

using Landevik.Common.Log;
using Landevik.Common.Win32;
using Landevik.Common.Plugins;
using Landevik.Common.Resources;

using Microsoft.Win32;

namespace Landevik.WMP {
	public abstract class AbstractDotNetWMPUIPluginInstaller<T> : AbstractDotNetWMPPluginInstaller where T : AbstractDotNetWMPPlugin, new() {
		public abstract uint PLUGIN_PROPERTIES { get; }

		static protected string RegPath {
			get { return (Path.Combine(WMPUIPluginRegistration.PLUGIN_INSTALLREGKEY, ClsidStr)); }
		}

		static protected string ComPath {
			get { return(Path.Combine(String.Format(@"CLSID\{0}", ClsidStr), @"InprocServer32")); }
		}

		static protected string ClsidStr {
			// The "B" format puts the hyphenated GUID in braces, the form used by the CLSID
			// registry keys built from it.
			get { return (typeof(T).GUID.ToString("B")); }
		}

		protected override void Initialize() {
			LogManager.GetInstance(LogManager.DEFAULT_KEY).SetInfo("AbstractDotNetUIPluginInstaller::PluginInstall", "Loading plugin object");

			// The object is discarded here. Its constructor has already registered it as the
			// shared plugin instance.
			new T();

			base.Initialize();
		}

		public override void PluginInstall() {
            try {
                LogManager.GetInstance(LogManager.DEFAULT_KEY).SetInfo("AbstractDotNetUIPluginInstaller::PluginInstall", "Starting installation for " + PLUGIN_BASENAME);

                // Set the path of the inprocess dll
                string sPathFile = Win32Registry.GetString(Microsoft.Win32.Registry.ClassesRoot, ComPath, null);
                // Replaces the default value under InprocServer32 with its search-path resolution.
                // A name that cannot be found becomes an empty string.
                Win32Registry.SetString(Microsoft.Win32.Registry.ClassesRoot, ComPath, null, SearchPath(sPathFile));

				ApplyLocales(PLUGIN_BASENAME);

                // Set the capabilities in the register
                Win32Registry.SetDWord(unchecked((uint)RegistryHive.LocalMachine), RegPath, WMPUIPluginRegistration.PLUGIN_INSTALLREGKEY_CAPABILITIES, PLUGIN_PROPERTIES);

            }
            catch (Exception e) {
                LogManager.GetInstance(LogManager.DEFAULT_KEY).SetFatal("UIGameRiddlerInstaller::PluginInstall", e.ToString());
            }
        }

		public static void ApplyLocales(string BaseName) {
			Win32Registry.SetString(Microsoft.Win32.Registry.LocalMachine, RegPath, WMPUIPluginRegistration.PLUGIN_INSTALLREGKEY_FRIENDLYNAME, CSharpCompilation.SetAsBetaSoftware(LocalizationManager.GetInstance().GetString(BaseName + "_Plugin_Name")));
			Win32Registry.SetString(Microsoft.Win32.Registry.LocalMachine, RegPath, WMPUIPluginRegistration.PLUGIN_INSTALLREGKEY_DESCRIPTION, LocalizationManager.GetInstance().GetString(BaseName + "_Plugin_Description"));
		}

		public override void PluginUninstall() {
            try {
                // Delete the registry entries
                Microsoft.Win32.Registry.LocalMachine.DeleteSubKey(RegPath, false);
                LogManager.GetInstance(LogManager.DEFAULT_KEY).SetInfo("AbstractDotNetUIPluginInstaller::PluginUninstall", "'HKLM\\" + RegPath + "' deleted");
            }
            catch (Exception e) {
                LogManager.GetInstance(LogManager.DEFAULT_KEY).SetFatal("AbstractDotNetUIPluginInstaller::PluginUninstall", e.ToString());
            }
        }
	}
}

/*
 * Base installer for media player plugins, driven by the installation framework through Install
 * and Uninstall. Each of these runs the framework's base step before the subclass's PluginInstall
 * or PluginUninstall. Construction starts a separate installer log, gated by a "_installer.dbg"
 * reference file in the assembly directory, and loads localization for the plugin base name. A
 * wrapper around the Win32 SearchPath call resolves a bare file name along the system search path.
 */
using System;
using System.Text;
using System.Reflection;
using System.Collections;
using System.Configuration.Install;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Landevik.Common.Log;
using Landevik.Common.Win32;
using Landevik.Common.Plugins;
using Landevik.Common.Resources;
using Landevik.Common.Data.Serialization;

using Microsoft.Win32;

namespace Landevik.WMP {
	public abstract class AbstractDotNetWMPPluginInstaller : Installer
    {
		[DllImport("kernel32.dll")]
		protected static extern int SearchPath(string lpPath, string lpFileName, string lpExtension, int nBufferLength, 
			[Out] System.Text.StringBuilder lpBuffer, out IntPtr lpFilePart);

		public abstract string PLUGIN_BASENAME { get; }

		public abstract void PluginInstall();
		public abstract void PluginUninstall();

		// Constructor
		public AbstractDotNetWMPPluginInstaller() {
			// Initialize is virtual and runs here, before any derived constructor body. Overrides
			// and PLUGIN_BASENAME must not depend on derived instance state.
			Initialize();
		}

		// Destructor
		~AbstractDotNetWMPPluginInstaller() {
			LogManager.GetInstance(LogManager.DEFAULT_KEY).Stop();
		}

		protected virtual void Initialize() {

			if (LogManager.SetLogLevelFromReferenceFile(AbstractDotNetPlugin.BASE_DIRECTORY + "wmp_" + PLUGIN_BASENAME.ToLower() + "_installer.dbg")) {
				LogManager.SetInstance(LogManager.DEFAULT_KEY, new Landevik.Common.Log.Interfaces.FileLog(AbstractDotNetPlugin.BASE_DIRECTORY + "wmp_" + PLUGIN_BASENAME.ToLower() + "_installer.log"));
				LogManager.GetInstance(LogManager.DEFAULT_KEY).Start();
            }
			LogManager.GetInstance(LogManager.DEFAULT_KEY).SetInfo("AbstractDotNetPluginInstaller::Initialize", "Initializing installer plugin " + PLUGIN_BASENAME + " (" + Assembly.GetExecutingAssembly().GetName().Version + ")");

			LocalizationManager.SetInstance(PLUGIN_BASENAME);
		}

		protected static string SearchPath(string fileName) {
			int size = 256;
			IntPtr TmpPtr;
			StringBuilder builder = new StringBuilder(size);
			// The return value is the number of characters copied, or 0 on failure, which yields
			// an empty string. If the result needs more than 256 characters, the required size
			// comes back instead, and setting Length to it pads with null characters.
			size = SearchPath(null, fileName, null, size, builder, out TmpPtr);
			builder.Length = size;
			return builder.ToString();
		}

		public override void Install(IDictionary stateSaver) {
			base.Install(stateSaver);
			PluginInstall();
		}

		public override void Uninstall(IDictionary savedState) {
			base.Uninstall(savedState);
			PluginUninstall();
		}
	}
}

/*
 * Provides a lazily created singleton base, and a plugin base in which each newly constructed
 * plugin becomes the shared instance. Before that happens, an enabled predecessor is deactivated.
 * Construction then sets up file logging, localization and persisted properties, and generates and
 * saves an instance identifier on first run. A static constructor fixes the assembly directory and
 * a per-application data directory, and creates both if they are missing. Subclasses supply the
 * prefix and base name used in debug and log file names, and they report whether the plugin is
 * enabled.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Landevik.Common.Log;
using Landevik.Common.UI;
using Landevik.Common.Resources;
using Landevik.Common.Data.Serialization;
using PropertyManager = Landevik.Common.Data.Serialization.PropertyManager;

namespace Landevik.Common.Plugins {

    [ClassInterface(ClassInterfaceType.None)]
    public class Singleton<T> : IDisposable where T : new() {
			
		/// <summary>
		/// Shared by all code using Singleton&lt;T&gt; for the same T. GetInstance fills it with
		/// new T() only while it is null.
		/// </summary>
		protected static T Instance = default(T);
		
		public static T GetInstance() {
			if (Singleton<T>.Instance == null)
				Singleton<T>.Instance = new T();
			return Singleton<T>.Instance;
		}

		public virtual void Dispose() {
		}
	}

	[ClassInterface(ClassInterfaceType.None)]
	public class AbstractDotNetPlugin : Singleton<AbstractDotNetPlugin> {

		private string instanceid = "";

		public static string BASE_DIRECTORY;
		public static string PLUGIN_DIRECTORY;

		public virtual string PLUGIN_PREFIX { get { return null; } }
		public virtual string PLUGIN_BASENAME { get { return null; } }
		public virtual bool    IsEnabled { get { return (false); } }
		public string InstanceID { get { return (instanceid); } }

		protected PropertyPage propertydialog = null;

		// Constructor
		public AbstractDotNetPlugin() {
			// Replaces any earlier instance, so GetInstance returns the most recently constructed
			// plugin. An enabled predecessor gets OnDeactivation first.
			if (Singleton<AbstractDotNetPlugin>.Instance != null) {
				if (Singleton<AbstractDotNetPlugin>.Instance.IsEnabled)
					Singleton<AbstractDotNetPlugin>.Instance.OnDeactivation();
				Singleton<AbstractDotNetPlugin>.Instance = null;
			}
			Singleton<AbstractDotNetPlugin>.Instance = this;
			// Must follow the assignment above. Initialize calls GetInstance(), which would
			// otherwise construct yet another plugin and recurse.
			Initialize();
		}

		private void Initialize() {

			try {

				// File logging starts only when the reference file sets a log level. For example,
				// prefix "wmp_" and base name "Resume" check BASE_DIRECTORY + "wmp_resume.dbg" and
				// log to "wmp_resume.log".
				if (LogManager.SetLogLevelFromReferenceFile(AbstractDotNetPlugin.BASE_DIRECTORY + PLUGIN_PREFIX + PLUGIN_BASENAME.ToLower() + ".dbg")) {
					LogManager.SetInstance(LogManager.DEFAULT_KEY, new Log.Interfaces.FileLog(AbstractDotNetPlugin.BASE_DIRECTORY + AbstractDotNetPlugin.GetInstance().PLUGIN_PREFIX.ToLower() + AbstractDotNetPlugin.GetInstance().PLUGIN_BASENAME.ToLower() + ".log"));
					LogManager.GetInstance(LogManager.DEFAULT_KEY).Start();
				}
				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetInfo("AbstractDotNetPlugin::Initialize", "Initializing plugin " + PLUGIN_PREFIX + PLUGIN_BASENAME + " (" + Assembly.GetExecutingAssembly().GetName().Version + ")");

				LocalizationManager.SetInstance(AbstractDotNetPlugin.GetInstance().PLUGIN_BASENAME);

				PropertyManager.SetInstance(PropertyManager.Load(PropertyManager.PropertyFile));
				LocalizationManager.GetInstance().SetAsDefaultLocalization(PropertyManager.GetInstance().Properties.Get<string>("Language"));

				instanceid = PropertyManager.GetInstance().Properties.Get<string>("InstanceID", "");
				// An empty or absent InstanceID is replaced by the current tick count and saved
				// back, so later loads reuse the same identifier.
				if (instanceid.Length == 0) {
					instanceid = DateTime.Now.Ticks.ToString();
					PropertyManager.GetInstance().Properties.Set<string>("InstanceID", instanceid);
					PropertyManager.GetInstance().SaveAs(PropertyManager.PropertyFile);
				}
			}
			catch (Exception e) {
				// Any setup failure is logged and swallowed, so the constructor still completes.
				// The identifier stays empty if the failure came before it was read.
				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("AbstractDotNetUIPlugin::Initialize", e.ToString());
			}
		}

		public static void CheckPath(string path) {
			if (!Directory.Exists(path))
				Directory.CreateDirectory(path);
		}

		static AbstractDotNetPlugin() {
			// Both paths end with a directory separator, so file names can be appended directly.
			BASE_DIRECTORY = (new FileInfo(Assembly.GetExecutingAssembly().Location)).DirectoryName + Path.DirectorySeparatorChar;
			PLUGIN_DIRECTORY = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "Landevik" + Path.DirectorySeparatorChar + Assembly.GetExecutingAssembly().GetName().Name + Path.DirectorySeparatorChar;
			CheckPath(BASE_DIRECTORY);
			CheckPath(PLUGIN_DIRECTORY);
		}

		public PropertyPage PropertyDialog {
			get { return (propertydialog); }
			set { propertydialog = value; }
		}

		public virtual void OnActivation() {
		}

		public virtual void OnDeactivation() {
		}

		System.Threading.Timer AfterLoad = null;
		
		private void OnAfterLoad(object arg) {
			AfterLoad.Dispose();
			AfterLoad = null;
		}

		public virtual void OnPluginLoadEnd() {
			// Delay
			if (AfterLoad != null)
				AfterLoad.Dispose();
			// Calling this again disposes any pending timer first. The new one fires once after
			// 10000 ms, and its callback only disposes it.
			AfterLoad = new System.Threading.Timer(new TimerCallback(OnAfterLoad), null, 10000, Timeout.Infinite);
		}
	}
}

using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Landevik.Common.Plugins;
using Landevik.WMP.Resume;
using WMPLib;
using Xunit;

// The plug-in keeps process-wide singletons and WinForms state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Landevik.Tests
{
    /// <summary>
    /// Starts the plug-in as the example host does, with its files in a folder of the run's own.
    /// </summary>
    public static class Plugin
    {
        public static readonly string Home = Path.Combine(Path.GetTempPath(), "resume-tests-" + Guid.NewGuid().ToString("N"));

        static Plugin()
        {
            // Read by Mono when the plug-in first asks for these places.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Home);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Home, "registry"));
            Environment.SetEnvironmentVariable("WINAPI_STUB_REGISTRY", Path.Combine(Home, "winapi-registry"));
        }

        public static string SettingsFile { get { return Path.Combine(Directory, "wmp_resume_configuration.xml"); } }

        public static string PlaylistFile { get { return Path.Combine(Directory, "wmp_resume_playlist.xml"); } }

        public static string Directory { get { return AbstractDotNetPlugin.PLUGIN_DIRECTORY; } }

        /// <summary>
        /// A new plug-in as the player creates it, with no settings or playlist left by another
        /// test unless keepFiles; the settings given are set before it is handed a core.
        /// </summary>
        public static UIResume Create(bool keepFiles = false)
        {
            if (!keepFiles)
            {
                File.Delete(SettingsFile);
                File.Delete(PlaylistFile);
            }
            UIResume plugin = new UIResume();
            // A new player process would start without the manager of the previous one.
            typeof(ResumeManager).GetField("Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            return plugin;
        }

        public static void Set<T>(string key, T value)
        {
            Landevik.Common.Data.Serialization.PropertyManager.GetInstance().Properties.Set(key, value);
        }

        public static WMPCoreClass Playing(params string[] urls)
        {
            WMPCoreClass core = new WMPCoreClass();
            foreach (string url in urls) core.currentPlaylist.appendItem(core.newMedia(url));
            core.controls.play();
            return core;
        }

        /// <summary>
        /// Runs this thread's message loop until the condition holds or the time is over.
        /// </summary>
        public static bool PumpUntil(Func<bool> condition, int milliseconds = 5000)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!condition())
            {
                if (clock.ElapsedMilliseconds > milliseconds) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        public static void Pump(int milliseconds)
        {
            PumpUntil(() => false, milliseconds);
        }

        /// <summary>
        /// Acts on the next modal form of that type once it shows, from within its own loop.
        /// </summary>
        public static IDisposable WhenShown<TForm>(Action<TForm> act) where TForm : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            bool seen = false;
            timer.Tick += delegate
            {
                // Acts one tick after the form shows, once its pages have loaded.
                TForm form = Application.OpenForms.OfType<TForm>().FirstOrDefault(f => f.Visible);
                if (form == null || !seen) { seen = form != null; return; }
                timer.Stop();
                timer.Dispose();
                act(form);
            };
            timer.Start();
            return timer;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static void Click(Form form, string button)
        {
            Find<Button>(form, button).PerformClick();
        }
    }
}

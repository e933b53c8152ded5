// Example host: does the player's part for the plug-in, with the in-memory player of stubs/WMPLib.
// Usage: mono Host.exe [media ...], then the commands status, props and quit on standard input.
using System;
using System.Threading;
using System.Windows.Forms;
using Landevik.WMP.Resume;
using WMPLib;

namespace Landevik.Example
{
    public static class Program
    {
        private static WMPCoreClass core;
        private static UIResume plugin;
        private static SynchronizationContext loop;

        [STAThread]
        public static void Main(string[] args)
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            loop = SynchronizationContext.Current;
            core = new WMPCoreClass();
            loop.Post(delegate { Start(args); }, null);
            Thread reader = new Thread(ReadCommands);
            reader.IsBackground = true;
            reader.Start();
            Application.Run();
        }

        // What the player does at its start: creates the plug-in by its CLSID and hands it the
        // core while the playlist is still empty; then the media of the command line play.
        private static void Start(string[] media)
        {
            plugin = new UIResume();
            plugin.SetCore(core);
            foreach (string url in media) core.currentPlaylist.appendItem(core.newMedia(url));
            if (media.Length > 0) core.controls.play();
            Console.WriteLine("ready");
        }

        private static void ReadCommands()
        {
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                string command = line.Trim();
                loop.Send(delegate { Run(command); }, null);
            }
            loop.Send(delegate { plugin.SetCore(null); Application.ExitThread(); }, null);
        }

        private static void Run(string command)
        {
            if (command == "status")
            {
                for (int i = 0; i < core.currentPlaylist.count; i++)
                    Console.WriteLine("{0}. {1} ({2})", i + 1, core.currentPlaylist[i].name, core.currentPlaylist[i].sourceURL);
                Console.WriteLine("current: {0}", core.currentMedia == null ? "none" : core.currentMedia.name);
                Console.WriteLine("state: {0}", core.playState);
                Console.WriteLine("position: {0:0.0}", core.controls.currentPosition);
            }
            else if (command == "props")
                plugin.DisplayPropertyPage(IntPtr.Zero);
            else if (command.Length > 0)
                Console.WriteLine("commands: status, props, quit");
        }
    }
}

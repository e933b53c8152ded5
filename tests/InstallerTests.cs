/*
 * Runs the installer's Install with an empty state table, then checks the plug-in's key under
 * HKEY_LOCAL_MACHINE, with its French name and description. It also checks the line written to the
 * file named by WINAPI_STUB_REGISTRY, and then checks that Uninstall removes the key.
 */
using System.Collections;
using System.IO;
using Landevik.WMP.Resume;
using Microsoft.Win32;
using Xunit;

namespace Landevik.Tests
{
    public class InstallerTests
    {
        [Fact]
        public void InstallRegistersThePluginAndUninstallRemovesIt()
        {
            string store = Path.Combine(Plugin.Home, "winapi-registry");
            UIResumeInstaller installer = new UIResumeInstaller();

            installer.Install(new Hashtable());

            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(UIResume.RegPath))
            {
                Assert.Equal("Reprise de la liste de lecture - bêta", key.GetValue("FriendlyName"));
                Assert.StartsWith("Conserve la liste de lecture", (string)key.GetValue("Description"));
            }
            // In this file, keys are written under the raw root handle, and 80000002 is
            // HKEY_LOCAL_MACHINE.
            Assert.Contains("80000002\\" + UIResume.RegPath + "\\Capabilities=dword:80000001", File.ReadAllText(store));

            installer.Uninstall(new Hashtable());

            Assert.Null(Registry.LocalMachine.OpenSubKey(UIResume.RegPath));
        }
    }
}

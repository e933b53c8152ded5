/*
 * Drives the modal property page through the WhenShown timer, then reads back what Apply or Cancel
 * wrote to the settings file. The tests cover the general sliders and their coupling, the language
 * page with its fallback to the French texts, and the debug log switched on by a file beside the
 * plug-in. Each test starts from Plugin.Create, which resets the files and the manager singleton.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Landevik.Common.Data.Serialization;
using PropertyManager = Landevik.Common.Data.Serialization.PropertyManager;
using Landevik.Common.Plugins;
using Landevik.Common.Resources;
using Landevik.Common.UI;
using Landevik.WMP.Resume;
using WMPLib;
using Xunit;

namespace Landevik.Tests
{
    public class OptionsTests
    {
        /// <summary>
        /// Setting Value alone raises only ValueChanged. The protected OnScroll is invoked by
        /// reflection so that the Scroll handlers run as they would after a drag.
        /// </summary>
        private static void Scroll(TrackBar bar, int value)
        {
            bar.Value = value;
            typeof(TrackBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bar, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void AppliedGeneralSettingsAreSavedAndTheManagerRunsOnWithThem()
        {
            UIResume plugin = Plugin.Create();
            plugin.SetCore(Plugin.Playing("/music/a.mp3"));
            int[] diskRange = null;
            Plugin.WhenShown<PropertyPage>(form =>
            {
                Plugin.Find<CheckBox>(form, "ckConfirmResume").Checked = false;
                // The disk range is read after the save frequency is set to 1, so the asserted
                // range from 1 to 10 belongs to that setting.
                Scroll(Plugin.Find<TrackBar>(form, "barSaveFrequency"), 1);
                TrackBar disk = Plugin.Find<TrackBar>(form, "barSaveToDiskFrequency");
                diskRange = new[] { disk.Minimum, disk.Maximum };
                Scroll(disk, 2);
                Plugin.Click(form, "btApply");
            });

            // This blocks while the page is shown, and the timer from WhenShown acts from inside
            // the page's own message loop.
            plugin.DisplayPropertyPage(IntPtr.Zero);
            // Deleting the playlist file here lets the pump below prove that the manager, still
            // holding the core, writes again under the new settings.
            File.Delete(Plugin.PlaylistFile);

            Assert.Equal(new[] { 1, 10 }, diskRange);
            XmlDictionary saved = XmlSerialization.Deserialize<XmlDictionary>(Plugin.SettingsFile);
            Assert.False(saved.Get<bool>("ConfirmResume", true));
            Assert.Equal(1, saved.Get<int>("SaveFrequency"));
            Assert.Equal(2, saved.Get<int>("SaveToDiskFrequency"));
            Assert.True(Plugin.PumpUntil(() => File.Exists(Plugin.PlaylistFile), 3500));

            // Raising the save frequency above the disk value brings the disk value up to its new minimum.
            Plugin.WhenShown<PropertyPage>(form =>
            {
                // Worked case: the disk value saved above is 2, and the save frequency goes to 5.
                // The disk minimum then becomes 5, so the saved disk value is 5.
                Scroll(Plugin.Find<TrackBar>(form, "barSaveFrequency"), 5);
                Plugin.Click(form, "btApply");
            });
            plugin.DisplayPropertyPage(IntPtr.Zero);
            Assert.Equal(5, XmlSerialization.Deserialize<XmlDictionary>(Plugin.SettingsFile).Get<int>("SaveToDiskFrequency"));
            plugin.SetCore(null);
        }

        [Fact]
        public void CancelLeavesTheSettingsFileAsItWas()
        {
            UIResume plugin = Plugin.Create();
            // The settings are captured as raw text, so any rewrite, even one with equal values,
            // fails the comparison.
            string before = File.ReadAllText(Plugin.SettingsFile);
            Plugin.WhenShown<PropertyPage>(form =>
            {
                Plugin.Find<CheckBox>(form, "ckRecoverPosition").Checked = false;
                Plugin.Click(form, "btCancel");
            });

            plugin.DisplayPropertyPage(IntPtr.Zero);

            Assert.Equal(before, File.ReadAllText(Plugin.SettingsFile));
        }

        [Fact]
        public void ChosenLanguageSwitchesTheTextsAndIsKeptInTheSettings()
        {
            string folder = Path.Combine(AbstractDotNetPlugin.BASE_DIRECTORY, "Languages", "en");
            Directory.CreateDirectory(folder);
            // The file holds key=value lines with only some keys. Common_Button_Cancel is left out
            // on purpose, to exercise the fallback to French.
            File.WriteAllText(Path.Combine(folder, "languagefile_en.lng"),
                "Language.Name=English\nCommon_Options_Title=Settings\nCommon_Button_Apply=Apply\ndocument_about=about.rtf\n");
            File.WriteAllText(Path.Combine(folder, "about.rtf"), "{\\rtf1 About}");
            try
            {
                UIResume plugin = Plugin.Create();
                string[] languages = null;
                string title = null, languageOnShow = "none", about = null;
                int betaLabels = 0;
                Plugin.WhenShown<PropertyPage>(form =>
                {
                    TreeView tree = Plugin.Find<TreeView>(form, "optionTree");
                    // Selecting this node shows the languages page, so its combo box is filled
                    // before it is read.
                    tree.SelectedNode = tree.Nodes["Common_Options_Languages"];
                    ComboBox list = Plugin.Find<ComboBox>(form, "listUILanguage");
                    languages = list.Items.Cast<string>().ToArray();
                    languageOnShow = PropertyManager.GetInstance().Properties.Get<string>("Language");
                    // Index 1 is English, since the list shows French first, then the folder found
                    // under Languages.
                    list.SelectedIndex = 1;
                    // The title is read after the selection, so it already comes from
                    // Common_Options_Title of the English file.
                    title = form.Text;
                    betaLabels = form.Controls.Find("lblBetaSoftware", false).Length;
                    tree.SelectedNode = tree.Nodes["Common_Options_About"];
                    about = Plugin.Find<RichTextBox>(form, "textboxAbout").Text.Trim();
                    Plugin.Click(form, "btApply");
                });

                plugin.DisplayPropertyPage(IntPtr.Zero);

                Assert.Equal(new[] { "Français", "English" }, languages);
                Assert.Null(languageOnShow);
                Assert.StartsWith("Settings", title);
                Assert.Equal(1, betaLabels);
                Assert.Equal("About", about);
                Assert.Equal("Apply", LocalizationManager.GetInstance().GetString("Common_Button_Apply"));
                Assert.Equal("Annuler", LocalizationManager.GetInstance().GetString("Common_Button_Cancel"));
                Assert.Equal("en", XmlSerialization.Deserialize<XmlDictionary>(Plugin.SettingsFile).Get<string>("Language"));

                // At the next start, texts the language lacks still come from the default one.
                Plugin.Create(true);
                Assert.Equal("Annuler", LocalizationManager.GetInstance().GetString("Common_Button_Cancel"));

                // A chosen language whose folder is gone leaves the default one in place.
                Directory.Delete(folder, true);
                Plugin.Create(true);
                Assert.Equal("fr", LocalizationManager.GetInstance().CurrentLocale.Code);
            }
            finally
            {
                // The whole Languages folder is removed, and Create without keepFiles deletes the
                // settings, so later tests start in French.
                Directory.Delete(Path.Combine(AbstractDotNetPlugin.BASE_DIRECTORY, "Languages"), true);
                Plugin.Create();
            }
        }

        [Fact]
        public void DebugFileBesideThePluginTurnsTheLogOnAndSettingsFailuresReachIt()
        {
            string level = Path.Combine(AbstractDotNetPlugin.BASE_DIRECTORY, "wmp_resume.dbg");
            string log = Path.Combine(AbstractDotNetPlugin.BASE_DIRECTORY, "wmp_resume.log");
            File.Delete(log);
            try
            {
                // The number written here is the level read from the .dbg file; with the file
                // present, the plug-in writes wmp_resume.log beside itself.
                File.WriteAllText(level, "15");
                Plugin.Create();
                Assert.Contains("Initializing plugin wmp_Resume", File.ReadAllText(log));
                // An unclosed root element makes the settings unreadable. Create(true) keeps this
                // file, so the failed read lands in the log.
                File.WriteAllText(Plugin.SettingsFile, "<XmlDictionary>");
                Plugin.Create(true);
                // The folder "missing" does not exist, so SaveAs fails and logs under its own
                // name.
                PropertyManager.GetInstance().SaveAs(Path.Combine(Plugin.Home, "missing", "settings.xml"));
                Assert.Contains("XmlSerialization::Deserialize", File.ReadAllText(log));
                Assert.Contains("PropertyManager::SaveAs", File.ReadAllText(log));

                File.Delete(level);
                File.Delete(log);
                Plugin.Create();
                // Without the .dbg file, no log is created at all.
                Assert.False(File.Exists(log));
            }
            finally
            {
                File.Delete(level);
                File.Delete(log);
            }
        }
    }
}

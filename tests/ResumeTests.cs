/*
 * Exercises the resume cycle against the in-memory player. It covers saving the playlist and
 * positions, offering the saved list to an empty player, restoring or declining it, and skipping
 * the offer when media is already present or confirmation is off. Stub events are posted to this
 * thread's loop, so the tests pump it before they expect the plug-in to have seen a change. The
 * confirmation form is shown modally inside SetCore, and WhenShown timers answer it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Landevik.Common.Data.Serialization;
using Landevik.WMP.Resume;
using WMPLib;
using Xunit;

namespace Landevik.Tests
{
    public class ResumeTests
    {
        private static void WritePlaylist(params MediaElement[] media)
        {
            XmlDictionary playlist = new XmlDictionary();
            foreach (MediaElement element in media) playlist.Set(element.MediaName, element);
            XmlSerialization.Serialize(Plugin.PlaylistFile, playlist);
        }

        private static XmlDictionary ReadPlaylist()
        {
            return XmlSerialization.Deserialize<XmlDictionary>(Plugin.PlaylistFile);
        }

        private static string[] Names(IWMPPlaylist playlist)
        {
            return Enumerable.Range(0, playlist.count).Select(i => playlist[i].name).ToArray();
        }

        /// <summary>
        /// The playlist is empty when the core is handed over, which is the case where a resume is
        /// offered.
        /// </summary>
        private static WMPCoreClass StartEmpty(UIResume plugin)
        {
            WMPCoreClass core = new WMPCoreClass();
            plugin.SetCore(core);
            return core;
        }

        [Fact]
        public void PlayingSessionIsSavedWhenThePlayerCloses()
        {
            UIResume plugin = Plugin.Create();
            // These are the lowest frequencies, so the playlist is written within the pump's three
            // seconds.
            Plugin.Set("SaveFrequency", 1);
            Plugin.Set("SaveToDiskFrequency", 1);
            WMPCoreClass core = new WMPCoreClass();

            plugin.SetCore(core);
            Assert.True(plugin.IsEnabled);
            foreach (string url in new[] { "/music/a.mp3", "/music/b.ogg", "/music/c.flac" })
                core.currentPlaylist.appendItem(core.newMedia(url));
            core.controls.play();
            // The item is already listed, so the stub only makes it current, resets its position
            // to 0 and restarts the clock; 30 then becomes the start.
            core.currentMedia = core.currentPlaylist[1];
            core.controls.currentPosition = 30;
            Assert.True(Plugin.PumpUntil(() => File.Exists(Plugin.PlaylistFile), 3000));
            plugin.SetCore(null);

            Assert.False(plugin.IsEnabled);
            XmlDictionary saved = ReadPlaylist();
            Assert.Equal(new[] { "a", "b", "c" }, saved.Keys.ToArray());
            Assert.Equal("/music/c.flac", saved.Get<MediaElement>("c").MediaURL);
            Assert.Equal(0, saved.Get<MediaElement>("a").MediaOffset);
            // The stub's position keeps running with its stopwatch after being set to 30, so the
            // saved offset may exceed 30 by the time taken to save.
            Assert.InRange(saved.Get<MediaElement>("b").MediaOffset, 30, 33);
        }

        [Fact]
        public void ConfirmedResumeRestoresTheOrderAndThePosition()
        {
            WritePlaylist(new MediaElement("/music/a.mp3", "a", 0), new MediaElement("/music/b.ogg", "b", 42.5), new MediaElement("/music/c.flac", "c", 0));
            UIResume plugin = Plugin.Create(keepFiles: true);
            string[] listed = null;
            bool[] shaded = null;
            Plugin.WhenShown<ResumeConfirmation>(form =>
            {
                ListView list = Plugin.Find<ListView>(form, "listItems");
                listed = list.Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();
                shaded = list.Items.Cast<ListViewItem>().Select(item => item.BackColor == System.Drawing.Color.WhiteSmoke).ToArray();
                Plugin.Click(form, "btApply");
            });

            WMPCoreClass core = StartEmpty(plugin);

            Assert.Equal(new[] { "a", "b", "c" }, listed);
            // Only b, the one entry saved with a position (42.5), is drawn on WhiteSmoke.
            Assert.Equal(new[] { false, true, false }, shaded);
            Assert.Equal(new[] { "a", "b", "c" }, Names(core.currentPlaylist));
            Assert.Equal("b", core.currentMedia.name);
            Assert.Equal("/music/b.ogg", core.currentMedia.sourceURL);
            Assert.Equal(WMPPlayState.wmppsPlaying, core.playState);
            // The position is applied later, so the loop is pumped until it arrives; the upper
            // bound of 45 allows for the clock running meanwhile.
            Assert.True(Plugin.PumpUntil(() => core.controls.currentPosition >= 42.5));
            Assert.InRange(core.controls.currentPosition, 42.5, 45);
            plugin.SetCore(null);
        }

        [Fact]
        public void DeclinedResumeLeavesThePlayerEmptyAndTheNextSaveOverwrites()
        {
            WritePlaylist(new MediaElement("/music/a.mp3", "a", 12));
            UIResume plugin = Plugin.Create(keepFiles: true);
            Plugin.Set("SaveFrequency", 1);
            Plugin.Set("SaveToDiskFrequency", 1);
            Plugin.WhenShown<ResumeConfirmation>(form => Plugin.Click(form, "btCancel"));

            WMPCoreClass core = StartEmpty(plugin);

            // A null result compares as false, so pumping continues until the file is rewritten
            // empty.
            Assert.True(Plugin.PumpUntil(() => ReadPlaylist()?.Count == 0, 3000));
            Assert.Equal(0, core.currentPlaylist.count);
            plugin.SetCore(null);
        }

        [Fact]
        public void WithoutConfirmationTheResumeHappensAtOnce()
        {
            WritePlaylist(new MediaElement("/music/a.mp3", "a", 0), new MediaElement("/music/b.ogg", "b", 0));
            UIResume plugin = Plugin.Create(keepFiles: true);
            Plugin.Set("ConfirmResume", false);
            bool asked = false;
            WMPCoreClass core;

            // Disposing the timer stops it, so a form that never shows cannot leave a timer that
            // acts on a later test's form.
            using (Plugin.WhenShown<ResumeConfirmation>(form => { asked = true; Plugin.Click(form, "btCancel"); }))
                core = StartEmpty(plugin);

            Assert.False(asked);
            Assert.Equal(new[] { "a", "b" }, Names(core.currentPlaylist));
            Assert.Equal(WMPPlayState.wmppsPlaying, core.playState);
            // Lets the position's thread end before another test's core takes its place.
            Plugin.Pump(300);
            plugin.SetCore(null);
        }

        [Fact]
        public void PlayerThatAlreadyHasMediaIsNotOfferedTheResume()
        {
            WritePlaylist(new MediaElement("/music/a.mp3", "a", 3));
            UIResume plugin = Plugin.Create(keepFiles: true);
            // Playing appends z and starts play before the plug-in sees the core, so the playlist
            // is not empty and no offer is made.
            WMPCoreClass core = Plugin.Playing("/music/z.mp3");

            using (Plugin.WhenShown<ResumeConfirmation>(form => Plugin.Click(form, "btApply")))
                plugin.SetCore(core);

            Assert.Equal(new[] { "z" }, Names(core.currentPlaylist));
            plugin.SetCore(null);
        }

        [Fact]
        public void PlaylistIsWrittenEverySaveToDiskFrequencyTicksAtOnceWhenForcedAndNotAfterAFailedDump()
        {
            UIResume plugin = Plugin.Create();
            // A save frequency of 10 keeps the timer from dumping during the test, so only the
            // explicit calls below count.
            Plugin.Set("SaveFrequency", 10);
            Plugin.Set("SaveToDiskFrequency", 3);
            WMPCoreClass core = Plugin.Playing("/music/a.mp3");
            plugin.SetCore(core);
            // The pump delivers the stub's posted events, so the manager knows a.mp3 before
            // dumping.
            Plugin.Pump(200);
            ResumeManager manager = ResumeManager.GetInstance();

            manager.Dump(false);
            manager.Dump(false);
            Assert.False(File.Exists(Plugin.PlaylistFile));
            // Worked case: with SaveToDiskFrequency 3, the first two unforced dumps write nothing,
            // and the third one writes the file.
            manager.Dump(false);
            Assert.True(File.Exists(Plugin.PlaylistFile));

            File.Delete(Plugin.PlaylistFile);
            manager.Dump(true);
            Assert.True(File.Exists(Plugin.PlaylistFile));

            // An item that the manager has not yet seen: the dump fails and nothing is written.
            File.Delete(Plugin.PlaylistFile);
            // The setter appends and makes current an item whose events are not pumped, so the
            // manager has not seen it yet.
            core.currentMedia = core.newMedia("/music/new.mp3");
            manager.Dump(true);
            manager.SetRestorePoint();
            Assert.False(File.Exists(Plugin.PlaylistFile));
            plugin.SetCore(null);
            // After the failed dump, neither SetRestorePoint nor releasing the core writes the
            // playlist.
            Assert.False(File.Exists(Plugin.PlaylistFile));
        }
    }
}

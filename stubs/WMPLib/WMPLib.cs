// Stand-in for Windows Media Player and its interop assembly WMPLib, which are not on this
// machine: a small player that keeps its playlist in memory and plays nothing, with only the
// members that the plug-in calls. Its events are delivered later, through the message loop of
// the thread that created the core, as the player delivers its own.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace WMPLib
{
    /// <summary>
    /// This stub has only two states, numbered 0 and 1, unlike WMPLib, where WMPPlayState also has
    /// undefined, paused and other states, and stopped and playing are 1 and 3.
    /// </summary>
    public enum WMPPlayState { wmppsStopped, wmppsPlaying }

    public enum WMPPlaylistChangeEventType { wmplcClear, wmplcAppend, wmplcMove }

    public delegate void CurrentItemChangeHandler(object pdispMedia);

    public delegate void CurrentPlaylistChangeHandler(WMPPlaylistChangeEventType change);

    public interface IWMPMedia
    {
        string name { get; set; }
        string sourceURL { get; }
    }

    public interface IWMPPlaylist
    {
        int count { get; }
        IWMPMedia this[int index] { get; }
        void clear();
        void appendItem(IWMPMedia media);
        void moveItem(int oldIndex, int newIndex);
    }

    public interface IWMPControls
    {
        void play();
        double currentPosition { get; set; }
    }

    public interface IWMPCore
    {
    }

    public interface IWMPCore3 : IWMPCore
    {
        IWMPPlaylist currentPlaylist { get; }
        IWMPMedia newMedia(string url);
        IWMPMedia currentMedia { get; set; }
        IWMPControls controls { get; }
        WMPPlayState playState { get; }
    }

    public interface WMPCore : IWMPCore3
    {
        event CurrentItemChangeHandler CurrentItemChange;
        event CurrentPlaylistChangeHandler CurrentPlaylistChange;
    }

    public class WMPMedia : IWMPMedia
    {
        private string url;

        public WMPMedia(string url)
        {
            this.url = url;
            name = Path.GetFileNameWithoutExtension(url);
        }

        public string name { get; set; }

        public string sourceURL { get { return url; } }

        public override string ToString()
        {
            return name;
        }
    }

    public class WMPCoreClass : WMPCore, IWMPPlaylist, IWMPControls
    {
        private readonly List<IWMPMedia> items = new List<IWMPMedia>();
        private readonly SynchronizationContext events;
        private readonly Stopwatch clock = new Stopwatch();
        private IWMPMedia current;
        private double position;

        public event CurrentItemChangeHandler CurrentItemChange;
        public event CurrentPlaylistChangeHandler CurrentPlaylistChange;

        /// <summary>
        /// Create it on the thread whose message loop delivers the events.
        /// </summary>
        public WMPCoreClass()
        {
            events = SynchronizationContext.Current as WindowsFormsSynchronizationContext ?? new WindowsFormsSynchronizationContext();
        }

        public IWMPPlaylist currentPlaylist { get { return this; } }

        public IWMPControls controls { get { return this; } }

        public IWMPMedia newMedia(string url)
        {
            return new WMPMedia(url);
        }

        public WMPPlayState playState
        {
            get { return clock.IsRunning ? WMPPlayState.wmppsPlaying : WMPPlayState.wmppsStopped; }
        }

        public IWMPMedia currentMedia
        {
            get { lock (items) return current; }
            set
            {
                lock (items)
                {
                    if (!items.Contains(value)) appendItem(value);
                    MakeCurrent(value);
                }
            }
        }

        public int count { get { lock (items) return items.Count; } }

        public IWMPMedia this[int index] { get { lock (items) return items[index]; } }

        public void clear()
        {
            lock (items)
            {
                items.Clear();
                current = null;
                position = 0;
                clock.Reset();
            }
            RaisePlaylistChange(WMPPlaylistChangeEventType.wmplcClear);
        }

        public void appendItem(IWMPMedia media)
        {
            lock (items) items.Add(media);
            RaisePlaylistChange(WMPPlaylistChangeEventType.wmplcAppend);
        }

        public void moveItem(int oldIndex, int newIndex)
        {
            lock (items)
            {
                IWMPMedia media = items[oldIndex];
                items.RemoveAt(oldIndex);
                items.Insert(newIndex, media);
            }
            RaisePlaylistChange(WMPPlaylistChangeEventType.wmplcMove);
        }

        public void play()
        {
            lock (items)
            {
                if (current == null && items.Count > 0) MakeCurrent(items[0]);
                if (current != null) clock.Start();
            }
        }

        /// <summary>
        /// Seconds into the current item; it runs with the clock while playing.
        /// </summary>
        public double currentPosition
        {
            get { lock (items) return position + clock.Elapsed.TotalSeconds; }
            set
            {
                lock (items)
                {
                    position = value;
                    if (clock.IsRunning) clock.Restart(); else clock.Reset();
                }
            }
        }

        private void MakeCurrent(IWMPMedia media)
        {
            current = media;
            position = 0;
            if (clock.IsRunning) clock.Restart();
            events.Post(delegate { CurrentItemChangeHandler handler = CurrentItemChange; if (handler != null) handler(media); }, null);
        }

        private void RaisePlaylistChange(WMPPlaylistChangeEventType change)
        {
            events.Post(delegate { CurrentPlaylistChangeHandler handler = CurrentPlaylistChange; if (handler != null) handler(change); }, null);
        }
    }
}

/*
 * Keeps a single manager that mirrors the player's current playlist into an XmlDictionary keyed by
 * media name, records the play position of the current item, and saves everything to an XML file.
 * The constructor loads the saved file, subscribes to item and playlist changes (each of which
 * rebuilds the dictionary with zero offsets), and offers to restore the saved playlist. Start runs
 * a timer whose ticks call Dump, which stores the position and saves on every Nth tick. The
 * playlist object serves as the lock shared between the timer thread and the player's event
 * handlers.
 */
namespace Landevik.WMP.Resume
{
	using System;
	using System.Threading;
	using System.Windows.Forms;

	using Landevik.Common.Data.Serialization;
	using PropertyManager = Landevik.Common.Data.Serialization.PropertyManager;
	using Landevik.Common.Plugins;
	using Landevik.Common.Log;
	using Landevik.Common.Win32;

	using WMPLib;


	public class ResumeManager
	{
		/// <summary>
		/// Each value is a MediaElement that holds the media's URL, name and offset in seconds.
		/// </summary>
		private XmlDictionary 				playlist			= null;															// Playlist storage

		private System.Timers.Timer 		timer				= null;															// Timer instance
		/// <summary>
		/// For example, with a frequency of 3, ticks 3, 6 and 9 write to disk and the other ticks
		/// only update memory.
		/// </summary>
		private int 						timercounter		= 0;															// Timer counter => actual dump if counter%frequency == 0
		private int 						SaveToDiskFrequency	= 0;															// Disk save frequency

		/// <summary>
		/// This is true only after a successful Dump, so SetRestorePoint writes nothing before the
		/// first successful tick or after a failed one.
		/// </summary>
		private bool 						LastDumpState		= false;														// Track state of last dump error

		private System.Timers.ElapsedEventHandler elapsedevent;																	// Event for timer

		// Singleton 
		private static ResumeManager Instance 					= null;
		public static ResumeManager GetInstance()
		{
			// Creation is not locked. The first call must come after the plugin instance exists,
			// because the constructor uses it.
			if (Instance == null) Instance = new ResumeManager();
			return Instance;
		}

		/// <summary>
		/// Created at the plug-in's activation: loads the stored playlist, follows the player's core
		/// and offers the resume while the player's playlist is still empty.
		/// </summary>
		private ResumeManager()
		{
			// A missing or invalid file yields null, which is replaced by an empty dictionary.
			playlist = XmlSerialization.Deserialize<XmlDictionary>(PlaylistStorageFile);
			if (playlist == null) playlist = new XmlDictionary();
			// The delegate is kept in a field so that Stop can remove the same handler it added.
			elapsedevent = new System.Timers.ElapsedEventHandler(Tick);
			AbstractDotNetWMPUIPlugin.GetInstance().WMPCore.CurrentItemChange += WMPCore_CurrentItemChange;
			AbstractDotNetWMPUIPlugin.GetInstance().WMPCore.CurrentPlaylistChange += WMPCore_CurrentPlaylistChange;
			// Because this runs inside the constructor, any restore dialog appears during the
			// first GetInstance call.
			CheckBeforeRestore();
		}

		private void CheckBeforeRestore()
		{
			// A restore is offered only when the player's playlist is empty and something was
			// saved.
			if (AbstractDotNetWMPUIPlugin.GetInstance().WMPCore.currentPlaylist.count != 0) return;
			if (playlist.Keys.Count == 0) return;

			try
				{
				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetInfo("ResumeManager::CheckBeforeRestore", "What about restoring...");

				DialogResult result = DialogResult.Yes;

				// With ConfirmResume off, result stays Yes and the playlist is restored without
				// asking.
				if (PropertyManager.GetInstance().Properties.Get<bool>("ConfirmResume", ResumeDefaultProperties.ConfirmResume))
					{
					LogManager.GetInstance(LogManager.DEFAULT_KEY).SetInfo("ResumeManager::CheckBeforeRestore", "Asking user about restoring...");

					ResumeConfirmation confirmation = new ResumeConfirmation();

					foreach (string key in playlist.Keys)
						{
						// The flag marks entries with a positive offset, which are the ones that
						// were partly played.
						confirmation.AddToList(playlist.Get<MediaElement>(key).MediaName, (playlist.Get<MediaElement>(key).MediaOffset > 0));
						}

					result = ResumeConfirmation.ShowWithResult(confirmation, new Win32Window(AbstractDotNetWMPPlugin.GetWindowsMediaPlayerHandle()));
					}

				if (result == DialogResult.No)
					{
					LogManager.GetInstance(LogManager.DEFAULT_KEY).SetInfo("ResumeManager::CheckBeforeRestore", "No has been selected...");
					// Only the in-memory copy is cleared; the file keeps its content until the
					// next SetRestorePoint.
					playlist.Clear();
					}
				else
					{
					LogManager.GetInstance(LogManager.DEFAULT_KEY).SetInfo("ResumeManager::CheckBeforeRestore", "Yes has been selected...");
					RestorePoint();
					}
				}
			catch (Exception e)
				{
				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("ResumeManager::CheckBeforeRestore", e.ToString());
				}
		}
		/// <summary>
		/// Rebuilds the saved playlist in two passes, then starts playback and, if enabled,
		/// restores the position on a background thread.
		/// </summary>
		private void RestorePoint()
		{
			try
			{
				IWMPCore3 wmp = AbstractDotNetWMPUIPlugin.GetInstance().WMPCore;
				
				IWMPMedia current_media = null;
				int i = 0;
				double restored_position = 0;

				// Cleaning playlist...
				wmp.currentPlaylist.clear();

				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetInfo("ResumeManager::RestorePoint", "Restoring...");
				
				// Preload first
				foreach (string key in playlist.Keys)
					{
					if(playlist.Get<MediaElement>(key).MediaOffset > 0) 
						{
						try
							{
							current_media = wmp.newMedia(playlist.Get<MediaElement>(key).MediaURL);

							if (playlist.Get<MediaElement>(key).MediaName.Length > 0) current_media.name = playlist.Get<MediaElement>(key).MediaName;

							wmp.currentMedia = current_media;
							}
						catch (Exception e)
							{
							LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("ResumeManager::RestorePoint", "Error while restoring media '" + key + "' : " + e.ToString());
							}
						}
					}

				i = 0;
				foreach (string key in playlist.Keys)
					{
					if (playlist.Get<MediaElement>(key).MediaOffset > 0)
						{
						// Offset entries move the head item to slot i, and the other entries are
						// appended. For example, with A(0), B(42.5) and C(0), and B at the head,
						// the list becomes A, B, C.
						wmp.currentPlaylist.moveItem(0, i);
						// If several entries have an offset, the last one seen is the position
						// that gets restored.
						restored_position = playlist.Get<MediaElement>(key).MediaOffset;
						}
					else
						{
						current_media = wmp.newMedia(playlist.Get<MediaElement>(key).MediaURL);
						current_media.name = playlist.Get<MediaElement>(key).MediaName;
						wmp.currentPlaylist.appendItem(current_media);
						}

					i++;
					}

				// Play...
				wmp.controls.play();

				// Starts thread which will set media position as soon as possible
				if (PropertyManager.GetInstance().Properties.Get<bool>("RecoverPosition", ResumeDefaultProperties.RecoverPosition)) StartRestorePositionThread(restored_position);
				}
			catch (Exception e)
				{
				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetFatal("ResumeManager::RestorePoint", "Error while restoring: " + e.ToString());
				}
				
		}
		/// <summary>
		/// A separate thread polls so that the caller is not blocked; the double is passed as an
		/// object and unboxed again in RestorePointPosition.
		/// </summary>
		private void StartRestorePositionThread(double PositionToSet)
		{
			// Create a parameterized ThreadStart (needed for passing a parameter)
			ParameterizedThreadStart paramRestorePointThread = new ParameterizedThreadStart(RestorePointPosition);
			
			Thread setter = new Thread(paramRestorePointThread);
			setter.Name = "PositionResumer";
			setter.Priority = ThreadPriority.BelowNormal;
			
			setter.Start(PositionToSet);
		}
		private void RestorePointPosition(object target)
		{
			try
				{
                LogManager.GetInstance(LogManager.DEFAULT_KEY).SetInfo("ResumeManager::RestorePointPosition", "Restoring media position");
				
				// The loop polls at most 50 times, 100 ms apart, which is about 5 seconds.
				// Exceptions only log a warning, and polling goes on.
				uint count = 50; 			// no endless loop
				bool again = true;
				bool done = false;

				while (again)
					{
					count--;

					try
						{
						done = (AbstractDotNetWMPUIPlugin.GetInstance().WMPCore.playState == WMPPlayState.wmppsPlaying);
						}
					catch (System.Runtime.InteropServices.COMException e)
						{
						LogManager.GetInstance(LogManager.DEFAULT_KEY).SetWarning("ResumeManager::RestorePointPosition", "InLoop => ComException detected: " + e.ToString());
						}
					catch (Exception e)
						{
						LogManager.GetInstance(LogManager.DEFAULT_KEY).SetWarning("ResumeManager::RestorePointPosition", "InLoop => An exception has been detected : " + e.ToString());
						}
					
					again = (count > 0) && (!done);
					Thread.Sleep(100);
					}

				
				// The position is set only once playback has been seen as playing; otherwise it is
				// left unchanged.
				if (done) AbstractDotNetWMPUIPlugin.GetInstance().WMPCore.controls.currentPosition = (double)target;

                LogManager.GetInstance(LogManager.DEFAULT_KEY).SetInfo("ResumeManager::RestorePointPosition", "Media position restored");
				}
			catch (Exception e)
				{
				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("ResumeManager::RestorePointPosition", "Couldn't restore media position: " + e.ToString());
				}
		}


		public void Start()
		{
			// Restarting removes the old timer without saving.
			if (timer != null) Stop(false);
			
			SaveToDiskFrequency = PropertyManager.GetInstance().Properties.Get<int>("SaveToDiskFrequency", ResumeDefaultProperties.SaveToDiskFrequencyDefaultValue);
			// SaveFrequency is given in seconds, so 30 becomes a 30000 ms interval. The timer
			// repeats and raises Elapsed on a thread-pool thread.
			timer = new System.Timers.Timer(PropertyManager.GetInstance().Properties.Get<int>("SaveFrequency", ResumeDefaultProperties.SaveFrequencyDefaultValue) * 1000);
			timer.Elapsed += elapsedevent;
		
			timercounter = 0;
			timer.Start();
		}

		private void Tick(object sender, System.Timers.ElapsedEventArgs e)
		{
				Dump(false);
		}

		/// <summary>
		/// Rebuilds the dictionary from the player with every offset set to zero. Dump then refills
		/// the current item's offset on the next tick.
		/// </summary>
		private void ReloadPlaylist()
		{
			if (AbstractDotNetWMPUIPlugin.GetInstance().WMPCore == null) return;
			if (AbstractDotNetWMPUIPlugin.GetInstance().WMPCore.currentPlaylist == null) return;

			LogManager.GetInstance(LogManager.DEFAULT_KEY).SetInfo("ResumeManager::ReloadPlaylist", "Playlist change detected: Loading all playlist elements into memory...");

			// Dump holds this lock on the timer thread while it updates and saves the playlist.
			lock (playlist)
			try
				{
				// The lock is held here while the dictionary is cleared and refilled, so a Dump
				// that arrives meanwhile fails its 1 ms TryEnter and skips that tick.
				playlist.Clear();
				IWMPMedia current_media = null;

				for (int i = 0; i < AbstractDotNetWMPUIPlugin.GetInstance().WMPCore.currentPlaylist.count; i++)
					{
					current_media = AbstractDotNetWMPUIPlugin.GetInstance().WMPCore.currentPlaylist[i];

					if (current_media == null) continue;

					playlist.Set<MediaElement>(current_media.name, new MediaElement(current_media.sourceURL, current_media.name, 0));
					}
				
				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetInfo("ResumeManager::ReloadPlaylist", playlist.Keys.Count + " playlist elements loaded into memory...");
				}
			catch (Exception e)
				{
				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("ResumeManager::ReloadPlaylist", "Can't load all playlist elements into memory: " + e.ToString());
				}

			
		}

		private bool ValidateMediaItemSearch(MediaElement elt)
		{
			return (object)elt == (object)AbstractDotNetWMPUIPlugin.GetInstance().WMPCore.currentMedia;
		}

		/// <summary>
		/// Both player events lead to a full rebuild, not an incremental update.
		/// </summary>
		private void WMPCore_CurrentItemChange(object pdispMedia)
		{
            LogManager.GetInstance(LogManager.DEFAULT_KEY).SetInfo("ResumeManager::WMPCore_CurrentItemChange", pdispMedia.ToString());

			ReloadPlaylist();
		}

		private void WMPCore_CurrentPlaylistChange(WMPPlaylistChangeEventType change)
		{
			LogManager.GetInstance(LogManager.DEFAULT_KEY).SetInfo("ResumeManager::WMPCore_CurrentPlaylistChange", change.ToString());

			ReloadPlaylist();
		}

		/// <summary>
		/// This is set when the class is first used, so the plugin instance must already exist. The
		/// path is the plugin directory followed by the prefix, the lowercase base name and
		/// "_playlist.xml".
		/// </summary>
		private static string PlaylistStorageFile = AbstractDotNetPlugin.PLUGIN_DIRECTORY + AbstractDotNetWMPUIPlugin.GetInstance().PLUGIN_PREFIX + AbstractDotNetWMPUIPlugin.GetInstance().PLUGIN_BASENAME.ToLower() + "_playlist.xml";
		public void Dump(bool ForceRestorePoint)
		{
			try
				{
				// The wait is only 1 ms. A tick skipped while ReloadPlaylist holds the lock
				// changes neither timercounter nor LastDumpState, and a forced save is skipped
				// too.
				if (!Monitor.TryEnter(playlist, 1)) return;

				try
					{
					// This is cleared first so that any failure below stops SetRestorePoint from
					// saving.
					LastDumpState = false;

					if (AbstractDotNetWMPUIPlugin.GetInstance().WMPCore == null) return;
					if (AbstractDotNetWMPUIPlugin.GetInstance().WMPCore.currentPlaylist == null) return;

					IWMPMedia current_media = AbstractDotNetWMPUIPlugin.GetInstance().WMPCore.currentMedia;
					// If the current media's name has no entry, Get returns null and the resulting
					// exception is logged by the outer catch. In that case LastDumpState stays
					// false.
					if (current_media != null) playlist.Get<MediaElement>(current_media.name).MediaOffset = AbstractDotNetWMPUIPlugin.GetInstance().WMPCore.controls.currentPosition;

					timercounter++;
					LastDumpState = true;

					// A forced save skips the modulo. A SaveToDiskFrequency of 0 makes the modulo
					// throw, which is then logged, so periodic saving never happens.
					if (ForceRestorePoint || ((timercounter % SaveToDiskFrequency) == 0)) SetRestorePoint();
					}
				finally
					{
					Monitor.Exit(playlist);
					}
				}
			catch (Exception e)
				{
				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("ResumeManager::DumpFull", "Can't retrieve all playlist elements: " + e.ToString());
				}
		}
		public void Stop(bool ForceDump)
		{
			if (timer == null) return;

			timer.Elapsed -= elapsedevent;
			timer.Stop();
			timer = null;

			// The data saved is what the last Dump recorded; no new position is read here.
			if (ForceDump) SetRestorePoint();
		}

		public void SetRestorePoint()
		{
			try
				{
				if (!LastDumpState) return;

				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetInfo("ResumeManager::SetRestorePoint", "Saving restore point...");

				// Errors from Serialize are caught and logged here, so callers never see a failed
				// save.
				XmlSerialization.Serialize(PlaylistStorageFile, playlist);
				}
			catch (Exception e)
				{
				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("ResumeManager::SetRestorePoint", "Can't save playlist elements: " + e.ToString());
				}
		}
	}
}

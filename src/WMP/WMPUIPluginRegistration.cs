/*
 * String constants for Windows Media Player UI plug-in registration: the registry path where
 * plug-ins are listed, and the value names used with it.
 */
namespace Landevik.WMP
{
    /// <summary>
    /// The class holding all Registration keys tips
    /// </summary>
    public class WMPUIPluginRegistration
    {
        /// <summary>
        /// A key path with no hive; the code that opens it chooses the root.
        /// </summary>
        public const string PLUGIN_INSTALLREGKEY = @"Software\Microsoft\MediaPlayer\UIPlugins";

        /// <summary>
        /// Value names for a plug-in's friendly name, description, capability flags and uninstall
        /// path.
        /// </summary>
        public const string PLUGIN_INSTALLREGKEY_FRIENDLYNAME = @"FriendlyName";
        public const string PLUGIN_INSTALLREGKEY_DESCRIPTION = @"Description";
        public const string PLUGIN_INSTALLREGKEY_CAPABILITIES = @"Capabilities";
        public const string PLUGIN_INSTALLREGKEY_UNINSTALL = @"UninstallPath";

        public const string PLUGIN_MISC_PRESETCOUNT = "PresetCount";
        public const string PLUGIN_MISC_PRESETNAMES = "PresetNames";
        public const string PLUGIN_MISC_CURRENTPRESET = "CurrentPreset";

        /// <summary>
        /// Only the names of the window sizing values are held here, not any sizes.
        /// </summary>
        public const string PLUGIN_SEPARATEWINDOW_RESIZABLE = "Resizable";
        public const string PLUGIN_SEPARATEWINDOW_DEFAULTWIDTH = "DefaultWidth";
        public const string PLUGIN_SEPARATEWINDOW_DEFAULTHEIGHT = "DefaultHeight";
        public const string PLUGIN_SEPARATEWINDOW_MINWIDTH = "MinWidth";
        public const string PLUGIN_SEPARATEWINDOW_MINHEIGHT = "MinHeight";
        public const string PLUGIN_SEPARATEWINDOW_MAXWIDTH = "MaxWidth";
        public const string PLUGIN_SEPARATEWINDOW_MAXHEIGHT = "MaxHeight";

        public const string PLUGIN_MISC_QUERYDESTROY = "QueryDestroy";

        /// <summary>
        /// Names for the send-to options, one for media and one for playlists.
        /// </summary>
        public const string PLUGIN_ALL_MEDIASENDTO = "MediaSendTo";
        public const string PLUGIN_ALL_PLAYLISTSENDTO = "PlaylistSendTo";
    }
}

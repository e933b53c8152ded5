/*
 * Numbered kinds of Windows Media Player plugin, from background (1) to metadata area (5); they
 * are single values, not flags, so they are not combined.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Policy;

namespace Landevik.WMP
{
    [ComVisible(false)]
    public enum WMPPluginType:
        uint
    {
        PLUGIN_TYPE_BACKGROUND = 1,
        PLUGIN_TYPE_SEPARATEWINDOW = 2,
        PLUGIN_TYPE_DISPLAYAREA = 3,
        PLUGIN_TYPE_SETTINGSAREA = 4,
        PLUGIN_TYPE_METADATAAREA = 5
    }
}

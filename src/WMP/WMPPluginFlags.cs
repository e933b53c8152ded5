/*
 * Bit flags, one high bit each, describing a Windows Media Player plugin's capabilities; values
 * combine with OR, so HASPROPERTYPAGE | ACCEPTSMEDIA gives 0x90000000.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Policy;

namespace Landevik.WMP
{
    [Flags]
    [ComVisible(false)]
    public enum WMPPluginFlags:
        uint
    {
        PLUGIN_FLAGS_HASPROPERTYPAGE = 0x80000000,
        PLUGIN_FLAGS_INSTALLAUTORUN = 0x40000000,
        PLUGIN_FLAGS_LAUNCHPROPERTYPAGE = 0x20000000,
        PLUGIN_FLAGS_ACCEPTSMEDIA = 0x10000000,
        PLUGIN_FLAGS_ACCEPTSPLAYLISTS = 0x08000000,
        PLUGIN_FLAGS_HASPRESETS = 0x04000000
    }
}

using System.ComponentModel;
using Landevik.WMP;

namespace Landevik.WMP.Resume
{
    /// <summary>
    /// The installer methods for the resume UIPlugin
    /// </summary>
    [RunInstaller(true)]
    public class UIResumeInstaller : AbstractDotNetWMPUIPluginInstaller<UIResume>
    {
        /// <summary>
        /// One constant feeds both PLUGIN_BASENAME and ApplyLocales, so renaming it changes both
        /// together.
        /// </summary>
        private const string BaseName = "Resume";

        public override string PLUGIN_BASENAME
        {
            get { return BaseName; }
        }

        public override uint PLUGIN_PROPERTIES
        {
            get { return (uint)WMPPluginFlags.PLUGIN_FLAGS_HASPROPERTYPAGE | (uint)WMPPluginType.PLUGIN_TYPE_BACKGROUND; }
        }

        /// <summary>
        /// Applies given local onto installed fields.
        /// </summary>
        public static void ApplyLocales()
        {
            ApplyLocales(BaseName);
        }
    }
}

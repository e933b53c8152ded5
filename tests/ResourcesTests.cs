/*
 * Checks, on a fresh plug-in with no language chosen, that the French texts, the images and the
 * RTF about-document are read from embedded resources. It also checks that the compilation date is
 * not later than the assembly file's write time.
 */
using System;
using System.IO;
using Landevik.Common.Resources;
using Landevik.Common.Resources.Default;
using Landevik.Common.Win32;
using Xunit;

namespace Landevik.Tests
{
    public class ResourcesTests
    {
        [Fact]
        public void DefaultFrenchTextsImagesDocumentsAndBuildDateAreEmbedded()
        {
            Plugin.Create();

            Assert.Equal("Appliquer", LocalizationManager.GetInstance().GetString("Common_Button_Apply"));
            Assert.Equal("Reprise de la liste de lecture", LocalizationManager.GetInstance().GetString("Resume_Plugin_Name"));
            // The embedded button image is 16 pixels wide.
            Assert.Equal(16, Properties.bt_go.Width);
            Assert.NotNull(Properties.wmp_plugin_logo);
            using (StreamReader about = new StreamReader(LocalizationManager.GetInstance().GetStream("document_about")))
                Assert.StartsWith("{\\rtf1", about.ReadToEnd());
            // Without a readable timestamp the date falls back to now, after the build.
            Assert.True(CSharpCompilation.CompilationDate() <= File.GetLastWriteTime(typeof(Properties).Assembly.Location));
        }
    }
}

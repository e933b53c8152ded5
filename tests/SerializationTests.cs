/*
 * Round-trip tests for XmlDictionary through XmlSerialization on a temporary file check that
 * values read back equal and in insertion order, and that hand-written XML loads only its valid
 * properties. They also check that typed Get falls back to the default for missing keys or other
 * types.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Landevik.Common.Data.Serialization;
using Landevik.WMP.Resume;
using Xunit;

namespace Landevik.Tests
{
    public class SerializationTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own temporary file,
        /// deleted again in Dispose.
        /// </summary>
        private readonly string file = Path.GetTempFileName();

        public void Dispose()
        {
            File.Delete(file);
        }

        /// <summary>
        /// Keys are compared as a list, so the assertions also check the order entries come back
        /// in.
        /// </summary>
        private static List<string> Keys(XmlDictionary dictionary)
        {
            return dictionary.Keys.ToList();
        }

        [Fact]
        public void SettingsDictionaryReadsBackEqualInOrder()
        {
            XmlDictionary settings = new XmlDictionary();
            settings.Set("SaveFrequency", 3);
            settings.Set("ConfirmResume", false);
            settings.Set("Language", "en");
            settings.Set("Installed", new DateTime(2026, 12, 14, 10, 30, 15));

            XmlSerialization.Serialize(file, settings);
            XmlDictionary read = XmlSerialization.Deserialize<XmlDictionary>(file);

            Assert.Equal(new[] { "SaveFrequency", "ConfirmResume", "Language", "Installed" }, Keys(read));
            Assert.Equal(3, read.Get<int>("SaveFrequency"));
            // A default of true would show if the stored false were lost, so this checks the
            // stored value wins.
            Assert.False(read.Get<bool>("ConfirmResume", true));
            Assert.Equal("en", read.Get<string>("Language"));
            Assert.Equal(new DateTime(2026, 12, 14, 10, 30, 15), read.Get<DateTime>("Installed"));
        }

        [Fact]
        public void PlaylistOfMediaElementsReadsBackEqualInOrder()
        {
            XmlDictionary playlist = new XmlDictionary();
            playlist.Set("b", new MediaElement("/music/b.ogg", "b", 0));
            playlist.Set("a", new MediaElement("/music/a.mp3", "a", 42.5));

            XmlSerialization.Serialize(file, playlist);
            XmlDictionary read = XmlSerialization.Deserialize<XmlDictionary>(file);

            // Keys b then a are not alphabetical, so this proves insertion order survives rather
            // than sorting.
            Assert.Equal(new[] { "b", "a" }, Keys(read));
            MediaElement a = read.Get<MediaElement>("a");
            Assert.Equal("/music/a.mp3", a.MediaURL);
            Assert.Equal("a", a.MediaName);
            Assert.Equal(42.5, a.MediaOffset);
        }

        [Fact]
        public void UnknownElementsCommentsAndUnnamedEntriesAreSkipped()
        {
            // The first property holds an element type the reader does not know, the comment is
            // not an element, and the middle property has no name attribute, so only y is
            // complete.
            File.WriteAllText(file, "<XmlDictionary><property name=\"x\"><Unknown>1</Unknown></property>"
                + "<!-- by hand --><property><Integer>1</Integer></property>"
                + "<property name=\"y\"><Integer>7</Integer></property></XmlDictionary>");

            XmlDictionary read = XmlSerialization.Deserialize<XmlDictionary>(file);

            Assert.Equal(new[] { "y" }, Keys(read));
            Assert.Equal(7, read.Get<int>("y"));
            // A file that does not exist gives null rather than an exception.
            Assert.Null(XmlSerialization.Deserialize<XmlDictionary>(file + ".missing"));
        }

        [Fact]
        public void TypedGetGivesTheDefaultForMissingKeysAndWrongTypes()
        {
            XmlDictionary xml = new XmlDictionary();
            xml.Set("n", 5);
            Assert.Equal(5, xml.Get<int>("n", 9));
            Assert.Equal(9, xml.Get<int>("missing", 9));
            // Asking for a string or bool where an int is stored gives the supplied default
            // instead of converting.
            Assert.Equal("d", xml.Get<string>("n", "d"));
            Assert.True(xml.Get<bool>("n", true));

            PropertyDictionary properties = new PropertyDictionary();
            properties.Set("flag", true);
            Assert.True(properties.Get<bool>("flag", false));
            Assert.Equal(4, properties.Get<int>("missing", 4));
            Assert.Equal(4, properties.Get<int>("flag", 4));
            Assert.Null(properties.Get<string>("flag"));
        }
    }
}

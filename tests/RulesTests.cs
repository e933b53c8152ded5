/*
 * Tests fix how the flat config loader splits lines and resolves duplicate keys, how a float is
 * read from a byte array at an offset, and how the log-level bit mask is checked.
 */
using System.IO;
using System.Text;
using Landevik.Common.Data;
using Landevik.Common.Log;
using Xunit;

namespace Landevik.Tests
{
    public class RulesTests
    {
        [Fact]
        public void FlatConfigSplitsAtTheFirstEqualsKeepsTheFirstOccurrenceAndIgnoresCase()
        {
            // The URL holds a second equals sign, NAME repeats Name in other case, and the last
            // line has no separator.
            FlatConfigCollection config = FlatConfigCollection.LoadFactory(new MemoryStream(Encoding.UTF8.GetBytes(
                "Url=http://host/?a=b\nName=first\nNAME=second\nno separator\n")));

            Assert.Equal("http://host/?a=b", config.GetString("url"));
            Assert.Equal("first", config.GetString("name"));
            Assert.True(config.Exists("nAmE"));
            Assert.False(config.Exists("no separator"));
            Assert.Equal("fallback", config.GetString("missing", "fallback"));
        }

        [Fact]
        public void FloatIsReadFromItsFourStoredBytes()
        {
            // The start index of 1 skips the leading 9, so only the four bytes after it form the
            // value.
            Assert.Equal(1.5f, Text.UTF8ByteArrayToFloat(new byte[] { 9, 0, 0, 0xC0, 0x3F }, 1));
        }

        [Fact]
        public void OnlyLevelsWhoseBitsAreAllSetAreLogged()
        {
            // VERBOSE_LEVEL is static, so it is restored in finally to keep other tests from
            // seeing this mask.
            int saved = LogManager.VERBOSE_LEVEL;
            try
            {
                LogManager.VERBOSE_LEVEL = LogManager.FATAL_VERBOSE | LogManager.WARNING_VERBOSE;
                Assert.True(LogManager.IsAllowedToLog(LogManager.FATAL_VERBOSE));
                Assert.True(LogManager.IsAllowedToLog(LogManager.WARNING_VERBOSE));
                Assert.False(LogManager.IsAllowedToLog(LogManager.ERROR_VERBOSE));
                // A combined level passes only if every one of its bits is set, and the ERROR bit
                // is not.
                Assert.False(LogManager.IsAllowedToLog(LogManager.FATAL_VERBOSE | LogManager.ERROR_VERBOSE));

                LogManager.VERBOSE_LEVEL = LogManager.NOLOG;
                Assert.False(LogManager.IsAllowedToLog(LogManager.INFO_VERBOSE));
            }
            finally
            {
                LogManager.VERBOSE_LEVEL = saved;
            }
        }
    }
}

/*
 * A FlatConfigCollection that also keeps a language code and reads a few descriptive entries under
 * fixed keys.
 */
using Landevik.Common.Data;


namespace Landevik.Common.Resources
{
    /// <summary>
    /// Manages a language file into memory, and retreives strings...
    /// </summary>
    public class Language : FlatConfigCollection
    {
        /// <summary>
        /// On a missing key, GetString stores the default given here and, after a file load with
        /// on-fly adjustment on, appends it to that file.
        /// </summary>
        public string Name { get { return GetString("Language.Name", "Language full name"); } }

        public string Code { get { return LanguageCode; } }

        public string Author { get { return GetString("Language.Author", "Author"); } }

        public string Copyright { get { return GetString("Language.Copyright", "Copyright ?"); } }

        public string ContactLink { get { return GetString("Language.AuthorLink", "Language contact link"); } }

        private string LanguageCode = "";
        public Language(string code)
        {
            this.LanguageCode = code;
        }

    }
}

/*
 * Keeps one shared manager that loads language tables on demand and caches them by language code.
 * The default language is read from embedded resources, while other languages are read from
 * languagefile_ files under Languages/<code> in the plugin base directory. String and stream
 * lookups try the current locale first, then the default locale, and finally a fallback value. A
 * change of locale notifies OnLanguageChange subscribers. GetInstance returns null until
 * SetInstance has been called.
 */
namespace Landevik.Common.Resources
{
	using System;
	using System.Resources;
	using System.IO;
	using System.Globalization;
	using System.Collections;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Text;
	
	using Landevik.Common.Plugins;
	using Landevik.Common.Log;

	public class LocalizationManager
	{		
		/// <summary>
		/// This language is loaded from embedded resources instead of from disk, and it is always
		/// the first entry that GetLanguages returns.
		/// </summary>
		private static string						DEFAULT_LANGUAGEFILE_KEY	= "fr";																		// Default locale
		/// <summary>
		/// Each call to SetInstance replaces this with a new manager, which has an empty cache and
		/// the default language reloaded.
		/// </summary>
		private static 	LocalizationManager			Instance					= null;
		
		private static OnLanguageChangeHandler languageChangeHandlers = null;
		public static event OnLanguageChangeHandler OnLanguageChange
		{
			// The synchronized accessors stop concurrent subscribe and unsubscribe calls from
			// losing handlers.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				languageChangeHandlers+=value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				languageChangeHandlers-=value;
			
			}
		}

		public static LocalizationManager GetInstance() { return Instance; }
		public static void SetInstance(string module) { Instance = new LocalizationManager(module); }

		private string								CurrentModule				= null;																// Name of the current module

		private SortedList<string, Language>		LoadedLanguages				= null;																// Loaded languages
		
		/// <summary>
		/// The indexer throws if currentLocale is still null, which happens when the default
		/// language failed to load in the constructor.
		/// </summary>
		public Language CurrentLocale { get { return LoadedLanguages[currentLocale]; } }														// Get active locale class
		
		private	string								defaultLocale				= null;																// Default locale
		private string								currentLocale				= null;																// Current locale
		private		string[]						availableLocales			= null;																// Available locales

		/// <summary>
		/// Resource Manager constructor
		/// </summary>
		protected LocalizationManager(string module)
		{
			CurrentModule = module;

			LoadedLanguages = new SortedList<string, Language>();
			
			// The default language is loaded first, and defaultLocale copies the result, so both
			// stay null if that load fails.
			SetAsDefaultLocalization(DEFAULT_LANGUAGEFILE_KEY);
			defaultLocale = currentLocale;
		}
		
		/// <summary>
		/// Loads a language and its localization into LoadedLanguages
		/// </summary>
		public Language GetLocalization(string language)
		{
			// Each language's files are read at most once per manager, because later calls return
			// the cached Language object.
			if (LoadedLanguages.ContainsKey(language)) return LoadedLanguages[language];

			Language locale = new Language(language);
			
			LogManager.GetInstance(LogManager.DEFAULT_KEY).SetInfo("LocalizationManager::LoadLocalizationFile", "Loading file '" + language + "' (module = " + CurrentModule + ")");
			
			try
				{
				// If it's not the default locale (i.e: from .dll), we check every languagefile_ in our culture directory
				if (language != DEFAULT_LANGUAGEFILE_KEY)
					{
					// For example, "DE" reads every languagefile_de*.lng file in Languages/de/
					// into the same Language object, in the order Directory.GetFiles returns them.
					// A missing directory throws and is handled by the catch below.
					string[] files = Directory.GetFiles(AbstractDotNetPlugin.BASE_DIRECTORY + "Languages" + Path.DirectorySeparatorChar + language.ToLower() + Path.DirectorySeparatorChar, "languagefile_" + language.ToLower() + "*.lng");
					for (int i = 0; i<files.Length; i++)  locale.Load(files[i]);
					}
				else
					{
					// Else we parse Default.Properties, retrieving only the entries that match the default language (fr) and we iterate to get languagefile_
					System.Collections.IDictionaryEnumerator e = Default.Properties.ResourceManager.GetResourceSet(CultureInfo.InvariantCulture, true, true).GetEnumerator();
					
					while (e.MoveNext())
						{
						if (!(e.Key is string)) continue;
						// Only resource keys that start with languagefile_ followed by the
						// language code are loaded; all other embedded resources are skipped.
						if (!((string)(e.Key)).StartsWith("languagefile_" + language.ToLower())) continue;

						MemoryStream ms = new MemoryStream((byte[])Default.Properties.ResourceManager.GetObject((string)(e.Key)));
						if (ms != null) locale.Load(ms);
						}
					}
				
				LoadedLanguages.Add(language, locale);
				return locale;
				}
			catch (Exception e)
				{
				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("LocalizationManager::LoadLocalizationFile", "Can't load language '" + language + "' : " + e.ToString());
				// The partly loaded language is still cached, so this call returns null but the
				// next call returns the cached object. That is why a retried
				// SetAsDefaultLocalization succeeds.
				LoadedLanguages.Add(language, locale);
				return null;
				}
			}

		/// <summary>
		/// Get available languages
		/// </summary>
		public string[] GetLanguages(bool force)
		{
			// Without force, the first computed list is reused, and directories created later are
			// not seen.
			if (availableLocales != null && force == false) return availableLocales;

			try
				{
				string basedir = AbstractDotNetPlugin.BASE_DIRECTORY + "Languages";
				
				string[] dirs = Directory.GetDirectories(basedir);
				availableLocales = new string[dirs.Length+1];

				availableLocales[0] = DEFAULT_LANGUAGEFILE_KEY;

				// Cutting off the base path and its separator turns ".../Languages/de" into "de".
				// A directory named after the default code would appear twice in the list.
				int l = basedir.Length + 1;
				for (int i=0; i<dirs.Length; i++) availableLocales[i+1] = dirs[i].Substring(l, dirs[i].Length-l);
				}
			catch (Exception e)
				{
				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("LocalizationManager::GetLanguages", e.ToString());
				// On any error, such as a missing Languages folder, only the default language is
				// offered.
				availableLocales = new string[1];
				availableLocales[0] = DEFAULT_LANGUAGEFILE_KEY;
				}

			return availableLocales;
			}

		/// <summary>
		/// Set the default localization
		/// </summary>
		public bool SetAsDefaultLocalization(string language)
		{
			if (language == null) 											return false;
			// Selecting the current language again returns true without reloading it or notifying
			// handlers.
			if ((currentLocale != null) && currentLocale.Equals(language))	return true;
		
			try
				{
				if (GetLocalization(language) == null) return false;

				currentLocale = language;
				
				// Handlers run synchronously after currentLocale has been updated, so
				// CurrentLocale already reflects the new language when they are called.
				if (languageChangeHandlers != null) languageChangeHandlers(language);

				return true;
				}
			catch (Exception e)
				{
				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetInfo("LocalizationManager::LoadLocalization", e.ToString());
				return false;
				}
			}

		/// <summary>
		/// Retrieves a translated string from specified localization
		/// </summary>
		protected string GetString(string sLoc, string key, string def)
		{
			try
				{
				// Languages that are not loaded yield the fallback here; this lookup never
				// triggers a load.
				if (!LoadedLanguages.ContainsKey(sLoc))	return def;

				return LoadedLanguages[sLoc].GetString(key, def);
				}
			catch (Exception)
				{
				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("LocalizationManager::GetString", "Can't get entry '" + key + "' in language '" + sLoc + "'");
				return def;
				}
			}

		/// <summary>
		/// Retrieves a Stream
		/// </summary>
		protected Stream GetStream(string sLoc, string key)
		{
			try
				{
				if (!LoadedLanguages.ContainsKey(sLoc))	return null;

				Language l = LoadedLanguages[sLoc];
				
				// Not default ? => Target is an external file
				if (sLoc != DEFAULT_LANGUAGEFILE_KEY)
					{
					// For languages other than the default, the entry's value is a file name
					// inside that language's folder; for example, "help.rtf" resolves to
					// Languages/de/help.rtf. The caller must dispose the returned stream.
					string filepath = AbstractDotNetPlugin.BASE_DIRECTORY + "Languages" + Path.DirectorySeparatorChar + l.Code.ToLower() + Path.DirectorySeparatorChar + l.GetString(key);

					if (!File.Exists(filepath)) return null;
					
					return new FileStream(filepath, FileMode.Open, FileAccess.Read);
					}

				// So it's an embedded resource
				string resource_key = l.GetString(key, "");

				if (resource_key.Length == 0) return null;
				// The extension is dropped to form the resource name, so "help.rtf" becomes
				// "help". A name such as ".rtf" is kept whole because its only dot sits at index
				// 0.
				if (resource_key.LastIndexOf('.') > 0) resource_key = resource_key.Substring(0, resource_key.LastIndexOf('.'));

				string buffer = Default.Properties.ResourceManager.GetString(resource_key);
				// The string resource is converted to bytes using code page 0, the system default
				// encoding. If the resource is missing, GetBytes throws and the catch returns
				// null.
				byte[] toadd = Encoding.GetEncoding(0).GetBytes(buffer);

				// At last create
				return new MemoryStream(toadd);
				
				}
			catch (Exception)
				{
				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("LocalizationManager::GetStream", "Can't get streamed entry '" + key + "' in language '" + sLoc + "'");
				return null;
				}
			}

		/// <summary>
		/// Retrieves a translated string from current or default localization
		/// </summary>
		public string GetString(string key, string def)
		{
			// Passing null as the inner fallback is what lets a miss in the current locale fall
			// through to the default locale.
			string buffer = GetString(currentLocale, key, null);
			if (buffer != null) 											return buffer;

			buffer = GetString(defaultLocale, key, null);
			if (buffer != null) 											return buffer;

			LogManager.GetInstance(LogManager.DEFAULT_KEY).SetWarning("LocalizationManager::GetString", "Can't find '" + key + "' from neither '" + currentLocale + "' nor '" + defaultLocale + "'... assigning default value ('" + def + "')");
			return def;
			}

		/// <summary>
		/// Retrieves a translated string from current or default localization with default entry '<[key]>'
		/// </summary>
		public string GetString(string key)
		{
			// For example, a missing key "Title" yields "<Title>", so untranslated entries stay
			// visible in the UI.
			return GetString(key, "<" + key + ">");
			}

		/// <summary>
		/// Retrieves a translated string from current or default localization
		/// </summary>
		public Stream GetStream(string key)
		{
			// Unlike GetString, a miss in both locales is not logged here; it simply returns null.
			Stream buffer = GetStream(currentLocale, key);
			if (buffer != null) return buffer;
			
			buffer = GetStream(defaultLocale, key);
			return buffer;
			}
		}
}

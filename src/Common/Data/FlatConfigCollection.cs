using System;
using System.Collections.Generic;
using System.IO;

using Landevik.Common.Log;
using System.Runtime.InteropServices;

namespace Landevik.Common.Data
{
    /// <summary>
    /// A configuration file manager...
    /// </summary>
    [
        ClassInterface( ClassInterfaceType.None)
    ]
    public class FlatConfigCollection
    {
        /// <summary>
        /// When true, each Set of a value that is not null, including defaults stored by GetString
        /// and GetInt on a miss, appends a line to the loaded file.
        /// </summary>
        public bool EnableKeyAdjustementOnFly = true;

        /// <summary>
        /// Keys are stored lowercased, so every lookup ignores case.
        /// </summary>
        protected Dictionary<string, string> ConfigContent = null;
        /// <summary>
        /// Set by Load(string) once the file has been opened; null after a stream load, which
        /// disables file appends.
        /// </summary>
        protected string OriginalFileName = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public FlatConfigCollection()
        {
            ConfigContent = new Dictionary<string, string>();
        }

        /// <summary>
        /// Sets a configuration value
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        public void Set(string key, string val)
        {
            try
            {
                key = key.ToLower();

                // The key was lowercased above, so "Name" and "name" replace the same entry.
                if (ConfigContent.ContainsKey(key)) ConfigContent.Remove(key);               // On purge s'il existe déjà
                ConfigContent[key] = val;                           // On ajoute la valeur

                
                // Appends even when the key existed; Load keeps the first line per key, so such a
                // change is not read back on reload. A null is not written: it would be read back
                // as an empty text.
                if(EnableKeyAdjustementOnFly && val != null) AddAWholeNewString(key, val); 

            }
            catch { }
        }

        /// <summary>
        /// Checks whether a value exists or not
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool Exists(string key)
        {
            return ConfigContent.ContainsKey(key.ToLower());
        }

        /// <summary>
        /// Reads a config value as a string
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetString(string key)
        {
            return GetString(key,"");
        }

        /// <summary>
        /// Reads a config value as a string
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetString(string key, string def)
        {
            try
            {
                key = key.ToLower();

                // A miss stores the default, possibly appending it to the file; a null key throws
                // here and returns def.
                if(!ConfigContent.ContainsKey(key)) Set(key, def);
                return ConfigContent[key];
            }
            catch
            {
                return def;
            }
        }

        /// <summary>
        /// Reads a config value as an int
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        /// <summary>
        /// Reads a config value as an int
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public int GetInt(string key, int def)
        {
            try
            {
                if (!ConfigContent.ContainsKey(key.ToLower())) Set(key, def.ToString());
                // If the stored text is not a number, TryParse sets def to 0: stored "abc" with
                // GetInt("x", 5) returns 0, not 5.
                int.TryParse(ConfigContent[key.ToLower()] ,out def);
                return def;
            }
            catch
            {
                return def;
            }
        }

        /// <summary>
        /// Adds a key into a file...
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        private void AddAWholeNewString(string key, string val)
        {
            if (OriginalFileName == null) return;

            StreamWriter sw = null;
            try
            {
                LogManager.GetInstance(LogManager.DEFAULT_KEY).SetInfo("Language::AddAWholeNewString","Adding key '"+key+"' to file '"+OriginalFileName+"'...");
                using (sw = new StreamWriter(OriginalFileName,  true))
                {
                    // The blank line the leading newline may leave is ignored by Load, as it holds
                    // no '='.
                    sw.WriteLine("\n"+key+"="+val);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("Language::AddAWholeNewString", ex.ToString());
            }
            
            try
            {
                if (sw != null) sw.Close();
            }
            catch { }
        }
        /// <summary>
        /// Loads a language instance
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static FlatConfigCollection LoadFactory(string fileName)
        {
            FlatConfigCollection l = new FlatConfigCollection();
            l.Load(fileName);
            return l;
        }

        /// <summary>
        /// Loads a language instance
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static FlatConfigCollection LoadFactory(Stream s)
        {
            FlatConfigCollection l = new FlatConfigCollection();
            l.Load(s);
            return l;
        }

        /// <summary>
        /// Loads a language file..
        /// </summary>
        /// <param name="fileName"></param>
        public void Load(string fileName)
        {
            
            try
            {
                if (!File.Exists(fileName))
                {
                    LogManager.GetInstance(LogManager.DEFAULT_KEY).SetWarning("Language::Load","File '"+fileName+"' couldn't be found !");
                    return ;
                }

                LogManager.GetInstance(LogManager.DEFAULT_KEY).SetInfo("Language::Load","Loading '"+fileName+"'");
                // Load(Stream) disposes its reader, which closes this FileStream too.
                Load(new FileStream(fileName,  System.IO.FileMode.Open, FileAccess.Read));
                // Load(Stream) catches its own errors, so this also runs after a partial read.
                OriginalFileName = fileName ;
            }
            catch (Exception ex)
            {
                LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("Language::Load", ex.ToString());
            }
        }

        /// <summary>
        /// Loads a language file..
        /// </summary>
        /// <param name="s"></param>
        public void Load(Stream s)
        {
            StreamReader sr = null;
            
            try
            {
                if (s == null)
                {
                    LogManager.GetInstance(LogManager.DEFAULT_KEY).SetWarning("Language::Load(Stream)","Loading stream... null detected");
                    return;
                }

                LogManager.GetInstance(LogManager.DEFAULT_KEY).SetInfo("Language::Load(Stream)","Loading stream...");

                using (sr = new StreamReader(s))
                {
                    string line = null;
                    char[] delimiter = { '=' };
                    string[] split = null;

                    while (null != (line = sr.ReadLine()))
                    {
                        // Splits at the first '=' only, so "a=b=c" gives value "b=c"; keys are
                        // lowercased but nothing is trimmed.
                        split = line.Split(delimiter, 2);

                        if (split.Length == 2)
                        {
                            split[0] = split[0].ToLower();
                            // First occurrence wins, within a file and against keys already
                            // present, so Load merges without overwriting.
                            if(!ConfigContent.ContainsKey(split[0])) ConfigContent.Add(split[0], split[1]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("Language::Load(Stream)",ex.ToString());
            }

            try
            {
                if (sr != null) sr.Close();
            }
            catch { }
        }
    }
}

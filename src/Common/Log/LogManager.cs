using System.Collections;

using Landevik.Common.Log.Interfaces;
using System.IO;

namespace Landevik.Common.Log
{
    public class LogManager
    {
        /// <summary>
        /// Current verbose level
        /// </summary>
        public static int VERBOSE_LEVEL = LogManager.NOLOG ;

        /// <summary>
        /// Whether to log or not
        /// </summary>
        public static readonly int NOLOG = 0;
        /// <summary>
        /// Whether to log any thing
        /// </summary>
        public static readonly int LOG_ALL = 0xF;

        /// <summary>
        /// A fatal error occured !
        /// </summary>
        public static readonly int FATAL_VERBOSE   = (1 << 0);
        /// <summary>
        /// An impacting error occured !
        /// </summary>
        public static readonly int ERROR_VERBOSE   = (1 << 1);
        /// <summary>
        /// Warning message
        /// </summary>
        public static readonly int WARNING_VERBOSE = (1 << 2);
        /// <summary>
        /// Information message...
        /// </summary>
        public static readonly int INFO_VERBOSE    = (1 << 3);


        private static string VOID_KEY = "";
        public static string DEFAULT_KEY = "__default__";
        private static Hashtable instance = new Hashtable();


        /// <summary>
        /// Gets an instance of a specified key.
        /// By default, the Log is disabled.
        /// </summary>
        /// <param name="InstanceKey"></param>
        /// <returns></returns>
        public static ILog GetInstance(string InstanceKey)
        {
            // A key never set gets the VoidLog stored under the empty key instead of null; a null
            // key throws from Hashtable.
            if(instance.ContainsKey(InstanceKey)) return (ILog)instance[InstanceKey] ; 
            return (ILog)instance[VOID_KEY] ;
        }

        /// <summary>
        /// Sets an instance for a specified key
        /// </summary>
        /// <param name="InstanceKey"></param>
        /// <param name="i"></param>
        public static void SetInstance(string InstanceKey, ILog i)
        {
            instance[InstanceKey] = i;
        }

        /// <summary>
        /// Static constructor
        /// </summary>
        static LogManager() {
            // Static field initializers run before this body, so the table already exists; the
            // fallback registered here serves GetInstance before any SetInstance.
            SetInstance(VOID_KEY, new VoidLog());
        }
        /// <summary>
        /// Check whether to log a level...
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public static bool IsAllowedToLog(int level)
        {
            // Every bit of level must be set: with VERBOSE_LEVEL 0x5, FATAL (1) and WARNING (4)
            // pass, ERROR (2) does not; a level of 0 always passes.
            return ( VERBOSE_LEVEL & level ) == level ;
        }

        /// <summary>
        /// Sets the log level from a reference file...
        /// </summary>
        /// <param name="filename"></param>
        public static bool SetLogLevelFromReferenceFile(string filename)
        {
            if(!File.Exists(filename))
            {
                 VERBOSE_LEVEL =  NOLOG ;
                 return false ;
            }

            try
            {
                string txtContent = File.ReadAllText(filename);
                // Expects a decimal number such as 15; surrounding whitespace is accepted, other
                // text leaves NOLOG.
                VERBOSE_LEVEL = int.Parse(txtContent) ;
                return true ;
            }
            catch(System.Exception)
            { 
                VERBOSE_LEVEL = NOLOG ;
                return false ;
            }

        }
    }
}

/*
 * An ILog that appends one line per message to a file. The file name is rebuilt on every write
 * from %year%, %month%, %day% and %hour% placeholders, so output moves to a new file as time
 * passes. Messages are dropped until Start and after Stop, and each Set method first checks the
 * LogManager verbosity level. Writes are serialized by a lock on the FileLog type, which all
 * instances share, and write failures are swallowed.
 */
using System;
using System.IO;

namespace Landevik.Common.Log.Interfaces
{

    public class FileLog : ILog
    {
        private string fileName = null;
		private bool enabled = false;

		public FileLog(string _fileName)
		{
            fileName = _fileName;
            enabled = false;
		}

        /// <summary>
        /// Values are not zero-padded, so in month 3 "%month%" becomes "3", not "03".
        /// </summary>
        private string GetRealFileName()
        {
            string tmpFileName = fileName;
            
            tmpFileName = tmpFileName.Replace("%year%", DateTime.Now.Year.ToString());
            tmpFileName = tmpFileName.Replace("%month%", DateTime.Now.Month.ToString());
            tmpFileName = tmpFileName.Replace("%day%", DateTime.Now.Day.ToString());
            tmpFileName = tmpFileName.Replace("%hour%", DateTime.Now.Hour.ToString());

            return tmpFileName;
        }

		~FileLog()
		{
		}

        /// <summary>
        /// enabled is set before the SetInfo calls, otherwise WriteToLog would drop these start
        /// messages.
        /// </summary>
        public void Start()
        {
            lock (typeof(FileLog))
            {
                enabled = true;
                SetInfo("FileLog::Start", "Start of log...");
                SetInfo("FileLog::Start", "Verbose level : " + LogManager.VERBOSE_LEVEL);
            }
        }

        /// <summary>
        /// The end message is written first, while logging is still enabled.
        /// </summary>
        public void Stop()
        {
            lock (typeof(FileLog))
            {
                SetInfo("FileLog::Stop", "... End of log");
                enabled = false;
            }
        }

        /// <summary>
        /// The file is never read back, so this always returns an empty string.
        /// </summary>
        public string GetLog()
        {
            return "";
        }
        
        private void WriteToLog(string severity, string applicationNmodule, string logMessage)
		{
            if (!enabled)
                return;

            // This local shadows the field and holds the placeholder-expanded name for this one
            // write.
            string fileName = GetRealFileName();

            try
            {
                StreamWriter sw;
                sw = null;

                lock (typeof(FileLog))
                {

                    // Produces lines such as "Error @ <now> - component > message".
                    logMessage = severity + " @ " + DateTime.Now + " - " + applicationNmodule + " > " + logMessage;

                    // Append text to the end of the file if it exists.
                    // If the file does not exist, create the file
                    if (File.Exists(fileName) == false)
                        sw = File.CreateText(fileName);
                    else
                        sw = File.AppendText(fileName);

                    try
                    {
                        sw.WriteLine(logMessage);
                        sw.Flush();
                    }
                    finally
                    {
                        // Closed on each message, even a failed one, so the file is not held open
                        // between writes.
                        sw.Close();
                    }
                }

            }catch(Exception)
            {
            }
		}
	
		/// <summary>
		/// Each Set method writes only if LogManager.IsAllowedToLog accepts its level, and it
		/// labels the line with its severity.
		/// </summary>
		public void SetFatal ( string component, string errorMessage )
		{
            if (LogManager.IsAllowedToLog(LogManager.FATAL_VERBOSE))
                this.WriteToLog("Fatal", component, errorMessage);
		}

		public void SetError ( string component, string errorMessage )
		{
            if (LogManager.IsAllowedToLog(LogManager.ERROR_VERBOSE))
                this.WriteToLog("Error", component, errorMessage);
		}

        public void SetWarning(string component, string errorMessage)
        {
            if (LogManager.IsAllowedToLog(LogManager.WARNING_VERBOSE))
                this.WriteToLog("Warning", component, errorMessage);
        }

        public void SetInfo(string component, string errorMessage)
        {
            if (LogManager.IsAllowedToLog(LogManager.INFO_VERBOSE))
                this.WriteToLog("Info", component, errorMessage);
        }
	}
}

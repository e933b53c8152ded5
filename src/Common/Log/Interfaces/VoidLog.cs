/*
 * An ILog whose every method does nothing, so code can log through it without checking whether a
 * real logger was set.
 */
namespace Landevik.Common.Log.Interfaces
{
    /// <summary>
    /// This is a default handler, that does nothing...
    /// </summary>
    public class VoidLog : ILog
    {
        public VoidLog()
        {
        }

        #region ILog Members


        public void Start()
        {
            
        }

        public void Stop()
        {
            
        }

        /// <summary>
        /// Gives an empty text rather than null, so callers can use the result without a null
        /// check.
        /// </summary>
        public string GetLog()
        {
            return "";
        }


        private void WriteToLog(string logMessage)
        {
        }

        public void SetFatal(string component, string errorMessage)
        {

        }

        public void SetError(string component, string errorMessage)
        {

        }

        public void SetWarning(string component, string errorMessage)
        {

        }

        public void SetInfo(string component, string errorMessage)
        {

        }
        #endregion
    }
}

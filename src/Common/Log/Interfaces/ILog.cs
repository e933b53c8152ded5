namespace Landevik.Common.Log.Interfaces
{
	/// <summary>
	/// Represents an interface to a log
	/// </summary>
	/// <remarks>Any application can use the log to output trace messages to the debugger or the console window</remarks>
	public interface ILog
	{
		/// <summary>
		/// Log messages are meant to be recorded between Start and Stop.
		/// </summary>
		void Start();

		void Stop();

		/// <summary>
		/// Gets the complete log message as a string
		/// </summary>
		/// <returns>Complete log message</returns>
		string GetLog();

		/// <summary>
		/// Establishes a fatal error message
		/// </summary>
		/// <remarks>This type of message must block the normal flow of the application (in the pass it was a blocking message box), but, currently, it is showed to the user simple as an error</remarks>
		/// <param name="component">What part of the application (Library, Juku or Lexical) causes the exception</param>
		/// <param name="errorMessage">Message of the exception</param>
		void SetFatal(string component, string errorMessage);

		/// <summary>
		/// Establishes an error message
		/// </summary>
		/// <remarks>This is the standard message which is show if something does not work properly</remarks>
		/// <param name="component">What part of the application (Library, Juku or Lexical) causes the exception</param>
		/// <param name="errorMessage">Message of the exception</param>
		void SetError(string component, string errorMessage);

		/// <summary>
		/// Establishes a warning message
		/// </summary>
		/// <remarks>This type of message is not the result of a real problem, but a problem might be detected in the near future</remarks>
		/// <param name="component">What part of the application (Library, Juku or Lexical) causes the exception</param>
		/// <param name="errorMessage">Message of the exception</param>
		void SetWarning(string component, string errorMessage);

		/// <summary>
		/// Establishes a informative message
		/// </summary>
		/// <remarks>This type of message is not the result of a problem, but it does not mean a good or bad result, just something is happening an somenone should take a look for</remarks>
		/// <param name="component">What part of the application (Library, Juku or Lexical) causes the exception</param>
		/// <param name="errorMessage">Message of the exception</param>
		void SetInfo(string component, string errorMessage);
	}
}

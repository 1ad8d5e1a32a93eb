using System;

namespace Devart.Shell
{
	/// <summary>
	/// Tells the errors that are shown to the user as messages from the ones that are faults of
	/// the program.
	/// </summary>
	public interface IErrorReportService
	{
		/// <summary>
		/// True for an error whose message is meant for the user: a MessageException, or an error
		/// the server or a file operation reported.
		/// </summary>
		bool IsMessageException(object sender, Exception exception);
	}
}

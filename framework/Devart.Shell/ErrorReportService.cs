/*
 * Treats MessageException, DbException, IOException, UnauthorizedAccessException and any type
 * derived from them as message exceptions; every other exception is not.
 */
using System;
using System.Data.Common;
using System.IO;

namespace Devart.Shell
{
	/// <summary>
	/// The hosts' IErrorReportService (ServiceManager.GetService&lt;IErrorReportService&gt;()).
	/// </summary>
	internal sealed class ErrorReportService : IErrorReportService
	{
		public bool IsMessageException(object sender, Exception exception)
		{
			return exception is MessageException
				|| exception is DbException
				|| exception is IOException
				|| exception is UnauthorizedAccessException;
		}
	}
}

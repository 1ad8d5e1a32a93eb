using System;

namespace Devart.SytaTor.TestSupport.SqlServer
{
	/// <summary>
	/// The ids of the module's tool windows.
	/// </summary>
	internal static class ToolWindows
	{
		public static readonly Guid TestManager = new Guid("C2103FD7-550F-462B-88F1-A030C9D8C6CC");

		public static readonly Guid TestResults = new Guid("71A8959B-6CFA-49DF-8FBA-4EB0DA1AB37D");
	}
}

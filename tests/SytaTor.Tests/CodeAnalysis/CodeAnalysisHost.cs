using System;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.CodeAnalysis;
using Devart.SytaTor.Utils.Profiles;
using SytaTor.Tests.Shell;
using Xunit;

namespace SytaTor.Tests.CodeAnalysis
{
	/// <summary>
	/// Runs steps in the command-line host as the launcher starts it after a valid licence: the
	/// common features ("CodeAnalysis" among them) load the code analysis module, and its service
	/// is resolved from the SQL Server provider's container.
	/// </summary>
	internal static class CodeAnalysisHost
	{
		public static void Run(Action<ICodeAnalysisService, IIocContainer> steps)
		{
			Exception failure = null;
			CommandLineRun.Run(new string[0], out string output, out string error, host =>
			{
				try
				{
					IIocContainer container = ServiceManager.GetContainer(Constants.SqlProviderId);
					steps(container.Resolve<ICodeAnalysisService>(), container);
				}
				catch (Exception ex)
				{
					failure = ex;
				}
			});
			if (failure != null)
			{
				throw new Exception("The code analysis run failed: " + failure.Message, failure);
			}
		}

		/// <summary>
		/// The codes that an analysis with the user's profile (the saved options) finds.
		/// </summary>
		public static string[] UserProfileCodes(ICodeAnalysisService service, IIocContainer container, string script)
		{
			CodeAnalysisResult result = service.Analyze(script, container.Resolve<CodeAnalysisProfile>(ProfileKind.User));
			Assert.Empty(result.Exceptions);
			return result.Units.Select(u => u.Code).ToArray();
		}
	}
}

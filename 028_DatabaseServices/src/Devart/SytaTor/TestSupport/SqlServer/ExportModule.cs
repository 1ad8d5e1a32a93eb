using System;
using System.Collections.Generic;
using DatabaseServices;
using Devart.SytaTor.TestSupport.SqlServer.UI.Views;
using Devart.Shell.Integration.Interfaces;

namespace Devart.SytaTor.TestSupport.SqlServer
{
	/// <summary>
	/// Lists the unit test support's module, registration and command-line verb for the hosts.
	/// </summary>
	public class ExportModule : IExportModule
	{
		public IEnumerable<Type> GetExports()
		{
			return new[]
			{
				typeof(TestSupportModule),
				typeof(IocModuleRegistration),
				typeof(TestSupportCommandProvider),
				typeof(TestManagerView),
				typeof(TestResultsView)
			};
		}
	}
}

using System;
using System.IO;
using System.Reflection;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.QueryProfiler;
using SytaTor.Tests.Shell;

namespace SytaTor.Tests.QueryProfiler
{
	/// <summary>
	/// Starts the command-line host (it loads 019 through its export module: QueryProfilerModule
	/// is one of the shell's common features) and gives the profiler the SQL Server container
	/// resolves; reads members of 019's internal view models by name.
	/// </summary>
	internal static class ProfilerHost
	{
		public static void Run(Action<IQueryProfiler> steps)
		{
			CommandLineRun.Run(new[] { "/?" }, out _, out _, host => steps(ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<IQueryProfiler>()));
		}

		public static string PlanPath(string name)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "QueryProfiler", name);
		}

		public static object Get(object instance, string property)
		{
			return instance.GetType().GetProperty(property, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(instance, null);
		}

		public static object Call(object instance, string method)
		{
			return instance.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(instance, null);
		}
	}
}

using System;
using Devart.SytaTor.SqlServer.Profiler.Models;

namespace s84U
{
	/// <summary>
	/// The plan types the property view leaves out: an operator's child operators, which the plan
	/// shows as nodes of their own.
	/// </summary>
	internal static class ExcludedPlanTypes
	{
		public static bool IsExcluded(Type type)
		{
			return type != null && typeof(RelOpType).IsAssignableFrom(type);
		}
	}
}

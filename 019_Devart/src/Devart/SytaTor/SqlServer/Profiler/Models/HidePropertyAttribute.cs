using System;

namespace Devart.SytaTor.SqlServer.Profiler.Models
{
	/// <summary>
	/// Names a property of the operator that the plan's property view does not show.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	internal sealed class HidePropertyAttribute : Attribute
	{
		public HidePropertyAttribute(string propertyName)
		{
			PropertyName = propertyName;
		}

		public string PropertyName { get; private set; }
	}
}

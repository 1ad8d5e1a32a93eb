using System;

namespace Devart.Shell
{
	/// <summary>
	/// Marks an exported options page: Name and Category are keys looked up in Resource, Order
	/// places the page among its siblings.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class OptionPageAttribute : FeatureDependentAttribute
	{
		public string Id { get; set; }

		public string Name { get; set; }

		public string Category { get; set; }

		public int Order { get; set; }

		public Type Resource { get; set; }
	}
}

using System;

namespace Devart.Shell.Common.OptionGroup
{
	/// <summary>
	/// Names a category of the options of an option group ([Category("...")] on its members): the
	/// category's id, the resource class and key of its caption, and its place among the
	/// categories.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class CategoryInfoAttribute : Attribute
	{
		public CategoryInfoAttribute(string category, Type resource, string name, int order)
		{
			Category = category;
			Resource = resource;
			Name = name;
			Order = order;
		}

		/// <param name="index">The place of the category among the categories of the group.</param>
		public CategoryInfoAttribute(string category, Type resource, string name, int order, int index)
			: this(category, resource, name, order)
		{
			Index = index;
		}

		public string Category { get; private set; }

		public Type Resource { get; private set; }

		public string Name { get; private set; }

		public int Order { get; private set; }

		public int Index { get; private set; }
	}
}

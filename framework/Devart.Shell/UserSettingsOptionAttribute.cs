using System;

namespace Devart.Shell
{
	/// <summary>
	/// Lists a user-settings provider among the settings a user can save and restore: Id names the
	/// settings, Name and Description are keys looked up in Resource, Category and Order place the
	/// entry among its siblings.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class UserSettingsOptionAttribute : Attribute
	{
		public UserSettingsOptionAttribute(string id)
		{
			Id = id;
		}

		public string Id { get; private set; }

		public string Category { get; set; }

		public string Name { get; set; }

		public string Description { get; set; }

		public int Order { get; set; }

		public Type Resource { get; set; }
	}
}

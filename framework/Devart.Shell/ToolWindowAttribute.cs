using System;

namespace Devart.Shell
{
	/// <summary>
	/// Marks a control as a tool window the GUI host can show: its id, caption (the Name key of the
	/// Resource class's texts) and image.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class ToolWindowAttribute : FeatureDependentAttribute
	{
		/// <summary>
		/// The window's id, a Guid in text form.
		/// </summary>
		public string Id { get; set; }

		/// <summary>
		/// The key of the caption among the texts of Resource.
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// The class whose static text properties hold the caption.
		/// </summary>
		public Type Resource { get; set; }

		public int ImageId { get; set; }

		/// <summary>
		/// The caption: the Resource's text named Name, else Name itself.
		/// </summary>
		public string GetCaption()
		{
			if (Resource != null && !string.IsNullOrEmpty(Name))
			{
				var property = Resource.GetProperty(Name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
				if (property != null && property.PropertyType == typeof(string))
				{
					return (string)property.GetValue(null, null);
				}
			}
			return Name;
		}
	}
}

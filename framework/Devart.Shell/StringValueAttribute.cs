using System;

namespace Devart.Shell
{
	/// <summary>
	/// The text of an enum member (EnumExtensions.GetStringValue).
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class StringValueAttribute : Attribute
	{
		public StringValueAttribute(string value)
		{
			Value = value;
		}

		public string Value { get; private set; }
	}
}

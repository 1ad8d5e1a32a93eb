using System;

namespace Devart.Shell
{
	/// <summary>
	/// Names the IOptionGroupController that holds the rules of an option group.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public sealed class OptionGroupControllerAttribute : Attribute
	{
		public OptionGroupControllerAttribute(Type controllerType)
		{
			ControllerType = controllerType;
		}

		public Type ControllerType { get; private set; }

		/// <summary>
		/// A new controller of the option group's type; null when the type names none.
		/// </summary>
		public static IOptionGroupController CreateController(Type optionGroupType)
		{
			OptionGroupControllerAttribute attribute = (OptionGroupControllerAttribute)GetCustomAttribute(optionGroupType, typeof(OptionGroupControllerAttribute));
			return attribute == null ? null : (IOptionGroupController)Activator.CreateInstance(attribute.ControllerType, true);
		}
	}
}

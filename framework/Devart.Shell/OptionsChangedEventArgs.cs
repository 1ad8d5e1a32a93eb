using System;

namespace Devart.Shell
{
	/// <summary>
	/// An option group whose edited values were saved (IOptionsService.OptionsChanged).
	/// </summary>
	public class OptionsChangedEventArgs : EventArgs
	{
		public OptionsChangedEventArgs(string optionGroupId, IOptionGroup optionGroup)
		{
			OptionGroupId = optionGroupId;
			OptionGroup = optionGroup;
		}

		public string OptionGroupId { get; private set; }

		public IOptionGroup OptionGroup { get; private set; }
	}
}

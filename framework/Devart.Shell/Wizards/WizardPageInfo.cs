using System;

namespace Devart.Shell.Wizards
{
	/// <summary>
	/// A page a wizard registered: its type (made with the wizard as the argument of its
	/// constructor), key, caption, description and help keyword.
	/// </summary>
	public class WizardPageInfo
	{
		public WizardPageInfo(Type pageType, string key, string caption, string description, string helpKeyword)
		{
			PageType = pageType;
			Key = key;
			Caption = caption;
			Description = description;
			HelpKeyword = helpKeyword;
		}

		public Type PageType { get; private set; }

		public string Key { get; private set; }

		public string Caption { get; private set; }

		public string Description { get; private set; }

		public string HelpKeyword { get; private set; }
	}
}

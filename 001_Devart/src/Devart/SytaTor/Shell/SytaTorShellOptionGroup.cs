using System.ComponentModel;
using Devart.Shell;
using DevExpress.XtraTab;

namespace Devart.SytaTor.Shell
{
	/// <summary>
	/// The shell's options: the shortcut scheme and the tab and window layout that the Tabs and
	/// Windows page edits. A product derives its "Shell" group from it.
	/// </summary>
	internal abstract class SytaTorShellOptionGroup : OptionGroup
	{
		[DefaultValue("Default")]
		public string ActiveShortcutScheme { get; set; }

		[DefaultValue(TabHeaderLocation.Top)]
		public TabHeaderLocation TabLayout { get; set; }

		[DefaultValue(TabOrientation.Horizontal)]
		public TabOrientation TabOrientation { get; set; }

		[DefaultValue(true)]
		public bool InsertTabsToTheRight { get; set; }

		[DefaultValue(true)]
		public bool InsertTabsNextToActive { get; set; }

		[DefaultValue(false)]
		public bool MultiRowTabs { get; set; }

		[DefaultValue(false)]
		public bool AutoFillTabs { get; set; }

		[DefaultValue(false)]
		public bool BoldTextOnSelectedTabs { get; set; }

		/// <summary>
		/// In pixels.
		/// </summary>
		[DefaultValue(250)]
		public int MaxTabWidth { get; set; }

		[DefaultValue(true)]
		public bool CloseTabsWithMiddleClick { get; set; }

		[DefaultValue(ClosePageButtonShowMode.InActiveTabPageHeader)]
		public ClosePageButtonShowMode CloseButtonShowMode { get; set; }

		/// <summary>
		/// The character a tab caption carries while its document has unsaved changes.
		/// </summary>
		[DefaultValue('*')]
		public char DirtyIndicator { get; set; }

		[DefaultValue(true)]
		public bool ShowMainFormTitle { get; set; }

		[DefaultValue(false)]
		public bool TitleToTheLeft { get; set; }

		[DefaultValue(true)]
		public bool AppendActiveWindowCaption { get; set; }

		[DefaultValue(true)]
		public bool RichDocTips { get; set; }
	}
}

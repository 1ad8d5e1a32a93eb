/*
 * Makes MSSMS the Shell option group's default shortcut scheme.
 */
using Devart.SytaTor.Shell;
using Devart.Shell;

namespace Devart.SytaTor.Studio
{
	[OptionGroup(Name = "Shell")]
	internal class SqlServerShellOptionGroup : SytaTorShellOptionGroup
	{
		public SqlServerShellOptionGroup()
		{
			ChangeDefaultValue(nameof(this.ActiveShortcutScheme), "MSSMS");
		}
		
		public override void SetDefaults()
		{
			base.SetDefaults();
			// Runs after base.SetDefaults so the base reset cannot leave another scheme active.
			this.SetValue(nameof(this.ActiveShortcutScheme), "MSSMS");
		}
		
	}
}

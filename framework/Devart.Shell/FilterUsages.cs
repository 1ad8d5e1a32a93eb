using System;

namespace Devart.Shell
{
	/// <summary>
	/// The file dialogs a document factory's file filter is offered in.
	/// </summary>
	[Flags]
	public enum FilterUsages
	{
		None = 0,
		Open = 1,
		Load = 2,
		Browse = 4,
		BrowseAndOpen = Browse | Open
	}
}

using System;

namespace Devart.Shell.Controls
{
	/// <summary>
	/// How a <see cref="CustomGridView"/>'s column layout is kept: Id names the saved layout.
	/// </summary>
	public class GridViewLayoutOptions
	{
		public Guid Id { get; set; }
	
		/// <summary>
		/// A saved layout of another version is dropped.
		/// </summary>
		public string LayoutVersion { get; set; }
}
}

using System;

namespace Devart.Shell
{
	/// <summary>
	/// The GUI host that the GUI launcher starts after its licence check. Only its outline is here
	/// so the launcher builds; the host itself (main window, modules' commands, services) is the
	/// work of the GUI host issue.
	/// </summary>
	public class ShellHost : IDisposable
	{
		private readonly ShellInitParameters parameters;

		public ShellHost(ShellInitParameters parameters)
		{
			this.parameters = parameters;
		}

		public void Start()
		{
		}

		public void Dispose()
		{
		}
	}
}

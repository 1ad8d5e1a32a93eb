using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Devart.Shell.IDE
{
	/// <summary>
	/// The windows of the GUI host: the tool windows are the exported [ToolWindow] controls,
	/// created on first use and shown in the main window's bottom area; dialogs belong to the main
	/// window.
	/// </summary>
	internal sealed class WindowsService : IWindowsService
	{
		private readonly MainForm mainForm;
		private readonly Func<IEnumerable<Type>> exports;
		private readonly Dictionary<Guid, ToolWindowHost> toolWindows = new Dictionary<Guid, ToolWindowHost>();

		public WindowsService(MainForm mainForm, Func<IEnumerable<Type>> exports)
		{
			this.mainForm = mainForm;
			this.exports = exports;
		}

		public IWin32Window DialogOwner
		{
			get { return mainForm; }
		}

		public IToolWindow FindToolWindow(Guid id)
		{
			ToolWindowHost host;
			if (toolWindows.TryGetValue(id, out host))
			{
				return host;
			}
			foreach (Type type in exports())
			{
				ToolWindowAttribute attribute = (ToolWindowAttribute)Attribute.GetCustomAttribute(type, typeof(ToolWindowAttribute), false);
				Guid windowId;
				if (attribute == null || !Guid.TryParse(attribute.Id, out windowId) || windowId != id || !typeof(Control).IsAssignableFrom(type))
				{
					continue;
				}
				host = new ToolWindowHost(mainForm, (Control)Activator.CreateInstance(type, true), attribute.GetCaption());
				toolWindows.Add(id, host);
				return host;
			}
			return null;
		}
	}
}

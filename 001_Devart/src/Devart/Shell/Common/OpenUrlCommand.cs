using System;
using System.Diagnostics;
using System.Windows.Input;

namespace Devart.Shell.Common
{
	// Devart.Shell has an ICommand of its own (the shell's menu commands); this file means WPF's.
	using ICommand = System.Windows.Input.ICommand;

	/// <summary>
	/// A link command: opens the address in the user's browser. The caption is the link's text.
	/// It can execute only with an address.
	/// </summary>
	internal class OpenUrlCommand : ICommand
	{
		public OpenUrlCommand(string url, string caption)
		{
			Url = url;
			Caption = caption;
		}

		public string Url { get; private set; }

		public string Caption { get; private set; }

		public event EventHandler CanExecuteChanged
		{
			add
			{
			}
			remove
			{
			}
		}

		public bool CanExecute(object parameter)
		{
			return !string.IsNullOrEmpty(Url);
		}

		public void Execute(object parameter)
		{
			if (!CanExecute(parameter))
			{
				return;
			}
			try
			{
				Process.Start(Url);
			}
			catch (Exception exception)
			{
				ServiceManager.HandleException(this, exception);
			}
		}
	}
}

using System;
using System.Windows.Input;

namespace Devart.Shell.Common
{
	// Devart.Shell has an ICommand of its own (the shell's menu commands); this file means WPF's.
	using ICommand = System.Windows.Input.ICommand;

	/// <summary>
	/// A command that runs the given action; it can always execute.
	/// </summary>
	internal class RelayCommand : ICommand
	{
		private readonly Action execute;

		public RelayCommand(Action execute)
		{
			if (execute == null)
			{
				throw new ArgumentNullException("execute");
			}
			this.execute = execute;
		}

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
			return true;
		}

		public void Execute(object parameter)
		{
			execute();
		}
	}
}

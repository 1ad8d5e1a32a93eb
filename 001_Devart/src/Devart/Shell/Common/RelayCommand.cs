using System;
using System.Windows.Input;

namespace Devart.Shell.Common
{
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

using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.IDE;
using Xunit;

namespace SytaTor.Tests.Gui
{
	/// <summary>
	/// The steps the GUI tests share inside a host that GuiHostRunner started: the Options dialog,
	/// the shell's command router, the UI thread's synchronization context and waiting for the
	/// window to get somewhere.
	/// </summary>
	internal static class GuiSteps
	{
		/// <summary>
		/// Opens Tools > Options and runs the steps on the dialog once it shows.
		/// </summary>
		public static void WithOptionsDialog(MainForm mainForm, Action<OptionsDialog> steps)
		{
			Exception failure = null;
			EventHandler idle = null;
			idle = delegate
			{
				OptionsDialog dialog = Application.OpenForms.OfType<OptionsDialog>().FirstOrDefault();
				if (dialog == null || !dialog.Visible)
				{
					return;
				}
				Application.Idle -= idle;
				try
				{
					steps(dialog);
				}
				catch (Exception ex)
				{
					failure = ex;
				}
				finally
				{
					if (dialog.Visible)
					{
						dialog.Close();
					}
				}
			};
			Application.Idle += idle;
			mainForm.FindMenuItem("&Tools", "&Options...").PerformClick();
			Application.Idle -= idle;
			if (failure != null)
			{
				throw new Exception(failure.Message, failure);
			}
		}

		/// <summary>
		/// Invokes the command through the shell's command router, with the object the command
		/// works on, as a menu does.
		/// </summary>
		public static CommandStatus Invoke(string name, string group, object instance)
		{
			ShellCommand command = (ShellCommand)ServiceManager.Commands.FindCommand(name, group);
			Assert.NotNull(command);
			FieldInfo field = ServiceManager.Commands.GetType().GetField("router", BindingFlags.Instance | BindingFlags.NonPublic);
			CommandRouter router = ((Func<CommandRouter>)field.GetValue(ServiceManager.Commands))();
			return router.Invoke(command, instance);
		}

		/// <summary>
		/// Mono's WindowsFormsSynchronizationContext posts through one control, made by the first
		/// UI thread of the process; what a later host posts would go to a thread that has ended.
		/// The control is made again on this host's UI thread.
		/// </summary>
		public static void PostToThisThread()
		{
			FieldInfo field = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.Static | BindingFlags.NonPublic);
			if (field == null)
			{
				return;
			}
			Control control = new Control();
			control.CreateControl();
			IntPtr handle = control.Handle;
			field.SetValue(null, control);
		}

		/// <summary>
		/// Runs the window's messages until the condition holds or the time is up.
		/// </summary>
		public static void WaitFor(Func<bool> condition, int seconds)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!condition() && watch.Elapsed < TimeSpan.FromSeconds(seconds))
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}
	}
}

using System;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;

namespace SytaTor.Tests.FindInvalidObjects
{
	/// <summary>
	/// Runs steps in the GUI host (under xvfb-run) as the GUI launcher starts it after a valid
	/// licence, with the edition's features added after the common ones, as the command-line host
	/// adds them.
	/// </summary>
	internal static class EditionGuiHost
	{
		/// <summary>
		/// Starts the GUI host on the calling thread (as the other GUI tests do, so that every run's
		/// window thread is the same), runs the steps once its main window is idle, then closes it;
		/// a run is stopped after a minute.
		/// </summary>
		public static void Run(Action<Form> steps)
		{
			Exception failure = null;
			EventHandler idle = null;
			idle = delegate
			{
				Form mainWindow = ServiceManager.MainWindow as Form;
				if (mainWindow == null || !mainWindow.Visible)
				{
					return;
				}
				Application.Idle -= idle;
				try
				{
					steps(mainWindow);
				}
				catch (Exception ex)
				{
					failure = ex;
				}
				finally
				{
					mainWindow.Close();
				}
			};
			var watchdog = new System.Windows.Forms.Timer { Interval = 60000 };
			watchdog.Tick += delegate
			{
				watchdog.Stop();
				failure = failure ?? new TimeoutException("The GUI host did not stop.");
				foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
				{
					form.Close();
				}
			};
			try
			{
				Application.Idle += idle;
				watchdog.Start();
				using (var host = new global::Launcher.ShellHost(new ShellInitParameters(new ProductInfoService())))
				{
					host.Start();
				}
			}
			finally
			{
				Application.Idle -= idle;
				watchdog.Stop();
				watchdog.Dispose();
			}
			if (failure != null)
			{
				throw new InvalidOperationException("Failed in the GUI host: " + failure.Message, failure);
			}
		}

		/// <summary>
		/// The control and every control inside it.
		/// </summary>
		public static System.Collections.Generic.IEnumerable<Control> Descendants(Control control)
		{
			foreach (Control child in control.Controls)
			{
				yield return child;
				foreach (Control descendant in Descendants(child))
				{
					yield return descendant;
				}
			}
		}
	}
}

using System;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;

namespace SytaTor.Tests.DataExportImport
{
	/// <summary>
	/// Starts the GUI host (as the GUI launcher does after a valid licence) and runs an action once
	/// its main window is up and idle; then closes the window, which ends the host. A window left
	/// open after 60 seconds is closed, so a run cannot hang.
	/// </summary>
	internal static class GuiHostRun
	{
		public static void Run(Action whileRunning)
		{
			Exception failure = null;
			Timer watchdog = new Timer { Interval = 60000 };
			watchdog.Tick += delegate
			{
				watchdog.Stop();
				failure = failure ?? new TimeoutException("The GUI host did not finish within 60 seconds.");
				foreach (Form form in Application.OpenForms.Cast<Form>().Reverse().ToList())
				{
					form.Close();
				}
			};
			EventHandler idle = null;
			idle = delegate
			{
				Application.Idle -= idle;
				try
				{
					whileRunning();
				}
				catch (Exception ex)
				{
					failure = ex;
				}
				finally
				{
					foreach (Form form in Application.OpenForms.Cast<Form>().Reverse().ToList())
					{
						form.Close();
					}
				}
			};
			Application.Idle += idle;
			watchdog.Start();
			try
			{
				using (ShellHost host = new global::Launcher.ShellHost(new ShellInitParameters(new ProductInfoService())))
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
		/// Runs action on the first idle moment that a window of type T is open (a modal window's
		/// own message loop), handing it that window.
		/// </summary>
		public static void WhenOpen<T>(Action<T> action) where T : Form
		{
			EventHandler idle = null;
			idle = delegate
			{
				T form = Application.OpenForms.OfType<T>().FirstOrDefault();
				if (form == null || !form.Visible)
				{
					return;
				}
				Application.Idle -= idle;
				action(form);
			};
			Application.Idle += idle;
		}
	}
}

using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Devart.Shell;

namespace SytaTor.Tests.Gui
{
	/// <summary>
	/// Starts the GUI host as the GUI launcher does after a valid licence (the launcher's ShellHost
	/// with ProductInfoService) on a thread of its own, runs the test's steps once the main window is
	/// up and idle, and returns when the window has closed. A step that fails closes the window
	/// and is rethrown; the host is stopped after a minute in any case.
	/// </summary>
	internal static class GuiHostRunner
	{
		public static void Run(Action<Form> steps)
		{
			Exception failure = null;
			Thread thread = new Thread(() =>
			{
				try
				{
					bool ran = false;
					EventHandler idle = null;
					idle = delegate
					{
						Form mainWindow = ServiceManager.MainWindow as Form;
						if (ran || mainWindow == null || !mainWindow.Visible)
						{
							return;
						}
						ran = true;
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
							if (!mainWindow.IsDisposed)
							{
								mainWindow.Close();
							}
						}
					};
					Application.Idle += idle;
					System.Windows.Forms.Timer stop = new System.Windows.Forms.Timer { Interval = 60000 };
					stop.Tick += delegate
					{
						stop.Stop();
						failure = failure ?? new TimeoutException("The GUI host did not stop.");
						foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
						{
							form.Close();
						}
					};
					stop.Start();
					using (ShellHost host = new global::Launcher.ShellHost(new ShellInitParameters(new ProductInfoService())))
					{
						host.Start();
					}
					stop.Dispose();
					Application.Idle -= idle;
				}
				catch (Exception ex)
				{
					failure = failure ?? ex;
				}
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();
			if (failure != null)
			{
				throw new Exception("The GUI host run failed: " + failure.Message, failure);
			}
		}
	}
}

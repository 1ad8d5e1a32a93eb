/*
 * Returns the monitor menu command texts from the embedded MonitorSR resources. Each text is
 * looked up in the current UI culture by a key equal to its property name, and the ResourceManager
 * is built on first use and then reused.
 */
using System.Globalization;
using System.Resources;

namespace Devart.SytaTor.Monitor
{
	/// <summary>
	/// The texts of the monitor module (Properties/MonitorSR.resx).
	/// </summary>
	internal static class MonitorSR
	{
		private static ResourceManager resourceManager;

		private static ResourceManager ResourceManager
		{
			get
			{
				if (resourceManager == null)
				{
					resourceManager = new ResourceManager("Devart.SytaTor.Monitor.MonitorSR", typeof(MonitorSR).Assembly);
				}
				return resourceManager;
			}
		}

		private static string GetString(string name)
		{
			return ResourceManager.GetString(name, CultureInfo.CurrentUICulture);
		}

		public static string MonitorMenuCmdText
		{
			get { return GetString("MonitorMenuCmdText"); }
		}

		public static string ShowMonitorMenuCmdText
		{
			get { return GetString("ShowMonitorMenuCmdText"); }
		}
	}
}

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.Threading;

namespace Devart.SytaTor.Wcf
{
	/// <summary>
	/// The COM-visible client the add-ins create: each call goes over the named pipe (ServiceUrl)
	/// to the running application; when nothing listens there, the application
	/// (ApplicationExeName, beside this assembly) is started and the call is made again once it
	/// serves.
	/// </summary>
	[ComVisible(true)]
	public abstract class SytaTorService
	{
		/// <summary>
		/// How long a started application is waited for.
		/// </summary>
		private static readonly TimeSpan StartTimeout = TimeSpan.FromSeconds(60);

		private static readonly TimeSpan RetryInterval = TimeSpan.FromMilliseconds(500);

		/// <summary>
		/// The net.pipe address the application hosts its service at.
		/// </summary>
		protected abstract string ServiceUrl { get; }

		/// <summary>
		/// The file name of the application's executable.
		/// </summary>
		protected abstract string ApplicationExeName { get; }

		public Guid GetProviderId()
		{
			return Call(service => service.GetProviderId());
		}

		public Guid GetDebuggerId()
		{
			return Call(service => service.GetDebuggerId());
		}

		public Guid GetEditorFactoryId()
		{
			return Call(service => service.GetEditorFactoryId());
		}

		public string GetCompareCommandGroup()
		{
			return Call(service => service.GetCompareCommandGroup());
		}

		/// <summary>
		/// The full path of the application: ApplicationExeName in the directory of this assembly.
		/// </summary>
		protected string ApplicationPath
		{
			get { return Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), ApplicationExeName); }
		}

		private T Call<T>(Func<ISytaTorWcfService, T> call)
		{
			try
			{
				return Invoke(call);
			}
			catch (EndpointNotFoundException)
			{
				StartApplication();
			}
			DateTime deadline = DateTime.UtcNow + StartTimeout;
			while (true)
			{
				try
				{
					return Invoke(call);
				}
				catch (EndpointNotFoundException)
				{
					if (DateTime.UtcNow >= deadline)
					{
						throw;
					}
					Thread.Sleep(RetryInterval);
				}
			}
		}

		private T Invoke<T>(Func<ISytaTorWcfService, T> call)
		{
			ChannelFactory<ISytaTorWcfService> factory = new ChannelFactory<ISytaTorWcfService>(new NetNamedPipeBinding(), new EndpointAddress(ServiceUrl));
			try
			{
				ISytaTorWcfService channel = factory.CreateChannel();
				T result = call(channel);
				((IClientChannel)channel).Close();
				factory.Close();
				return result;
			}
			catch
			{
				factory.Abort();
				throw;
			}
		}

		/// <exception cref="Win32Exception">The application cannot be started.</exception>
		private void StartApplication()
		{
			Process.Start(new ProcessStartInfo(ApplicationPath) { UseShellExecute = false });
		}
	}
}

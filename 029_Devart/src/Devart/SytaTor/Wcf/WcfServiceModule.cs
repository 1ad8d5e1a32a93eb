using System;
using System.ServiceModel;
using Devart.Shell;
using Devart.Shell.Integration.Interfaces;

namespace Devart.SytaTor.Wcf
{
	/// <summary>
	/// Hosts a provider's SytaTorWcfService for the add-ins at a net.pipe address while the
	/// application's own window runs (IdeType.Standalone): opened by Attach, closed by Detach.
	/// The command-line host and the Visual Studio add-in host nothing.
	/// </summary>
	public abstract class WcfServiceModule : IModuleBase, IDisposable
	{
		private readonly Type serviceType;
		private readonly string url;
		private ServiceHost host;

		/// <param name="serviceType">The SytaTorWcfService to host.</param>
		/// <param name="url">The net.pipe address; the add-ins' SytaTorService connects to the same.</param>
		protected WcfServiceModule(Type serviceType, string url)
		{
			this.serviceType = serviceType;
			this.url = url;
		}

		/// <summary>
		/// The open host, or null while the service is not hosted.
		/// </summary>
		internal ServiceHost Host
		{
			get { return host; }
		}

		public void Attach(IShellIntegration shellIntegration)
		{
			IShellService shell = ServiceManager.Shell;
			if (shell == null || shell.IdeType != IdeType.Standalone)
			{
				return;
			}
			Open();
		}

		/// <summary>
		/// Opens the host. An address another instance already serves, or a platform that cannot
		/// host the binding, is traced; the application goes on without the service.
		/// </summary>
		internal void Open()
		{
			if (host != null)
			{
				return;
			}
			ServiceHost serviceHost = new ServiceHost(serviceType);
			try
			{
				serviceHost.AddServiceEndpoint(typeof(ISytaTorWcfService), new NetNamedPipeBinding(), url);
				serviceHost.Open();
				host = serviceHost;
			}
			catch (Exception ex) when (ex is CommunicationException || ex is InvalidOperationException || ex is PlatformNotSupportedException || ex is NotSupportedException)
			{
				serviceHost.Abort();
				ServiceManager.TraceException(this, ex);
			}
		}

		public void Detach()
		{
			if (host == null)
			{
				return;
			}
			try
			{
				host.Close();
			}
			catch (CommunicationException)
			{
				host.Abort();
			}
			catch (TimeoutException)
			{
				host.Abort();
			}
			host = null;
		}

		public void Dispose()
		{
			Detach();
		}
	}
}

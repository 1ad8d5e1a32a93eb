using Devart.Shell;

namespace Devart.SytaTor.Documenter.Html
{
	/// <summary>
	/// The server a page belongs to, shown in its header.
	/// </summary>
	internal class ServerInfoProvider
	{
		public ServerInfoProvider(IIocContainer container, IDocModel server, bool isDark)
		{
			Server = server;
			IsDark = isDark;
		}

		public IDocModel Server { get; private set; }

		public bool IsDark { get; private set; }

		public string ServerName
		{
			get { return Server.DisplayName; }
		}
	}
}

namespace tNkA
{
	/// <summary>
	/// The help keywords of the Security Manager.
	/// </summary>
	internal sealed class HelpKeywords
	{
		/// <summary>
		/// The Security Manager tool window.
		/// </summary>
		public static readonly string SecurityManager = "Devart.SytaTor.SqlServer.SqlSecurityManager";

		private HelpKeywords()
		{
		}
	}
}

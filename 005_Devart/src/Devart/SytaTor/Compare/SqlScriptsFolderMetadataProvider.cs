using Devart.Shell;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// A folder of SQL Server object scripts as a comparison side.
	/// </summary>
	public class SqlScriptsFolderMetadataProvider : ScriptFolderMetadataProvider
	{
		public SqlScriptsFolderMetadataProvider(IIocContainer container)
			: base(container)
		{
		}

		public SqlScriptsFolderMetadataProvider(IIocContainer container, string commentsEncoding, string serverVersion, string collation)
			: base(container)
		{
			CommentsEncoding = commentsEncoding;
			ServerVersion = serverVersion;
			Collation = collation;
		}
	}
}

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// Base of the catalog readers the reader provider chooses: a reader's Name is the key the
	/// readers that depend on it name (AddDependency).
	/// </summary>
	internal abstract class ServerReaderBase : ObjectsReaderBase
	{
		protected ServerReaderBase(string name)
			: base(name)
		{
		}
	}
}

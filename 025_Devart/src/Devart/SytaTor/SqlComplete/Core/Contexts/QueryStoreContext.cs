namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// The Query Store options: keywords only.
	/// </summary>
	internal class QueryStoreContext : CodeContext
	{
		public QueryStoreContext(CodeContexts anContextType)
			: base(anContextType, null)
		{
		}
	}
}

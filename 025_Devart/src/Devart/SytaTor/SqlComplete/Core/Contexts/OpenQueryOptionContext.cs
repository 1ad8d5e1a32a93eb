namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// The query text of OPENQUERY: no declarations.
	/// </summary>
	internal class OpenQueryOptionContext : CodeContext
	{
		public OpenQueryOptionContext(CodeContexts anContextType)
			: base(anContextType, null)
		{
		}
	}
}

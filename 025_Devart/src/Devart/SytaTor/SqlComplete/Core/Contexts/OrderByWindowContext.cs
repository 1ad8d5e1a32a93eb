namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// ORDER BY inside a window (OVER) clause.
	/// </summary>
	internal class OrderByWindowContext : OrderByContext
	{
		public OrderByWindowContext(CodeContexts anContextType)
			: base(anContextType)
		{
		}
	}
}

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// JOIN: the same sources as FROM.
	/// </summary>
	internal class JoinContext : SelectFromContext
	{
		public JoinContext(CodeContexts anContextType)
			: base(anContextType)
		{
		}
	}
}

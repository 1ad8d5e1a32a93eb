namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// SET and WITH options: keywords only.
	/// </summary>
	internal class OptionsContext : CodeContext
	{
		public OptionsContext(CodeContexts anContextType)
			: base(anContextType, null)
		{
		}
	}
}

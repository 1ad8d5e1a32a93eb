namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// Builds the empty template of a kind's documentation model (the sections it may have).
	/// </summary>
	public interface IEmptyModelBuilder
	{
		IDocModel Build(IDocModel owner);
	}
}

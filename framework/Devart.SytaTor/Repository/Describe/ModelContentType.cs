namespace Devart.SytaTor.Repository.Describe
{
	/// <summary>
	/// What part of a model a load-up reads.
	/// </summary>
	public enum ModelContentType
	{
		/// <summary>
		/// A property of the object's declaration (e.g. its source text), by property id.
		/// </summary>
		Declaration
	}
}

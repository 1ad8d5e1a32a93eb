namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// An element that the user may include in or leave out of the documentation.
	/// </summary>
	public interface IIncludable
	{
		/// <summary>
		/// True when the element goes into the documentation.
		/// </summary>
		bool Included { get; set; }
	}
}

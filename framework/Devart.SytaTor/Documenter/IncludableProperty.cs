namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// A value of a documentation model that the user may leave out; it starts included.
	/// </summary>
	public class IncludableProperty : Property, IIncludable
	{
		public IncludableProperty(string name, object value, PresentationType presentationType, string displayName)
			: base(name, value, presentationType, displayName)
		{
			Included = true;
		}

		public IncludableProperty(string name, object value, PresentationType presentationType, bool visible, string displayName)
			: base(name, value, presentationType, visible, displayName)
		{
			Included = true;
		}

		public bool Included { get; set; }
	}
}

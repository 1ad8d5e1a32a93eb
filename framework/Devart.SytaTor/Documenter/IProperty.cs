namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// A named value of a documentation model: a property (shown in the property table) or a
	/// member (shown as a section of its own).
	/// </summary>
	public interface IProperty
	{
		/// <summary>
		/// The key of the value in its model.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// The caption shown for the value.
		/// </summary>
		string DisplayName { get; }

		object Value { get; set; }

		PresentationType PresentationType { get; }

		bool Visible { get; set; }

		/// <summary>
		/// The model the value belongs to.
		/// </summary>
		IDocModel Owner { get; set; }
	}
}

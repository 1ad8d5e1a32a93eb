namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// Names an object a model depends on (its kind and name) until the dependencies builder finds
	/// the object's model; an identifier that stays unresolved is shown by its name.
	/// </summary>
	public class DocModelIdentifier
	{
		public string Name { get; set; }

		/// <summary>
		/// The kind, as the models' ObjectType names it.
		/// </summary>
		public string ObjectType { get; set; }

		public override string ToString()
		{
			return Name ?? string.Empty;
		}
	}
}

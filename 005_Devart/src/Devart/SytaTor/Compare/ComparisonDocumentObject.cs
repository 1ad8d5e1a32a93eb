namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// An object row of a comparison document.
	/// </summary>
	public class ComparisonDocumentObject
	{
		public ComparisonDocumentObject(string objectType, string name, string state)
		{
			ObjectType = objectType;
			Name = name;
			State = state;
		}

		public string ObjectType { get; private set; }

		public string Name { get; private set; }

		public string State { get; private set; }
	}
}

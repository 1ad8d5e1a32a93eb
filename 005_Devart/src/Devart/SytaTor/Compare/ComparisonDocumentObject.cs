namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// An object row of a comparison document; a table of a data comparison holds its rows
	/// (ObjectType Row, Name the key values, State).
	/// </summary>
	public class ComparisonDocumentObject
	{
		private readonly System.Collections.Generic.List<ComparisonDocumentObject> rows = new System.Collections.Generic.List<ComparisonDocumentObject>();

		public ComparisonDocumentObject(string objectType, string name, string state)
		{
			ObjectType = objectType;
			Name = name;
			State = state;
		}

		public string ObjectType { get; private set; }

		public string Name { get; private set; }

		public string State { get; private set; }

		public System.Collections.Generic.IList<ComparisonDocumentObject> Rows
		{
			get { return rows; }
		}
	}
}

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The sequences of the database.
	/// </summary>
	internal class SequencesReader : CatalogObjectsReader
	{
		public SequencesReader()
			: base("Sequences", DbObjectType.Sequence)
		{
		}

		protected override string SelectQuery()
		{
			return Queries.Sequence;
		}
	}
}

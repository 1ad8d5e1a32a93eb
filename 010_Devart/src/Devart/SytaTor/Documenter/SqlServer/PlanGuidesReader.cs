namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The plan guides of the database; no catalog query of its own here.
	/// </summary>
	internal class PlanGuidesReader : CatalogObjectsReader
	{
		public PlanGuidesReader()
			: base("Plan Guides", DbObjectType.PlanGuide)
		{
		}

		protected override string SelectQuery()
		{
			return null;
		}
	}
}

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The hints of the plan guides; no catalog query of its own here, so it does not run.
	/// </summary>
	internal class PlanGuideHintsReader : CatalogDetailsReader
	{
		public PlanGuideHintsReader()
			: base("Plan Guide Hints")
		{
		}

		protected override string SelectQuery()
		{
			return null;
		}
	}
}

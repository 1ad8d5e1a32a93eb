namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The actions of the audit specifications; no catalog query of its own here, so it does not run.
	/// </summary>
	internal class AuditSpecificationDetailsReader : CatalogDetailsReader
	{
		public AuditSpecificationDetailsReader()
			: base("Database Audit Specification Details")
		{
		}

		protected override string SelectQuery()
		{
			return null;
		}
	}
}

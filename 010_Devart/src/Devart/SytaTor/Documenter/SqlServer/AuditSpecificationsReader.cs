namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The database audit specifications; no catalog query of its own here.
	/// </summary>
	internal class AuditSpecificationsReader : CatalogObjectsReader
	{
		public AuditSpecificationsReader()
			: base("Database Audit Specifications", DbObjectType.AuditSpecification)
		{
		}

		protected override string SelectQuery()
		{
			return null;
		}
	}
}

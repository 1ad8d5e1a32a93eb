/*
 * Reads extended properties attached to Service Broker routes. No Read override is given, so each
 * row is handled entirely by DatabaseObjectExtendedPropertiesReader.
 */
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;

namespace Ks
{
	internal class RouteExtendedPropertiesReader : DatabaseObjectExtendedPropertiesReader
	{
		/// <summary>
		/// Routes have no schema, so the query returns no schema column. route_id is aliased as
		/// object_id, and the LEFT JOIN leaves parent null when no route row matches.
		/// </summary>
		public RouteExtendedPropertiesReader() : base(DbObjectType.Route, "SELECT\r\n  p.class,\r\n  p.name,\r\n  r.name as parent,\r\n  p.value as property_value,\r\n  case when SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'numeric' OR SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'decimal' then CAST(p.value AS nvarchar(42)) else null end as string_value,\r\n  r.route_id as object_id,\r\n  p.minor_id,\r\n  SQL_VARIANT_PROPERTY(p.value, 'BaseType') as basetype,\r\n  SQL_VARIANT_PROPERTY(p.value, 'Precision') as [precision],\r\n  SQL_VARIANT_PROPERTY(p.value, 'Scale') as scale,\r\n  SQL_VARIANT_PROPERTY(p.value, 'Collation') as collation,\r\n  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') as maxlength,\r\n  CASE WHEN SQL_VARIANT_PROPERTY(p.value, 'Collation') IS NULL THEN NULL ELSE DATABASEPROPERTYEX(DB_NAME(), 'Collation') END as dbcollation\r\nFROM\r\n  sys.extended_properties AS p WITH(NOLOCK)\r\nLEFT JOIN sys.routes AS r WITH(NOLOCK)\r\n  ON p.major_id = r.route_id\r\nWHERE\r\n  p.class = 19 AND\r\n  p.minor_id = 0\r\nORDER BY\r\n  r.route_id,\r\n  p.name")
		{
		}
	}
}

/*
 * Reads rules into SqlRuleModel objects, each with its defining text, and places each one under
 * its schema through InitRootInfo.
 */
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Ks
{
	internal class RuleReader : SchemaObjectReader
	{
		public RuleReader()
			: base("Rules")
		{
		}

		public override string GetQuery(string databaseName)
		{
			// Before 2005, the text comes from syscomments and rules are picked by the IsRule
			// object property; later servers use sys.sql_modules and object type R. Both queries
			// alias the text as bound_object_expression and order by schema and then rule name, so
			// Read works with either.
			if (!Is2005OrGreater())
			{
				return "SELECT\r\n  schemas.name AS schema_name,\r\n  o.name AS rule_name,\r\n  dfn.text AS bound_object_expression\r\nFROM sysobjects AS o WITH (NOLOCK)\r\nINNER JOIN dbo.sysusers AS schemas WITH(NOLOCK) ON schemas.uid = o.uid\r\nLEFT JOIN dbo.syscomments AS dfn WITH(NOLOCK) ON dfn.id = o.id\r\nWHERE OBJECTPROPERTY(o.id, N'IsRule') != 0\r\nORDER BY schemas.name, o.name";
			}
			return "SELECT\r\n  schemas.name AS schema_name,\r\n  o.name AS rule_name,\r\n  dfn.definition AS bound_object_expression\r\nFROM sys.objects AS o WITH (NOLOCK)\r\nINNER JOIN sys.schemas AS schemas WITH(NOLOCK) ON schemas.schema_id = o.schema_id\r\nLEFT JOIN sys.sql_modules AS dfn WITH(NOLOCK) ON dfn.object_id = o.object_id\r\nWHERE RTRIM(o.type) = 'R'\r\nORDER BY schemas.name, o.name";
		}

		public override void Read(IDataReader reader)
		{
			SqlRuleModel sqlRuleModel = new SqlRuleModel(new ObjectModelName(base.Context.NameConverter), GetCommonObjectInfo());
			string schemaName = reader.GetString(reader.GetOrdinal("schema_name"));
			sqlRuleModel.Name = reader.GetString(reader.GetOrdinal("rule_name"));
			SqlDefinedNamedModel(sqlRuleModel, reader.GetString(reader.GetOrdinal("bound_object_expression")));
			InitRootInfo(sqlRuleModel, schemaName, null);
		}
	}
}

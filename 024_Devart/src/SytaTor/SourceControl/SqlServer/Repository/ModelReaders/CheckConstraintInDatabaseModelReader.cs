using cGhO;
namespace SytaTor.SourceControl.SqlServer.Repository.ModelReaders
{
    using System.Data;
    using Devart.SytaTor;
    using Devart.SytaTor.Common.SqlServer;
    using Devart.SytaTor.DbObjectModels;
    using Devart.SytaTor.DbObjectModels.SqlServer;
    using Devart.SytaTor.Repository;

    internal class CheckConstraintInDatabaseModelReader : rGY0
    {
 public CheckConstraintInDatabaseModelReader(DbObjectType objectType) : base(objectType, "CheckContstraints_" + objectType, false, false)
 {
 }
 public override string GetQuery(string schema)
 {
 return string.Format(this.tGBx(@"SELECT
    s.name AS schema_name
  , o.name AS parent_name
  , c.name
  , c.is_system_named
  , c.is_not_for_replication
  , c.is_disabled
  , c.is_not_trusted
  , c.definition AS check_definition
  , col.name AS column_name
#if(is_2012&&!is_azure)#
  , CAST(CASE WHEN fsd.parent_object_id IS NULL THEN 0 ELSE 1 END AS bit) AS is_system
#else#
  , null AS is_system
#endif#
FROM sys.check_constraints c
  JOIN sys.schemas s ON c.schema_id = s.schema_id
  JOIN sys.objects o ON c.parent_object_id = o.object_id
  LEFT JOIN sys.columns col ON col.object_id = c.parent_object_id AND col.column_id = c.parent_column_id
#if(is_2012&&!is_azure)#
  LEFT JOIN sys.filetable_system_defined_objects fsd ON fsd.parent_object_id = c.parent_object_id AND fsd.object_id = c.object_id
#endif#
WHERE
#if(is_backup)#
  RTRIM(o.type) IN ({0})
#else#
  o.type IN ({0})
#endif#
ORDER BY
  s.name, parent_name, c.name", this.dGTQ(), this.YGVA(), this.HGVe()), pGBt.LGVC(this.fGYs));
 }

        public override void Read(IDataReader reader)
        {
            var schemaName = reader.GetString(reader.GetOrdinal("schema_name"));
            var ownerName = reader.GetString(reader.GetOrdinal("parent_name"));
            var check = this.jGYH(reader);
            this.cGYD(check, schemaName, ownerName);
        }

        protected override IDbObjectModel lGTw(string ownerSchema, string ownerName = null)
        {
            var container = base.lGTw(ownerSchema, ownerName);
            if (container != null)
            {
                if (container.Type == DbObjectType.TableValuedFunction)
                {
                    var paramModel = (SqlParameterModel)container.Members.GetMembersOfType(DbObjectType.Parameter)[0];
                    container = paramModel.DataType.Object;
                }
            }

            return container;
        }
 }
}

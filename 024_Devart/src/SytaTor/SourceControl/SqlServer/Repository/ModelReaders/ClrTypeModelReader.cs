/*
 * Reads CLR user-defined types from sys.assembly_types with their schema, assembly and owner
 * names, ordered by schema then name. Read builds an SqlClrTypeModel, links it to its assembly by
 * name, and passes it with the schema name to NG3D.
 */
using System;
using System.Linq;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;
using System.Data;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.Repository;
using cGhO;
namespace SytaTor.SourceControl.SqlServer.Repository.ModelReaders
{
    
    internal class ClrTypeModelReader : QG3G
    {
 public ClrTypeModelReader() : base("ClrDataType") 
 {
 }
 public override string GetQuery(string schema)
 {
 if (!this.wGV8()) throw new NotSupportedException();
// The inner join with sys.assemblies drops any type whose assembly row is missing.
return
 @"SELECT
  at.name AS name,
  at.user_type_id,
  s.name AS schema_name,
  at.assembly_class AS class,
  a.name AS assembly,
  p.name AS principal_name,
  at.is_user_defined
FROM
  sys.assembly_types at
INNER JOIN
  sys.schemas s
  ON at.schema_id = s.schema_id
INNER JOIN
  sys.assemblies AS a
  ON at.assembly_id = a.assembly_id
LEFT JOIN
  sys.database_principals p
  ON p.principal_id = at.principal_id
WHERE
  at.is_user_defined = 1
ORDER BY
  schema_name,
  name";
 }

 public override void Read(IDataReader r) 
 {
 var type = new SqlClrTypeModel(new ObjectModelName(this.Context.NameConverter), this.oGBa());
 type.Name = r.GetString(r.GetOrdinal("name"));
 // The class name is split on dots, so "Ns.Sub.Type" becomes the list Ns, Sub, Type.
 type.EntityName = r.GetString(r.GetOrdinal("class")).Split(new[] { '.' }).ToList();
 type.Assembly = this.EGBZ(r.GetString(r.GetOrdinal("assembly")), DbObjectType.Assembly, (DbObjectReferenceType)0);
 this.NG3D(type, r.GetString(r.GetOrdinal("schema_name")), null);
 }
 }
}

using System;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;
using System.Data;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.Repository;
using cGhO;
namespace SytaTor.SourceControl.SqlServer.Repository.ModelReaders
{
    internal class AssemblyModelReader : CG3F
    {
 public AssemblyModelReader() : base("Assembly") 
 {
 }

 public override string GetQuery(string schema)
 {
 if (!this.wGV8()) throw new NotSupportedException();
return this.tGBx(
 @"SELECT
  a.assembly_id as object_id,
  a.name,
  a.permission_set,
  p.name AS owner
FROM sys.assemblies as a
LEFT JOIN sys.database_principals p ON p.principal_id = a.principal_id
#if(is_2008)#
WHERE a.is_user_defined = 1
#endif#
ORDER BY object_id", this.CGVX());
 }

 public override void Read(IDataReader r) 
 {
 var assembly = new SqlAssemblyModel(new ObjectModelName(this.Context.NameConverter), this.oGBa())
 {
 Permission = MapPermission((int)r.GetInt32(r.GetOrdinal("permission_set")))
 };
 this.Read(assembly, r);
 }

 /// <summary>
 /// Maps permission type value
 /// </summary>
 private AssemblyPermission MapPermission(int value)
 {
 switch (value)
 {
 case 2:
 return (AssemblyPermission)2;
 case 1:
 return (AssemblyPermission)1;
 default:
 return (AssemblyPermission)3;
 }
 }
 }
}

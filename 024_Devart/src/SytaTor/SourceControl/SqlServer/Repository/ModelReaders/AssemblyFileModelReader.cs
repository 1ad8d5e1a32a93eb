using System;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;
using System.Data;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.Repository;
using cGhO;
namespace SytaTor.SourceControl.SqlServer.Repository.ModelReaders
{
    
    internal class AssemblyFileModelReader : pGBt
    {
 private int assemblyIndex;
 private IDescribeModelCollection assemblies;

 public AssemblyFileModelReader() : base("AssemblyFile") 
 {
 }

 public override void BeforeFetch() 
 {
 base.BeforeFetch();
 assemblies = this.Context.GetCollection(this, DbObjectType.Assembly);
 }

 public override string GetQuery(string schema)
 {
 if (!this.wGV8()) throw new NotSupportedException();
return this.tGBx(
 @"SELECT
  a.assembly_id as object_id,
  a.name as assm_name,
  af.name as file_name,
  af.content,
  af.file_id as id
from sys.assembly_files AS af
INNER JOIN sys.assemblies a ON a.assembly_id = af.assembly_id
#if(is_2008)#
WHERE a.is_user_defined = 1
#endif#
ORDER BY object_id", this.CGVX());
 }

 public override void Read(IDataReader d) 
 {
 var assemblyModel = (SqlAssemblyModel)this.kGBD.JGBi(assemblies, d.GetString(d.GetOrdinal("assm_name")), ref this.assemblyIndex);
 var file = new AssemblyFile()
 {
 BinarySource = (byte[])d.GetValue(d.GetOrdinal("content")),
 FileName = d.GetString(d.GetOrdinal("file_name"))
 };
 if (d.GetInt32(d.GetOrdinal("id")) == 1)
 assemblyModel.Source = file;
 else
 assemblyModel.Files.Add(file);
 }
 }
}

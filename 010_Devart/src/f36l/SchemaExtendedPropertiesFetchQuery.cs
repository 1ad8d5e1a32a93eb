/*
 * Reads extended properties whose class is 3, keyed by the schema name from
 * SCHEMA_NAME(p.major_id), and attaches each one to its schema model. The query is built by xdRp
 * and is offered only when o366() is true; otherwise xdRp throws NotSupportedException. Read
 * builds the property model with v36a, finds the schema with vdR2 and makes that schema the
 * property's root and parent before registering it with F36Q.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace f36l
{
  internal class SchemaExtendedPropertiesFetchQuery : xdo5
  {
    public SchemaExtendedPropertiesFetchQuery()
      : base(DbObjectType.Schema, "Schema Extended Properties")
    {
    }

    public override string xdRp(string serverVersion)
    {
      if (this.o366())
      {
        return "SELECT\r\n  SCHEMA_NAME(p.major_id) as schema_name,\r\n  p.name,\r\n  p.class,\r\n  p.value AS property_value,\r\n  SQL_VARIANT_PROPERTY(p.value, 'BaseType') AS basetype,\r\n  SQL_VARIANT_PROPERTY(p.value, 'Precision') AS precision,\r\n  SQL_VARIANT_PROPERTY(p.value, 'Scale') AS scale,\r\n  SQL_VARIANT_PROPERTY(p.value, 'Collation') AS collation,\r\n  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') AS maxlength\r\nFROM sys.extended_properties AS p\r\nWHERE\r\n  p.class = 3\r\nORDER BY\r\n  schema_name,\r\n  p.name";
      }
      throw new NotSupportedException();
    }

    public override void Read(IDataReader reader)
    {
      SqlExtendedPropertyModel model = v36a(reader);
      string name = reader.GetString(reader.GetOrdinal("schema_name"));
      // When no schema model matches the name, the property is dropped and nothing is registered.
      IDbObjectModel rootModel = vdR2(name, null);
      if (rootModel == null)
      {
        return;
      }
      ((DbObjectModel) model).RootUID = ((DbObjectModel) model).ParentUID = rootModel.UID;
      ((DbObjectModel) model).Parent = U36m(rootModel.Name, DbObjectType.Schema, DbObjectReferenceType.None);
      this.F36Q(model, null);
    }
  }
}

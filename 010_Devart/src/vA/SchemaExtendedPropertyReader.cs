/*
 * Reads extended properties of class 3 from sys.extended_properties, sorted by schema name and
 * property name, and links each one to its schema model. GetQuery throws NotSupportedException
 * when M5() is false, so this reader works only on the catalog-view path. Read builds the property
 * with bo, finds the schema by name with bl1, and sets the parent before calling bb.
 */
using System;
using System.Data;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace vA
{
  internal class SchemaExtendedPropertyReader : DAq
  {
    public SchemaExtendedPropertyReader()
      : base(Devart.SytaTor.DbObjectType.Schema, "Schema Extended Properties")
    {
    }

    public override string GetQuery(string schemaFilter)
    {
      if (!this.M5())
        throw new NotSupportedException();
      return
          @"SELECT
  SCHEMA_NAME(p.major_id) as schema_name,
  p.name,
  p.class,
  p.value AS property_value,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') AS basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') AS precision,
  SQL_VARIANT_PROPERTY(p.value, 'Scale') AS scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') AS collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') AS maxlength
FROM sys.extended_properties AS p WITH(NOLOCK)
WHERE
  p.class = 3
ORDER BY
  schema_name,
  p.name";
    }

    public override void Read(IDataReader reader)
    {
      SqlExtendedPropertyModel extProp = this.bo(reader);
      string nameByParts = reader.GetString(reader.GetOrdinal("schema_name"));
      var model = bl1(nameByParts, null);
      // When no schema model matches, the property is dropped with no error.
      if (model == null)
        return;
      // The schema serves as both the root and the direct parent of the property.
      extProp.RootUID = extProp.ParentUID = model.UID;
      extProp.Parent = Dj(model.Name, Devart.SytaTor.DbObjectType.Schema, null);
      this.bb(extProp, null);
    }
  }
}

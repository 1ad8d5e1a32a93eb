/*
 * Reads extended properties on default, unique, check and foreign-key constraints, and links each
 * one to its constraint within the owning table, table type or table-valued function. BuildQuery
 * returns a sys.extended_properties query on 2005 and later and throws NotSupportedException
 * otherwise. Read turns each row into a property model whose parent reference is built from the
 * constraint and its parent object.
 */
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using System;
using System.Data;

namespace Devart.SytaTor.Documenter.SqlServer.Readers
{
  internal class ConstraintExtendedPropertiesReader : ExtendedPropertiesReader
  {
    /// <summary>
    /// Flag union whose type codes form the o.type IN list.
    /// </summary>
    private static readonly DbObjectType ConstraintTypes = DbObjectType.DefaultConstraint | DbObjectType.UniqueKey | DbObjectType.CheckConstraint | DbObjectType.ForeignKey;

    /// <summary>
    /// Ten parent-and-constraint combinations; foreign keys appear only under tables.
    /// </summary>
    public ConstraintExtendedPropertiesReader()
      : base("Constraint Extended Properties", new DbObjectType[10]
      {
        DbObjectType.Table | DbObjectType.UniqueKey,
        DbObjectType.Table | DbObjectType.DefaultConstraint,
        DbObjectType.Table | DbObjectType.CheckConstraint,
        DbObjectType.Table | DbObjectType.ForeignKey,
        DbObjectType.UserTableType | DbObjectType.UniqueKey,
        DbObjectType.UserTableType | DbObjectType.DefaultConstraint,
        DbObjectType.UserTableType | DbObjectType.CheckConstraint,
        DbObjectType.TableValuedFunction | DbObjectType.UniqueKey,
        DbObjectType.TableValuedFunction | DbObjectType.DefaultConstraint,
        DbObjectType.TableValuedFunction | DbObjectType.CheckConstraint
      })
    {
    }

    public override string BuildQuery(string schema)
    {
      // Inner joins link each constraint to its parent through parent_object_id, so only
      // constraints with a parent row come back. Properties are limited to class 1 and minor_id 0,
      // and the microsoft_database_tools_support property is excluded.
      if (IsSql2005OrHigher())
        return string.Format("SELECT\r\n  SCHEMA_NAME(o.schema_id) AS schema_name,\r\n  o.name AS object_name,\r\n  o.type,\r\n  po.name AS parent_nam" +
         "e,\r\n  po.type AS parent_type,\r\n  p.name,\r\n  p.class,\r\n  p.value AS property_value,\r\n  SQL_VARIANT_PROPERTY(p.value, 'BaseType') AS basetype,\r\n  SQL_VARIANT_PROPERTY" +
         "(p.value, 'Precision') AS precision,\r\n  SQL_VARIANT_PROPERTY(p.value, 'Scale') AS scale,\r\n  SQL_VARIANT_PROPERTY(p.value, 'Collation') AS collation,\r\n  SQL_VARIANT_PROPERT" +
         "Y(p.value, 'MaxLength') AS maxlength\r\nFROM sys.extended_properties AS p\r\nJOIN sys.objects AS o ON p.major_id = o.object_id\r\nJOIN sys.objects AS po ON po.object_id = o" +
         ".parent_object_id\r\nWHERE\r\n  p.class = 1 AND\r\n  p.minor_id = 0 AND\r\n  RTRIM(o.type) IN ({0}) AND\r\n  p.name <> 'microsoft_database_tools_support'\r\nORDER BY\r\n  schema_nam" +
         "e,\r\n  object_name,\r\n  p.name", BaseObjectType.GetTypeCodes(ConstraintTypes));
      throw new NotSupportedException();
    }

    public override void Read(IDataReader reader)
    {
      SqlExtendedPropertyModel model = CreateExtendedProperty(reader);
      string schemaName = reader.GetString(reader.GetOrdinal("schema_name"));
      string parentName = reader.GetString(reader.GetOrdinal("parent_name"));
      string objectName = reader.GetString(reader.GetOrdinal("object_name"));
      string type = reader.GetString(reader.GetOrdinal("type"));
      string parentType = reader.GetString(reader.GetOrdinal("parent_type"));
      // The reference carries both names and both parsed type codes, parent first.
      model.Parent = CreateParentReference(schemaName, parentName, objectName, BaseObjectType.ParseTypeCode(parentType, true), BaseObjectType.ParseTypeCode(type, true));
      AddExtendedProperty(model, null);
    }
  }
}

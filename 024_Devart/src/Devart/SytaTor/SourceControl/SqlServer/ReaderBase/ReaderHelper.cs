using System;
using System.Data;
using System.Globalization;
using Devart.SytaTor;
using Devart.SytaTor.Repository;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Field access of the catalogue readers.
  /// </summary>
  internal static class ReaderHelper
  {
    /// <summary>
    /// The field's value converted to T; defaultValue when the field is null or not in the row.
    /// </summary>
    public static T GetValueOrDefault<T>(IDataReader reader, string fieldName, T defaultValue)
    {
      int ordinal = IndexOf(reader, fieldName);
      if (ordinal < 0 || reader.IsDBNull(ordinal))
        return defaultValue;
      object value = reader.GetValue(ordinal);
      Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
      if (type.IsInstanceOfType(value))
        return (T) value;
      if (type == typeof(bool) && value is string)
        return (T) (object) (string.Equals((string) value, "1", StringComparison.Ordinal) || string.Equals((string) value, "true", StringComparison.OrdinalIgnoreCase));
      return (T) Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }

    public static T GetSafe<T>(this IDataReader reader, string fieldName, T defaultValue = default(T))
    {
      return GetValueOrDefault(reader, fieldName, defaultValue);
    }

    /// <summary>
    /// The ordinal of the field; -1 when the row has no such field.
    /// </summary>
    public static int IndexOf(IDataReader reader, string fieldName)
    {
      for (int i = 0; i < reader.FieldCount; i++)
      {
        if (string.Equals(reader.GetName(i), fieldName, StringComparison.OrdinalIgnoreCase))
          return i;
      }
      return -1;
    }

    /// <summary>
    /// Searches forward from index for the member of the schema object and moves index to the
    /// hit; null when there is none.
    /// </summary>
    public static IDbObjectModel FindModel(IDescribeModelCollection collection, string schemaName, string objectName, string name, ref int index)
    {
      if (collection == null)
        return null;
      for (int pass = 0; pass < 2; pass++)
      {
        for (int i = pass == 0 ? Math.Max(index, 0) : 0; i < collection.Count; i++)
        {
          IDbObjectModel model = collection[i];
          IDbObjectReference parent = model.Parent;
          if (model.Name == name && parent != null && parent.Name == objectName && (parent.Parent == null || parent.Parent.Name == schemaName))
          {
            index = i;
            return model;
          }
        }
      }
      return null;
    }
  }
}

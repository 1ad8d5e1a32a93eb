using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the views with their definitions and SET options.
  /// </summary>
  internal class ViewsReader : ServerObjectReader
  {
    /// <summary>
    /// The property of a view model that holds its CREATE VIEW text.
    /// </summary>
    public const byte DefinitionSlot = 5;

    public ViewsReader()
      : base("Views")
    {
    }

    public override string GetQuery(string database)
    {
      return this.ApplyConditions(this.IsServerVersion2005AndFurther() ? Queries.Views2005 : Queries.Views2000);
    }

    public override void Read(IDataReader reader)
    {
      SqlViewModel model = new SqlViewModel(this.CreateName(reader.GetString(reader.GetOrdinal("view_name"))), this.CreateModelPath());
      model.CreateDate = reader.GetSafe("create_date", DateTime.MinValue);
      model.ModifyDate = reader.GetSafe("modify_date", DateTime.MinValue);
      // The definition is kept in the definition slot, as the procedure readers keep theirs.
      model.Properties.SetProperty<string>(DefinitionSlot, reader.GetSafe<string>("view_definition"));
      model.CheckOption = reader.GetSafe("with_check_option", false);
      model.ViewMetadata = reader.GetSafe("has_opaque_metadata", false);
      model.AnsiQuotes = reader.GetSafe("uses_quoted_identifier", true);
      model.AnsiNulls = reader.GetSafe("uses_ansi_nulls", true);
      model.IsSchemaBound = reader.GetSafe("is_schema_bound", false);
      model.IsEncrypted = reader.GetSafe("is_encrypted", false);
      model.Owner = this.ReadReference(DbObjectType.User, DbObjectReferenceType.Default, reader, "principal_name");
      this.AddModel(model, reader.GetString(reader.GetOrdinal("schema_name")), null);
    }
  }
}

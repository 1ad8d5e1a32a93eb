/*
 * Adds SQL Server rules to schema comparison options. IsEnabled ties dependent "Ignore…" options
 * to their parent flags and to server capabilities. GetDefaultValue and GetValue report
 * VerifyTableData as false when the sync server version is below 9000000. SetValue pushes parent
 * changes into dependent options and lists those dependents in optionsToRefresh before delegating
 * to the base. OnValueChanging accepts every change.
 */
using Devart.Shell;
using System.Collections.Generic;

namespace Devart.SytaTor.Compare
{
  internal sealed class SqlSchemaComparisonOptionGroupController : SchemaComparisonOptionGroupController
  {
    public override bool IsEnabled(object context, IOptionGroup group, string name)
    {
      switch (name)
      {
        case "VerifyTableData":
          // VerifyTableData needs a SqlSchemaComparison context with a version of at least
          // 9000000. Any other context falls through to the base.
          SqlSchemaComparison comparison = context as SqlSchemaComparison;
          if (comparison != null)
            return comparison.GetSyncServerVersion() >= 9000000;
          break;
        // Each dependent option is usable only while its parent is in the right state. For
        // example, IgnoreDMLTriggerState is usable only while IgnoreTableDMLTriggers is false.
        case "IgnoreDatabaseExtendedProperties":
          return (bool) group.GetValue("CompareDatabaseProperties");
        case "IgnoreDMLTriggerState":
          return !(bool) group.GetValue("IgnoreTableDMLTriggers");
        case "IgnoreWithEncryption":
          return (bool) group.GetValue("DecryptEncryptedObjects");
        case "IgnoreNextFilegroups":
          return !(bool) group.GetValue("IgnoreFilegroupsPartitionSchemes");
        case "IgnoreUserPermissions":
          return !(bool) group.GetValue("IgnorePermissions");
        case "IgnoreConstraintSystemNames":
          return !(bool) group.GetValue("IgnoreConstraintsNames");
        case "IgnoreClrDataTypesInColumn":
          return !(bool) group.GetValue("IgnoreDataTypesInColumn");
        case "IgnoreTemporalHistoryTableName":
          // Enabled only when the target server's information reports the SupportsTemporalTables
          // property.
          return ((IPropertyProvider) (context as IStorageRoutine).TargetProvider.ServerInformation).IsPropertySupported("SupportsTemporalTables");
      }
      return base.IsEnabled(context, group, name);
    }

    public override object GetDefaultValue(object context, IOptionGroup group, string name)
    {
      if (name == "VerifyTableData")
      {
        SqlSchemaComparison comparison = context as SqlSchemaComparison;
        // The same version test is applied to both the default and the stored value, so a lower
        // version reads as false whatever was saved.
        if (comparison != null && comparison.GetSyncServerVersion() < 9000000)
          return (object) false;
      }
      return base.GetDefaultValue(context, group, name);
    }

    public override object GetValue(object context, IOptionGroup group, string name)
    {
      if (name == "VerifyTableData")
      {
        SqlSchemaComparison comparison = context as SqlSchemaComparison;
        if (comparison != null && comparison.GetSyncServerVersion() < 9000000)
          return (object) false;
      }
      return base.GetValue(context, group, name);
    }

    public override bool SetValue(
      object context,
      IOptionGroup group,
      string name,
      object newValue,
      IList<string> optionsToRefresh)
    {
      bool flag = (bool) newValue;
      switch (name)
      {
        // A parent change that disables a child forces the child to match, and the child is queued
        // for refresh either way. For example, IgnoreTableDMLTriggers=true sets
        // IgnoreDMLTriggerState=true. Setting it back to false leaves the child's value alone but
        // re-enables it.
        case "CompareDatabaseProperties":
          if (!flag)
            group.SetValue("IgnoreDatabaseExtendedProperties", (object) flag);
          optionsToRefresh.Add("IgnoreDatabaseExtendedProperties");
          break;
        case "IgnoreTableDMLTriggers":
          if (flag)
            group.SetValue("IgnoreDMLTriggerState", (object) flag);
          optionsToRefresh.Add("IgnoreDMLTriggerState");
          break;
        case "IgnoreFilegroupsPartitionSchemes":
          if (flag)
            group.SetValue("IgnoreNextFilegroups", (object) flag);
          optionsToRefresh.Add("IgnoreNextFilegroups");
          break;
        case "IgnorePermissions":
          // IgnoreUserPermissions copies IgnorePermissions in both directions, not only when it
          // turns true.
          group.SetValue("IgnoreUserPermissions", (object) flag);
          optionsToRefresh.Add("IgnoreUserPermissions");
          break;
        case "IgnoreConstraintsNames":
          if (flag)
            group.SetValue("IgnoreConstraintSystemNames", (object) flag);
          optionsToRefresh.Add("IgnoreConstraintSystemNames");
          break;
        case "IgnoreDataTypesInColumn":
          if (flag)
            group.SetValue("IgnoreClrDataTypesInColumn", (object) flag);
          optionsToRefresh.Add("IgnoreClrDataTypesInColumn");
          break;
      }
      // The base stores the unboxed-and-reboxed bool and appends its own refresh entries to the
      // same list.
      return base.SetValue(context, group, name, (object) flag, optionsToRefresh);
    }

    public override bool OnValueChanging(
      object context,
      IOptionGroup group,
      string name,
      object newValue,
      IList<string> optionsToRefresh)
    {
      // No option change is vetoed here.
      return true;
    }
  }
}

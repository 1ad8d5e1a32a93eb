using System;
using System.Data;
using System.Linq;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the permissions granted on the objects of one database-level kind (class of
  /// sys.database_permissions). A permission belongs to the database; its grantee and target
  /// are resolved against the principals and objects read before it.
  /// </summary>
  internal class ObjectPermissionReader : ServerObjectReader
  {
    public ObjectPermissionReader(DbObjectType targetType)
      : this("Permissions" + targetType.Name, targetType)
    {
    }

    protected ObjectPermissionReader(string name, DbObjectType targetType)
      : base(name)
    {
      this.TargetType = targetType;
    }

    /// <summary>
    /// The kind of the objects the permissions are on.
    /// </summary>
    public DbObjectType TargetType { get; private set; }

    public override string GetQuery(string database)
    {
      int classId;
      string view;
      string column;
      GetCatalog(this.TargetType, out classId, out view, out column);
      return Queries.Permission.Replace("#class_id#", classId.ToString(System.Globalization.CultureInfo.InvariantCulture)).Replace("#view_name#", view).Replace("#column_name#", column);
    }

    /// <summary>
    /// The class of sys.database_permissions, the catalogue view and its id column of a kind.
    /// </summary>
    private static void GetCatalog(DbObjectType type, out int classId, out string view, out string column)
    {
      if (type == DbObjectType.Schema) { classId = 3; view = "schemas"; column = "schema_id"; }
      else if (type == DbObjectType.DatabasePrincipals) { classId = 4; view = "database_principals"; column = "principal_id"; }
      else if (type == DbObjectType.Assembly) { classId = 5; view = "assemblies"; column = "assembly_id"; }
      else if (type == DbObjectType.XmlSchemaCollection) { classId = 10; view = "xml_schema_collections"; column = "xml_collection_id"; }
      else if (type == DbObjectType.MessageType) { classId = 15; view = "service_message_types"; column = "message_type_id"; }
      else if (type == DbObjectType.Contract) { classId = 16; view = "service_contracts"; column = "service_contract_id"; }
      else if (type == DbObjectType.Service) { classId = 17; view = "services"; column = "service_id"; }
      else if (type == DbObjectType.RemoteServiceBinding) { classId = 18; view = "remote_service_bindings"; column = "remote_service_binding_id"; }
      else if (type == DbObjectType.Route) { classId = 19; view = "routes"; column = "route_id"; }
      else if (type == DbObjectType.FulltextCatalog) { classId = 23; view = "fulltext_catalogs"; column = "fulltext_catalog_id"; }
      else if (type == DbObjectType.SymmetricKey) { classId = 24; view = "symmetric_keys"; column = "symmetric_key_id"; }
      else if (type == DbObjectType.Certificate) { classId = 25; view = "certificates"; column = "certificate_id"; }
      else if (type == DbObjectType.AsymmetricKey) { classId = 26; view = "asymmetric_keys"; column = "asymmetric_key_id"; }
      else
        throw new NotSupportedException(type.Name);
    }

    public override void Read(IDataReader reader)
    {
      SqlPermissionModel model = new SqlPermissionModel(this.CreateModelPath());
      model.State = reader.GetSafe<string>("state");
      model.Permission = reader.GetSafe<string>("permission_name");
      model.Name = model.Permission;
      model.Grantee = this.ResolvePrincipal(reader.GetSafe<string>("grantee"));
      model.Grantor = this.ResolvePrincipal(reader.GetSafe<string>("owner_name"));
      model.Target = this.ReadTarget(reader);
      model.ColumnName = ReaderHelper.IndexOf(reader, "column_name") >= 0 ? reader.GetSafe<string>("column_name") : null;
      if (!this.Accept(model))
        return;
      model.Parent = this.CreateDatabaseReference();
      this.Context.AddModel(model);
    }

    /// <summary>
    /// Whether the row's permission is one of this reader's.
    /// </summary>
    protected virtual bool Accept(SqlPermissionModel model)
    {
      return true;
    }

    /// <summary>
    /// The object the permission is on, resolved when it was read.
    /// </summary>
    protected virtual IDbObjectReference ReadTarget(IDataReader reader)
    {
      string name = reader.GetSafe<string>("target_name");
      DbObjectType type = this.TargetType == DbObjectType.DatabasePrincipals ? null : this.TargetType;
      IDbObjectReference target = type != null ? this.CreateReference(name, type) : this.ResolvePrincipal(name);
      if (target != null && target.Object == null && type != null)
        target.Object = this.FindModel(type, null, name);
      return target;
    }

    /// <summary>
    /// A reference to a user or role of the database being read; its Object is the principal
    /// read, or null for one that was not read.
    /// </summary>
    protected IDbObjectReference ResolvePrincipal(string name)
    {
      if (name == null)
        return null;
      IDbObjectModel principal = this.FindModel(DbObjectType.User, null, name) ?? this.FindModel(DbObjectType.DatabaseRole, null, name) ?? this.FindModel(DbObjectType.ApplicationRole, null, name);
      IDbObjectReference reference = this.CreateReference(name, principal != null ? principal.Type : DbObjectType.User);
      reference.Object = principal;
      return reference;
    }
  }
}

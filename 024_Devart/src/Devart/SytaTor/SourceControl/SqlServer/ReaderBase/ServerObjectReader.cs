using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;
using Devart.SytaTor.StringTemplate;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Base of the catalogue readers of the reader tree. A reader is attached under the readers
  /// named with SetParent; the repository runs the readers in the order they were added, so a
  /// reader only reads after its parents have added their models. A reader under the databases
  /// reader runs its query once for every database read, in that database.
  /// </summary>
  internal abstract class ServerObjectReader : IServerReader
  {
    private readonly List<string> parents = new List<string>();
    private IList<IDbObjectModel> databases;
    private int databaseIndex = -1;
    private int executionCount = 1;

    protected ServerObjectReader(string name)
    {
      this.Name = name;
    }

    public string Name { get; private set; }

    public IServerReaderContext Context { get; set; }

    /// <summary>
    /// The names given with SetParent, in that order.
    /// </summary>
    public IList<string> DependsOn
    {
      get { return this.parents.ToArray(); }
    }

    /// <summary>
    /// The database being read; null for a server-level reader.
    /// </summary>
    public virtual string Database
    {
      get { return this.CurrentDatabase != null ? this.CurrentDatabase.Name : null; }
    }

    public int ExecutionCount
    {
      get { return this.executionCount; }
      set { this.executionCount = value; }
    }

    /// <summary>
    /// The model of the database being read; null for a server-level reader.
    /// </summary>
    protected IDbObjectModel CurrentDatabase
    {
      get { return this.databases != null && this.databaseIndex >= 0 && this.databaseIndex < this.databases.Count ? this.databases[this.databaseIndex] : null; }
    }

    /// <summary>
    /// True for a reader that runs once per database (one with a parent).
    /// </summary>
    protected virtual bool IsDatabaseScoped
    {
      get { return this.parents.Count > 0; }
    }

    /// <summary>
    /// Attaches the reader under the named reader; a reader may have several parents.
    /// </summary>
    public void SetParent(string parentName)
    {
      if (!this.parents.Contains(parentName))
        this.parents.Add(parentName);
    }

    public abstract string GetQuery(string database);

    public abstract void Read(IDataReader reader);

    public virtual void BeforeFetch()
    {
      if (!this.IsDatabaseScoped)
        return;
      if (this.databases == null)
      {
        this.databases = this.Context.GetCollection(this, DbObjectType.Database).ToList();
        this.executionCount = this.databases.Count;
        this.databaseIndex = 0;
      }
      else
        this.databaseIndex++;
      // The database being read is the context's root database while this reader reads it.
      if (this.CurrentDatabase != null)
        this.Context.SetRootModel(this.CurrentDatabase);
    }

    public virtual void AfterFetch()
    {
    }

    protected IServerInformation ServerInfo
    {
      get { return this.Context.ServerInfo; }
    }

    protected IPropertyProvider GetServerProperties()
    {
      return this.Context.ServerInfo;
    }

    protected IPropertyProvider GetCurrentEnvironment()
    {
      return this.Context.ServerInfo;
    }

    protected bool GetFlag(string propertyId)
    {
      object value = this.Context.ServerInfo.GetProperty(propertyId);
      return value is bool && (bool) value;
    }

    protected bool IsAzureSynapse
    {
      get { return this.GetFlag("IsAzureSynapse"); }
    }

    protected bool IsAzureSynapseAnalytics
    {
      get { return this.GetFlag("IsAzureSynapseAnalytics"); }
    }

    protected bool IsAzureSqlDB()
    {
      return this.GetFlag("IsSqlAzure");
    }

    protected bool IsVersion(int number)
    {
      return this.Context.ServerInfo.ServerVersionNumber >= number;
    }

    protected bool Is2005OrGreater() { return this.IsVersion(9000000); }
    protected bool IsServerVersion2005AndFurther() { return this.IsVersion(9000000); }
    protected bool Is2008() { return this.IsVersion(10000000); }
    protected bool IsServerVersion2008AndFurther() { return this.IsVersion(10000000); }
    protected bool Is2008R2() { return this.IsVersion(10500000); }
    protected bool IsServerVersion2012AndFurther() { return this.IsVersion(11000000); }
    protected bool Is2014() { return this.IsVersion(12000000); }
    protected bool Is2016() { return this.IsVersion(13000000); }

    protected KeyValuePair<string, object> CreateIs2008Parameter() { return new KeyValuePair<string, object>("is_2008", this.Is2008()); }
    protected KeyValuePair<string, object> CreateIs2008R2Parameter() { return new KeyValuePair<string, object>("is_2008R2", this.Is2008R2()); }
    protected KeyValuePair<string, object> CreateIs2014Parameter() { return new KeyValuePair<string, object>("is_2014", this.Is2014()); }
    protected KeyValuePair<string, object> Is2014Condition() { return this.CreateIs2014Parameter(); }
    protected KeyValuePair<string, object> CreateIsAzureSynapseAnalyticsParameter() { return new KeyValuePair<string, object>("is_azure_synapse", this.IsAzureSynapse); }
    protected KeyValuePair<string, object> GetServer2012Condition() { return new KeyValuePair<string, object>("is_2012", this.IsServerVersion2012AndFurther()); }
    protected KeyValuePair<string, object> GetServer2014Condition() { return new KeyValuePair<string, object>("is_2014", this.Is2014()); }
    protected KeyValuePair<string, object> GetServer2016Condition() { return new KeyValuePair<string, object>("is_2016", this.Is2016()); }
    protected KeyValuePair<string, object> GetServer2008Condition() { return new KeyValuePair<string, object>("is_2008", this.Is2008()); }
    protected KeyValuePair<string, object> GetServer2012SP1Condition() { return new KeyValuePair<string, object>("is_2012SP1", this.IsServerVersion2012AndFurther()); }
    protected KeyValuePair<string, object> GetAzureSynapseCondition() { return new KeyValuePair<string, object>("is_azure_synapse", this.IsAzureSynapse); }
    protected KeyValuePair<string, object> GetAzureV12Condition() { return new KeyValuePair<string, object>("is_azure_v12", this.IsAzureSqlDB() && this.IsVersion(12000000)); }
    protected KeyValuePair<string, object> GetBackupCondition() { return new KeyValuePair<string, object>("is_backup", false); }
    protected KeyValuePair<string, object> GetAzureCondition() { return new KeyValuePair<string, object>("is_azure", this.IsAzureSqlDB()); }

    /// <summary>
    /// The conditions every catalogue template may test, with the given ones over them.
    /// </summary>
    protected IDictionary<string, object> GetConditions(IEnumerable<KeyValuePair<string, object>> conditions)
    {
      Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
      {
        { "is_2005", this.IsServerVersion2005AndFurther() },
        { "is_2008", this.Is2008() },
        { "is_2008R2", this.Is2008R2() },
        { "is_2012", this.IsServerVersion2012AndFurther() },
        { "is_2012SP1", this.IsServerVersion2012AndFurther() },
        { "is_2014", this.Is2014() },
        { "is_2016", this.Is2016() },
        { "is_azure", this.IsAzureSqlDB() },
        { "is_azure_synapse", this.IsAzureSynapse },
        { "is_backup", false }
      };
      if (conditions != null)
      {
        foreach (KeyValuePair<string, object> condition in conditions)
          values[condition.Key] = condition.Value;
      }
      return values;
    }

    /// <summary>
    /// Expands the #if()# blocks of a catalogue template.
    /// </summary>
    protected string ApplyConditions(string template, params KeyValuePair<string, object>[] conditions)
    {
      return new TemplateProcessor().Format(template, this.GetConditions(conditions));
    }

    /// <summary>
    /// The quoted sys.objects type codes of a kind for the {0} of a catalogue template ('U' for
    /// tables); NULL, which no object has, for a kind that is not in sys.objects.
    /// </summary>
    protected static string GetTypeCodes(DbObjectType objectType)
    {
      string codes;
      return objectType != null && TypeCodes.TryGetValue(objectType, out codes) ? codes : "NULL";
    }

    private static readonly Dictionary<DbObjectType, string> TypeCodes = new Dictionary<DbObjectType, string>
    {
      { DbObjectType.Table, "'U'" },
      { DbObjectType.View, "'V'" },
      { DbObjectType.Procedure, "'P', 'PC', 'X'" },
      { DbObjectType.Function, "'FN', 'FS', 'AF', 'TF', 'IF', 'FT'" },
      { DbObjectType.TableValuedFunction, "'TF', 'IF', 'FT'" },
      { DbObjectType.UserTableType, "'TT'" },
      { DbObjectType.Synonym, "'SN'" }
    };

    protected string GetQueryFromCache(string template, params KeyValuePair<string, object>[] conditions)
    {
      return this.ApplyConditions(template, conditions);
    }

    protected string PrepareQuery(string template, params KeyValuePair<string, object>[] conditions)
    {
      return this.ApplyConditions(template, conditions);
    }

    /// <summary>
    /// The location of the models read: the server's.
    /// </summary>
    protected ILocation CreateModelPath()
    {
      return this.Context.Parent.Location;
    }

    protected ILocation GetCachedStrings()
    {
      return this.CreateModelPath();
    }

    protected ILocation GetCommonObjectInfo()
    {
      return this.CreateModelPath();
    }

    /// <summary>
    /// Whether the cached texts name objects with their schema; the catalogue texts are kept as
    /// written.
    /// </summary>
    protected bool GetFullNameMode()
    {
      return false;
    }

    protected ObjectModelName CreateName(string name)
    {
      return new ObjectModelName(this.Context.NameConverter) { Name = name };
    }

    /// <summary>
    /// A reference to the database being read.
    /// </summary>
    protected IDbObjectReference CreateDatabaseReference()
    {
      string database = this.Database ?? this.Context.GetDatabaseName();
      return database == null ? null : new DbObjectReference { Name = database, ObjectType = DbObjectType.Database, Location = this.CreateModelPath() };
    }

    /// <summary>
    /// A reference to an object of the database being read; a database-level or schema-level
    /// kind gets the database as its parent.
    /// </summary>
    protected IDbObjectReference CreateReference(string name, DbObjectType type, DbObjectReferenceType referenceType = DbObjectReferenceType.Default, ILocation location = null)
    {
      DbObjectReference reference = new DbObjectReference { Name = name, ObjectType = type, ReferenceType = referenceType, Location = location ?? this.CreateModelPath() };
      if (type != null && type != DbObjectType.Database && type != DbObjectType.Server && (DbObjectType.DatabaseLevelObjects.Contains(type) || type.Kinds.Count() > 1))
        reference.Parent = this.CreateDatabaseReference();
      return reference;
    }

    /// <summary>
    /// A reference to an object of the database being read, named with its kind's name.
    /// </summary>
    protected IDbObjectReference CreateReference(string name, DbObjectType type, string kind, ILocation location)
    {
      return this.CreateReference(name, type, DbObjectReferenceType.Default, location);
    }

    /// <summary>
    /// Gives a model the owner kind of its root (a member of a table under its schema keeps
    /// the table as its root kind); nothing to do for a model of the schema itself.
    /// </summary>
    protected void SetRootOwner(IDbObjectModel model, DbObjectType ownerType)
    {
      if (ownerType != null && model.Parent != null && model.Parent.ObjectType == DbObjectType.Schema)
        model.Parent = this.CreateObjectReference(model.Parent.Name, model.Name, ownerType);
    }

    /// <summary>
    /// Keeps the text that defines the model (a rule's or default's CREATE text).
    /// </summary>
    protected void SqlDefinedNamedModel(IDbObjectModel model, string definition)
    {
      SourceObjectModel source = model as SourceObjectModel;
      if (source != null)
        source.SetCachedString(SourceObjectModel.DefinitionSlot, definition, this.GetFullNameMode());
      else
        model.Properties.SetProperty<string>(SourceObjectModel.DefinitionSlot, definition);
    }

    protected IDbObjectReference CreateObjectReference(string name, DbObjectType type, DbObjectReferenceType referenceType = DbObjectReferenceType.Default)
    {
      return this.CreateReference(name, type, referenceType);
    }

    /// <summary>
    /// A reference to a schema object: its parent is the schema, whose parent is the database.
    /// </summary>
    protected IDbObjectReference CreateObjectReference(string schema, string name, DbObjectType type, DbObjectReferenceType referenceType = DbObjectReferenceType.Default)
    {
      DbObjectReference reference = new DbObjectReference { Name = name, ObjectType = type, ReferenceType = referenceType, Location = this.CreateModelPath() };
      reference.Parent = this.CreateReference(schema, DbObjectType.Schema);
      return reference;
    }

    protected IDbObjectReference CreateExpectedObjectReference(string schema, string name, DbObjectType type, DbObjectReferenceType referenceType = DbObjectReferenceType.Default)
    {
      return this.CreateObjectReference(schema, name, type, referenceType);
    }

    /// <summary>
    /// A reference to a member (a column) of a schema object.
    /// </summary>
    protected IDbObjectReference CreateParentReference(string schema, string objectName, string memberName, DbObjectType objectType, DbObjectType memberType)
    {
      DbObjectReference reference = new DbObjectReference { Name = memberName, ObjectType = memberType, Location = this.CreateModelPath() };
      reference.Parent = this.CreateObjectReference(schema, objectName, objectType);
      return reference;
    }

    /// <summary>
    /// A reference named by the field; null when the field is null or empty.
    /// </summary>
    protected IDbObjectReference ReadReference(DbObjectType type, DbObjectReferenceType referenceType, IDataReader reader, string fieldName)
    {
      string name = ReaderHelper.GetValueOrDefault<string>(reader, fieldName, null);
      return string.IsNullOrEmpty(name) ? null : this.CreateReference(name, type, referenceType);
    }

    /// <summary>
    /// Adds to the model a reference named by the field, when the field names one.
    /// </summary>
    protected IDbObjectReference AddCreateReference(IDbObjectModel model, DbObjectType type, DbObjectReferenceType referenceType, IDataReader reader, string fieldName)
    {
      IDbObjectReference reference = this.ReadReference(type, referenceType, reader, fieldName);
      if (reference != null)
        model.References.Add(reference);
      return reference;
    }

    /// <summary>
    /// A reference to the data type named by the field (a user type keeps its schema from
    /// type_schema_name).
    /// </summary>
    protected IDbObjectReference CreateDataTypeReference(IDataReader reader, string fieldName, bool withSchema)
    {
      string name = ReaderHelper.GetValueOrDefault<string>(reader, fieldName, null);
      DbObjectReference reference = new DbObjectReference { Name = name, ObjectType = DbObjectType.DataType, Location = this.CreateModelPath() };
      if (withSchema && ReaderHelper.GetValueOrDefault<bool>(reader, "is_user_defined", false))
      {
        string schema = ReaderHelper.GetValueOrDefault<string>(reader, "type_schema_name", null);
        if (schema != null)
          reference.Parent = this.CreateReference(schema, DbObjectType.Schema);
      }
      return reference;
    }

    /// <summary>
    /// Keeps every field of the row in the model's values (null for a null field).
    /// </summary>
    protected static void CopyRow(SqlObjectModel model, IDataReader reader)
    {
      for (int i = 0; i < reader.FieldCount; i++)
        model.Values[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
    }

    /// <summary>
    /// Adds a model with its Parent set; the repository hangs it under that parent.
    /// </summary>
    protected void AddModel(IDbObjectModel model)
    {
      if (model.Parent == null)
        model.Parent = this.CreateDatabaseReference();
      this.Context.AddModel(model);
    }

    /// <summary>
    /// Adds a model of the schema.
    /// </summary>
    protected void AddModel(IDbObjectModel model, string schema, DbObjectType ownerType)
    {
      model.Parent = this.CreateReference(schema, DbObjectType.Schema);
      this.Context.AddModel(model);
    }

    /// <summary>
    /// Adds a model under the parent its own Parent names.
    /// </summary>
    protected void AddModel(IDbObjectModel model, DbObjectType type)
    {
      this.AddModel(model);
    }

    /// <summary>
    /// The model of the kind read so far (by this context) with the schema and name.
    /// </summary>
    protected IDbObjectModel FindModel(DbObjectType type, string schema, string name)
    {
      return this.Context.GetCollection(this, type).FirstOrDefault(m => string.Equals(m.Name, name, StringComparison.Ordinal) && (schema == null || (m.Parent != null && string.Equals(m.Parent.Name, schema, StringComparison.Ordinal))) && this.InCurrentDatabase(m));
    }

    private bool InCurrentDatabase(IDbObjectModel model)
    {
      if (this.CurrentDatabase == null)
        return true;
      for (IDbObjectReference reference = model.Parent; reference != null; reference = reference.Parent)
      {
        if (reference.ObjectType == DbObjectType.Database)
          return string.Equals(reference.Name, this.CurrentDatabase.Name, StringComparison.Ordinal);
      }
      return true;
    }
  }
}

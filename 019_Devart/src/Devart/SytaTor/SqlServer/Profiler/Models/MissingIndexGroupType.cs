using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Devart.SytaTor;
using Devart.Shell;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.Documenter;
using Array = System.Array;

namespace Devart.SytaTor.SqlServer.Profiler.Models
{
    [Serializable]
    [XmlType(Namespace = "http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DebuggerStepThrough]
    public class MissingIndexGroupType
    {
        private MissingIndexType[] missingIndexField;

        private double impactField;

        [XmlElement("MissingIndex")]
        public MissingIndexType[] MissingIndex
        {
            get
            {
                return this.missingIndexField;
            }
            set
            {
                this.missingIndexField = value;
            }
        }

        [XmlAttribute]
        public double Impact
        {
            get
            {
                return this.impactField;
            }
            set
            {
                this.impactField = value;
            }
        }

        public void BuildCreateStatement(StringBuilder builder)
        {
            IDbObjectNameGenerator nameGenerator = ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<IDbObjectNameGenerator>();

            string db = null;
            foreach (MissingIndexType item in MissingIndex)
            {
                if (!String.Equals(db, item.Database, StringComparison.Ordinal))
                {
                    builder.Append("USE ").AppendLine(item.Database).AppendLine("GO").AppendLine();
                    db = item.Database;    
                }

                builder.Append("CREATE NONCLUSTERED INDEX [")
                    .Append(nameGenerator.GenerateName(new MissingIndexObject(item), null, AppendIndexerOptions.NoParam)).AppendLine("]")
                    .Append("ON ");

                if (!String.IsNullOrEmpty(item.Schema))
                {
                    builder.Append(item.Schema);
                }
                
                if (!String.IsNullOrEmpty(item.Table))
                {
                    if (!String.IsNullOrEmpty(item.Schema))
                    {
                        builder.Append('.');    
                    }
                    
                    builder.Append(item.Table);
                }

                if (item.ColumnGroup != null)
                {
                    List<ColumnGroupType> l =
                        item.ColumnGroup.Where(
                            c =>
                            c.Usage == ColumnGroupTypeUsage.EQUALITY ||
                            c.Usage == ColumnGroupTypeUsage.INEQUALITY).OrderBy(c => c.Usage.ToString()).ToList();

                    if (l.Count > 0)
                    {
                        builder.Append(" (");
                        ListToString(l, builder);
                        builder.Append(")");
                    }

                    l = item.ColumnGroup.Where(c => c.Usage == ColumnGroupTypeUsage.INCLUDE).ToList();
                    if (l.Count > 0)
                    {
                        builder.AppendLine();
                        builder.Append("INCLUDE (");
                        ListToString(l, builder);
                        builder.Append(")");
                    }
                }

                builder.AppendLine().AppendLine("GO").AppendLine();
            }

            int newLineLength = Environment.NewLine.Length;
            if (builder.Length > 0)
            {
                builder.Remove(builder.Length - newLineLength*2, newLineLength*2);    
            }
        }

        public override string ToString()
        {
            string baseStr = String.Format(
                "Missing Index (Impact {0}): CREATE NONCLUSTERED INDEX [<Name of Missing index, sysname,>] ON ", Impact);
            
            StringBuilder result = new StringBuilder();

            foreach (MissingIndexType item in MissingIndex)
            {
                result.Append(baseStr);

                if (!String.IsNullOrEmpty(item.Schema))
                {
                    result.Append(item.Schema);
                }

                if (!String.IsNullOrEmpty(item.Table))
                {
                    if (!String.IsNullOrEmpty(item.Schema))
                    {
                        result.Append('.');
                    }

                    result.Append(item.Table);
                }

                if (item.ColumnGroup != null)
                {
                    List<ColumnGroupType> l =
                        item.ColumnGroup.Where(
                            c =>
                            c.Usage == ColumnGroupTypeUsage.EQUALITY ||
                            c.Usage == ColumnGroupTypeUsage.INEQUALITY).OrderBy(c => c.Usage.ToString()).ToList();

                    if (l.Count > 0)
                    {
                        result.AppendFormat(" (");
                        ListToString(l, result);
                        result.AppendFormat(")");    
                    }

                    result.AppendLine();

                    l = item.ColumnGroup.Where(c => c.Usage == ColumnGroupTypeUsage.INCLUDE).ToList();
                    if (l.Count > 0)
                    {
                        result.AppendFormat("INCLUDE (");
                        ListToString(l, result);
                        result.AppendFormat(")");    
                    }
                }

                result.AppendLine();
            }

            return result.ToString().Trim();
        }

        private void ListToString(List<ColumnGroupType> columnGroups, StringBuilder builder)
        {
            foreach (ColumnGroupType cg in columnGroups)
            {
                foreach (ColumnType column in cg.Column)
                {
                    builder.Append(column.Name).Append(',').Append(' ');
                }
            }

            if (builder.Length > 0)
            {
                builder.Remove(builder.Length - 2, 2);    
            }
        }

        private class MissingIndexObject : IDbIndex
        {
            private MissingIndexColumnCollection columns;
            private bool isNotCreated;
            private bool isSystem;
            private ITextAddress location;
            private string name;
            private DbObjectState objectState;
            private string owner;
            private string schemaName;

            public MissingIndexObject(MissingIndexType missingIndex)
            {
                Owner = UnquoteName(missingIndex.Table);
                IsNotCreated = true;

                var keyColumnGroups = from c in missingIndex.ColumnGroup where (c.Usage == ColumnGroupTypeUsage.EQUALITY || c.Usage == ColumnGroupTypeUsage.INEQUALITY) orderby c.Usage.ToString() select c;
                columns = new MissingIndexColumnCollection(keyColumnGroups);
            }

            public IDbObjectCollection Columns
            {
                get
                {
                    return columns;
                }
            }

            public IDataConnectionSupport ConnectionSupport
            {
                get
                {
                    return null;
                }
            }

            public string FullName
            {
                get
                {
                    return Name;
                }
            }

            public bool IsNotCreated
            {
                get
                {
                    return isNotCreated;
                }
                set
                {
                    isNotCreated = value;
                }
            }

            public bool IsSystem
            {
                get
                {
                    return isSystem;
                }
                set
                {
                    isSystem = value;
                }
            }

            public ITextAddress Location
            {
                get
                {
                    return location;
                }
                set
                {
                    location = value;
                }
            }

            [Obsolete("Must be removed in future. Left only for PostgreSql functionality")]
            public IDbObjectModel Model
            {
                get
                {
                    return null;
                }
            }

            public ModelInfo ModelInfo
            {
                get
                {
                    return null;
                }
            }

            public string Name
            {
                get
                {
                    return name;
                }
                set
                {
                    name = value;
                }
            }

            public long ObjectId
            {
                get
                {
                    return -1;
                }
            }

            public DbObjectState ObjectState
            {
                get
                {
                    return objectState;
                }
                set
                {
                    objectState = value;
                }
            }

            public string ObjectType
            {
                get
                {
                    return "Index";
                }
            }

            public string Owner
            {
                get
                {
                    return owner;
                }
                set
                {
                    owner = value;
                }
            }

            public IDbObject OwnerObject
            {
                get
                {
                    return null;
                }
            }

            public string SchemaName
            {
                get
                {
                    return schemaName;
                }
                set
                {
                    schemaName = value;
                }
            }

            public SchemaType SchemaType
            {
                get
                {
                    return default(SchemaType);
                }
            }

            public IServerInformation ServerInformation
            {
                get
                {
                    return null;
                }
            }

            public string c83j()
            {
                throw new NotImplementedException();
            }

            public bool Unique
            {
                get
                {
                    return false;
                }
            }

            public static string UnquoteName(string value)
            {
                if (value == null || value.Length == 0)
                {
                    return value;
                }
                if (value[0] == '[' && value.Last() == ']')
                {
                    return value.Substring(1, value.Length - 2);
                }
                return value;
            }

            public void CheckObjectValid()
            {
                throw new NotSupportedException();
            }

            public IDbObject CloneTo(IDbObject target)
            {
                throw new NotSupportedException();
            }

            public IDbObject CloneTo(string owner)
            {
                throw new NotSupportedException();
            }

            public string GetAlterText(IDbObject original)
            {
                throw new NotSupportedException();
            }

            public void o83c(System.Data.IDataReader reader, string objectType, System.Collections.IList objects, bool flag, System.Threading.CancellationToken cancellationToken, bool option)
            {
                throw new NotSupportedException();
            }

            public void CreateSchemaObjects(System.Data.IDataReader reader, string objectType, System.Collections.IList objects, bool flag, System.Threading.CancellationToken cancellationToken, bool option, ITextCache textCache)
            {
                throw new NotSupportedException();
            }

            public bool Describe(bool force, IOptionGroup options = null)
            {
                throw new NotSupportedException();
            }

            public void DescribeAs(IDbObject source)
            {
                throw new NotSupportedException();
            }

            public string GetAlternativePath(SchemaType schemaType)
            {
                throw new NotSupportedException();
            }

            public string GetAlterText(IDbObject target, IOptionGroup options)
            {
                throw new NotSupportedException();
            }

            public string GetAlterText(IDbObject target, IOptionGroup options, IServerInformation serverInformation)
            {
                throw new NotSupportedException();
            }

            public string GetDdlText(IOptionGroup options)
            {
                throw new NotSupportedException();
            }

            public string GetDdlText(IOptionGroup options, IServerInformation serverInformation)
            {
                throw new NotImplementedException();
            }

            public string GetDropText(IOptionGroup options)
            {
                throw new NotImplementedException();
            }

            public string GetDropText(IOptionGroup options, IServerInformation serverInformation)
            {
                throw new NotImplementedException();
            }

            public string GetPath()
            {
                throw new NotImplementedException();
            }

            public string GetPath(SchemaType schemaType)
            {
                throw new NotImplementedException();
            }

            public string GetRenameText(string newName)
            {
                throw new NotImplementedException();
            }

            public string GetSchemaInfoQuery(IDbDescribeContext context)
            {
                throw new NotImplementedException();
            }

            public string[] GetSchemaInfoGroups(IOptionGroup options)
            {
                throw new NotImplementedException();
            }

            public bool IsGroupDescribed(string group)
            {
                throw new NotImplementedException();
            }

            public void PartialCopyTo(IDbObject target, params string[] data)
            {
                throw new NotImplementedException();
            }

            public bool PartialDescribe(bool force, params string[] data)
            {
                throw new NotImplementedException();
            }

            public void Rename(string newName)
            {
                throw new NotImplementedException();
            }

            public void SetGroupDescribed(string group, bool described)
            {
                throw new NotImplementedException();
            }

            private class MissingIndexColumn : IDbColumn
            {
                private readonly IDataConnectionSupport connectionSupport;
                private readonly IDbColumnType dataType;
                private bool isNotCreated;
                private bool isSystem;
                private ITextAddress location;
                private readonly IDbObjectModel model;
                private ModelInfo modelInfo;
                private string name;
                private long objectId;
                private DbObjectState objectState;
                private string owner;
                private string schemaName;

                public MissingIndexColumn(string columnName, int columnId)
                {
                    Name = MissingIndexObject.UnquoteName(columnName);
                    ObjectId = columnId;
                }

                public IDataConnectionSupport ConnectionSupport
                {
                    get
                    {
                        return connectionSupport;
                    }
                }

                public IDbColumnType DataType
                {
                    get
                    {
                        return dataType;
                    }
                }

                public string FullName
                {
                    get
                    {
                        return Name;
                    }
                }

                public bool IsNotCreated
                {
                    get
                    {
                        return isNotCreated;
                    }
                    set
                    {
                        isNotCreated = value;
                    }
                }

                public bool IsSystem
                {
                    get
                    {
                        return isSystem;
                    }
                    set
                    {
                        isSystem = value;
                    }
                }

                public bool IsComputed
                {
                    get
                    {
                        return false;
                    }
                }

                public bool IsAutoIncrement
                {
                    get
                    {
                        return false;
                    }
                }

                public ITextAddress Location
                {
                    get
                    {
                        return location;
                    }
                    set
                    {
                        location = value;
                    }
                }

                [Obsolete("Must be removed in future. Left only for PostgreSql functionality")]
                public IDbObjectModel Model
                {
                    get
                    {
                        return model;
                    }
                }

                public ModelInfo ModelInfo
                {
                    get
                    {
                        return modelInfo;
                    }
                    protected set
                    {
                        modelInfo = value;
                    }
                }

                public string Name
                {
                    get
                    {
                        return name;
                    }
                    set
                    {
                        name = value;
                    }
                }

                public long ObjectId
                {
                    get
                    {
                        return objectId;
                    }
                    private set
                    {
                        objectId = value;
                    }
                }

                public bool Nullable
                {
                    get
                    {
                        return false;
                    }
                }

                public DbObjectState ObjectState
                {
                    get
                    {
                        return objectState;
                    }
                    set
                    {
                        objectState = value;
                    }
                }

                public string ObjectType
                {
                    get
                    {
                        return "Column";
                    }
                }

                public string Owner
                {
                    get
                    {
                        return owner;
                    }
                    set
                    {
                        owner = value;
                    }
                }

                public IDbObject OwnerObject
                {
                    get
                    {
                        return null;
                    }
                }

                public string SchemaName
                {
                    get
                    {
                        return schemaName;
                    }
                    set
                    {
                        schemaName = value;
                    }
                }

                public SchemaType SchemaType
                {
                    get
                    {
                        return default(SchemaType);
                    }
                }

                public IServerInformation ServerInformation
                {
                    get
                    {
                        return null;
                    }
                }

                public string C8dC()
                {
                    return null;
                }

                public void CheckObjectValid()
                {
                    throw new NotSupportedException();
                }

                public IDbObject CloneTo(IDbObject target)
                {
                    throw new NotSupportedException();
                }

                public IDbObject CloneTo(string owner)
                {
                    throw new NotSupportedException();
                }

                public string GetAlterText(IDbObject original)
                {
                    throw new NotSupportedException();
                }

                public void L8dl(System.Data.IDataReader reader, string objectType, System.Collections.IList objects, bool flag, System.Threading.CancellationToken cancellationToken, bool option)
                {
                    throw new NotSupportedException();
                }

                public void CreateSchemaObjects(System.Data.IDataReader reader, string objectType, System.Collections.IList objects, bool flag, System.Threading.CancellationToken cancellationToken, bool option, ITextCache textCache)
                {
                    throw new NotSupportedException();
                }

                public bool Describe(bool force, IOptionGroup options = null)
                {
                    throw new NotSupportedException();
                }

                public void DescribeAs(IDbObject source)
                {
                    throw new NotSupportedException();
                }

                public string GetAlternativePath(SchemaType schemaType)
                {
                    throw new NotSupportedException();
                }

                public string GetAlterText(IDbObject target, IOptionGroup options)
                {
                    throw new NotSupportedException();
                }

                public string GetAlterText(IDbObject target, IOptionGroup options, IServerInformation serverInformation)
                {
                    throw new NotSupportedException();
                }

                public string GetDdlText(IOptionGroup options)
                {
                    throw new NotSupportedException();
                }

                public string GetDdlText(IOptionGroup options, IServerInformation serverInformation)
                {
                    throw new NotSupportedException();
                }

                public string GetDropText(IOptionGroup options)
                {
                    throw new NotSupportedException();
                }

                public string GetDropText(IOptionGroup options, IServerInformation serverInformation)
                {
                    throw new NotSupportedException();
                }

                public string GetPath()
                {
                    throw new NotSupportedException();
                }

                public string GetPath(SchemaType schemaType)
                {
                    throw new NotSupportedException();
                }

                public string GetRenameText(string newName)
                {
                    throw new NotSupportedException();
                }

                public string GetSchemaInfoQuery(IDbDescribeContext context)
                {
                    throw new NotSupportedException();
                }

                public string[] GetSchemaInfoGroups(IOptionGroup options)
                {
                    throw new NotSupportedException();
                }

                public bool IsGroupDescribed(string group)
                {
                    throw new NotSupportedException();
                }

                public void PartialCopyTo(IDbObject target, params string[] data)
                {
                    throw new NotSupportedException();
                }

                public bool PartialDescribe(bool force, params string[] data)
                {
                    throw new NotSupportedException();
                }

                public void Rename(string newName)
                {
                    throw new NotSupportedException();
                }

                public void SetGroupDescribed(string group, bool described)
                {
                    throw new NotSupportedException();
                }
            }

            private class MissingIndexColumnCollection : IDbObjectCollection, System.Collections.IList
            {
                private MissingIndexColumn[] columns;

                public MissingIndexColumnCollection(IEnumerable<ColumnGroupType> columnGroups)
                {
                    List<MissingIndexColumn> list = new List<MissingIndexColumn>();

                    foreach (ColumnGroupType columnGroup in columnGroups)
                    {
                        foreach (ColumnType column in columnGroup.Column)
                        {
                            list.Add(new MissingIndexColumn(column.Name, column.ColumnId));
                        }
                    }

                    columns = list.ToArray();
                }

                public IDbObject this[int index]
                {
                    get
                    {
                        return columns[index];
                    }
                    set
                    {
                        columns[index] = value as MissingIndexColumn;
                    }
                }

                public IDbObject this[string name]
                {
                    get
                    {
                        throw new NotImplementedException();
                    }
                }

                object System.Collections.IList.this[int index]
                {
                    get
                    {
                        return this[index];
                    }
                    set
                    {
                        this[index] = (IDbObject)value;
                    }
                }

                public IDataConnectionSupport ConnectionSupport
                {
                    get
                    {
                        return null;
                    }
                }

                public int Count
                {
                    get
                    {
                        return columns.Length;
                    }
                }

                public bool Filled
                {
                    get
                    {
                        return true;
                    }
                }

                public bool IsSynchronized
                {
                    get
                    {
                        return false;
                    }
                }

                public bool IsSystem
                {
                    get
                    {
                        return false;
                    }
                }

                public string ItemType
                {
                    get
                    {
                        return "Column";
                    }
                }

                public string Name
                {
                    get
                    {
                        return GlossaryRes.Columns;
                    }
                }

                public IContainerObject OwnerObject
                {
                    get
                    {
                        return null;
                    }
                }

                public string Owner
                {
                    get
                    {
                        return null;
                    }
                }

                public IServerInformation ServerInformation
                {
                    get
                    {
                        return null;
                    }
                }

                public object SyncRoot
                {
                    get
                    {
                        return null;
                    }
                }

                public bool IsReadOnly
                {
                    get
                    {
                        return false;
                    }
                }

                public bool IsFixedSize
                {
                    get
                    {
                        return false;
                    }
                }

                public int Add(IDbObject item)
                {
                    throw new NotSupportedException();
                }

                public int Add(object value)
                {
                    throw new NotImplementedException();
                }

                public void Clear()
                {
                    throw new NotSupportedException();
                }

                public void ClearChildren()
                {
                    throw new NotSupportedException();
                }

                public bool Contains(object value)
                {
                    throw new NotImplementedException();
                }

                public void CopyTo(Array array, int index)
                {
                    throw new NotSupportedException();
                }

                public void CreateChildren(System.Collections.IList objects, SytaTor.Data.IDbCommandExtension command, bool flag, SchemaType schemaType, System.Threading.CancellationToken cancellationToken)
                {
                    throw new NotSupportedException();
                }

                public System.Collections.IEnumerator GetEnumerator()
                {
                    return columns.GetEnumerator();
                }

                public IDbObject GetItemById(long id)
                {
                    for (int i = 0; i < columns.Length; i++)
                    {
                        if (columns[i].ObjectId == id)
                        {
                            return columns[i];
                        }
                    }
                    return null;
                }

                public int IndexOf(IDbObject item)
                {
                    for (int i = 0; i < columns.Length; i++)
                    {
                        if (columns[i] == item)
                        {
                            return i;
                        }
                    }
                    return -1;
                }

                public int IndexOf(object value)
                {
                    throw new NotImplementedException();
                }

                public void Insert(int index, object value)
                {
                    throw new NotImplementedException();
                }

                public void InsertChild(int index, object value)
                {
                    throw new NotSupportedException();
                }

                public void Move(int oldIndex, int newIndex)
                {
                    throw new NotSupportedException();
                }

                public void Remove(object value)
                {
                    throw new NotImplementedException();
                }

                public void RemoveAt(int index)
                {
                    throw new NotSupportedException();
                }
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.VersionControl;

/// <summary>
/// Synchronizes the data of the link's static-data tables: into the folder (a data script per
/// table, added to the revision's files; that of a table the database lacks deleted) or into
/// the database (the folder's data scripts loaded with the document's data options).
/// </summary>
internal class nw : cv
{
    public nw(VbK session, tC host)
        : base(session, host)
    {
    }

    public jc TargetKind { get; set; }

    /// <summary>
    /// The tables to synchronize ("schema.table"); all the link's tables when null.
    /// </summary>
    public IList<string> Tables { get; set; }

    protected override Task jvh(CancellationToken cancellationToken)
    {
        return Task.Run(() =>
        {
            VbK session = aDf();
            IDataConnectionSupport connection = session.Link.ySn();
            string folder = session.Link.SourceFolderFullPath;
            foreach (string table in Tables ?? session.Link.StaticDataTables)
            {
                cancellationToken.ThrowIfCancellationRequested();
                string relative = StaticDataScripts.GetRelativePath(table);
                string path = Path.Combine(folder, relative);
                if (TargetKind == jc.Database)
                {
                    if (!File.Exists(path))
                        continue;
                    var options = session.Options.DataComparisonOptions;
                    // The table has an identity column when a column of the database's table (read by
                    // RefreshRepository) is one; a table the database lacked (Get Latest created it from
                    // the folder) when its folder script declares one: IDENTITY outside its comments and names.
                    SqlSchemaObject known = StaticDataScripts.FindTable(session.DatabaseObjects, table);
                    bool identity = known != null ? known.Model.Members.GetMembersOfType(DbObjectType.Column).OfType<SqlObjectModel>().Any(c => c.Values.TryGetValue("is_identity", out object value) && Equals(value, true))
                        : session.FolderObjects.OfType<SchemaObject>().Any(o => o.ObjectType == "Table" && string.Equals(o.SchemaName + "." + o.Name, table, StringComparison.OrdinalIgnoreCase) && Regex.IsMatch(Regex.Replace(SchemaDdl.Normalize(o.Ddl, true, false), @"\[(?:[^\]]|\]\])*\]|""[^""]*""", string.Empty), @"\bIDENTITY\b", RegexOptions.IgnoreCase));
                    IList<string> batches = StaticDataScripts.GetLoadBatches(table, File.ReadAllText(path, Encoding.UTF8), options.GetValue<bool>("DisableForeignKeys"), options.GetValue<bool>("DisableDmlTriggers"), options.GetValue<bool>("RestoreForeignKeyAsIs"), identity);
                    StaticDataScripts.Execute(connection, session.Link.Database, batches);
                    foreach (string batch in batches)
                        session.ExecutedBatches.Add(batch);
                }
                else if (StaticDataScripts.FindTable(session.DatabaseObjects, table) == null)
                {
                    if (!File.Exists(path))
                        continue;
                    File.Delete(path);
                    session.RevisionItems.Add(new RevisionItem(relative, RevisionItemChange.Deleted));
                }
                else
                {
                    bool existed = File.Exists(path);
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.WriteAllText(path, StaticDataScripts.GetScript(connection, session.Link.Database, table), new UTF8Encoding(false));
                    session.RevisionItems.Add(new RevisionItem(relative, existed ? RevisionItemChange.Modified : RevisionItemChange.Added));
                }
            }
        }, cancellationToken);
    }
}

using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Devart.SytaTor;
using Devart.SytaTor.SourceControl;

/// <summary>
/// Compares the data of the link's static-data tables with the folder's data scripts: a table
/// whose data script the folder lacks changed locally, one whose rows the database lacks
/// changed remotely (a table the database lacks is not read), and one whose rows differ
/// changed on both sides (session data items); a table that neither side has did not change.
/// </summary>
internal class re : cv
{
    public re(VbK session, tC host)
        : base(session, host)
    {
    }

    /// <summary>
    /// The data change items found.
    /// </summary>
    public IList<qP> DataItems { get; private set; } = new List<qP>();

    protected override Task jvh(CancellationToken cancellationToken)
    {
        return Task.Run(() =>
        {
            VbK session = aDf();
            IDataConnectionSupport connection = session.Link.ySn();
            DataItems.Clear();
            foreach (string table in session.Link.StaticDataTables)
            {
                cancellationToken.ThrowIfCancellationRequested();
                string path = Path.Combine(session.Link.SourceFolderFullPath, StaticDataScripts.GetRelativePath(table));
                string local = StaticDataScripts.FindTable(session.DatabaseObjects, table) != null ? StaticDataScripts.GetScript(connection, session.Link.Database, table).Trim() : null;
                string remote = File.Exists(path) ? File.ReadAllText(path, Encoding.UTF8).Trim() : null;
                SourceControlComparisonState state;
                if (local == remote)
                    continue;
                else if (remote == null)
                    state = SourceControlComparisonState.LocalChangedRemoteUnlinked;
                else if (string.IsNullOrEmpty(local))
                    state = SourceControlComparisonState.RemoteChangedLocalUnlinked;
                else
                    state = SourceControlComparisonState.BothChanged;
                int dot = table.IndexOf('.');
                DataItems.Add(new qP("Table", dot < 0 ? null : table.Substring(0, dot), dot < 0 ? table : table.Substring(dot + 1), ComparisonObjectType.Data, state));
            }
        }, cancellationToken);
    }
}

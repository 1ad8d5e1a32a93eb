using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Devart.SytaTor.Compare;
using Devart.SytaTor.DbObjects;

/// <summary>
/// Reads and verifies the linked folder's scripts (session.FolderObjects): every script must
/// create its object; a script that does not is an error naming it.
/// </summary>
internal class fh : cv
{
    public fh(VbK session, tC host)
        : base(session, host)
    {
    }

    protected override Task jvh(CancellationToken cancellationToken)
    {
        return Task.Run(() =>
        {
            VbK session = aDf();
            ScriptsFolderMetadataProvider folder = new ScriptsFolderMetadataProvider(session.Link.SourceFolderFullPath, session.Link.ySn().ServerInformation, session.Link.Database);
            var objects = folder.GetObjects();
            cancellationToken.ThrowIfCancellationRequested();
            SchemaObject invalid = objects.FirstOrDefault(o => o.Ddl.IndexOf("CREATE", System.StringComparison.OrdinalIgnoreCase) < 0);
            if (invalid != null)
                throw new InvalidDataException("The script of " + invalid.ObjectType + " " + invalid.FullName + " does not create it.");
            session.FolderObjects = objects.Cast<IDbObject>().ToList();
        }, cancellationToken);
    }
}

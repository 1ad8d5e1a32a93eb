using System.Windows.Forms;
using Devart.SytaTor.VersionControl;

/// <summary>
/// The history view of a source-control document: the revisions of the linked folder, the
/// latest first; it is read again when the document refreshes.
/// </summary>
internal class rbt : UserControl
{
    private readonly tG document;
    private readonly ListBox revisions;

    public rbt(tG document)
    {
        this.document = document;
        Name = "historyView";
        revisions = new ListBox { Name = "revisionsList", Dock = DockStyle.Fill };
        Controls.Add(revisions);
        document.Refreshed += delegate { Fill(); };
        Fill();
    }

    public string[] Revisions
    {
        get
        {
            string[] lines = new string[revisions.Items.Count];
            revisions.Items.CopyTo(lines, 0);
            return lines;
        }
    }

    private void Fill()
    {
        revisions.Items.Clear();
        DocumentLink link = document.lSR().Link;
        using (IVersionControlClient client = VersionControlFactory.CreateClient(link.RepositoryInfo))
        {
            var lines = client.GetRevisions(link.SourceFolderPath);
            for (int i = lines.Count - 1; i >= 0; i--)
                revisions.Items.Add(lines[i]);
        }
    }
}

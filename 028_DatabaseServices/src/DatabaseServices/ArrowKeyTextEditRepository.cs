using DevExpress.XtraEditors.Repository;

namespace DatabaseServices
{
    /// <summary>
    /// The in-place text editor of the test class tree (renaming a class); the tree's label editor
    /// keeps the arrow keys inside the name.
    /// </summary>
    internal class ArrowKeyTextEditRepository : RepositoryItemTextEdit
    {
        public string Name { get; set; }
    }
}

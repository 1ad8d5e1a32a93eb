/*
 * An Error that also carries the IndexInfo it concerns, so handlers can point back at the affected
 * index.
 */
namespace Devart.SytaTor.IndexManager.SqlServer
{
  using Devart.SytaTor.IndexManager;
  using Devart.Shell;
  using Devart.Shell.Common;

  internal class IndexError : Error
  {
    private IndexInfo index;

    /// <summary>
    /// Passes TextSpan.Empty because the error is tied to an index, not to a position in text.
    /// </summary>
    public IndexError(IErrorProvider provider, ErrorCategory category, string message, string description, IndexInfo index) : base(provider, category, message, description, TextSpan.Empty)
    {
      this.SetIndex(index);
      return;
    }

    public IndexInfo GetIndex()
    {
      return index;
    }

    private void SetIndex(IndexInfo value)
    {
      index = value;
      return;
    }
  }
}

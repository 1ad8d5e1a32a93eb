/*
 * Sets out the asynchronous source control actions on selected items (commit with a message, undo,
 * get latest into a target, resolve) plus a refresh, cancellation and a replaceable progress
 * listener.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Devart.SytaTor.SourceControl.Implementation
{
    internal interface ISourceControlOperations
    {
        EM GetProgressListener();
        void SetProgressListener(EM listener);

        Task CommitAsync(IEnumerable<qP> selectedItems, string commitMessage);

        Task UndoAsync(IEnumerable<qP> selectedItems);

        /// <summary>
        /// Getting latest yields the schema comparison objects produced for the given target.
        /// </summary>
        Task<ICollection<Devart.SytaTor.Compare.ISchemaComparisonObject>> GetLatestAsync(IEnumerable<qP> selectedItems, DU target);

        Task RefreshAsync();
        Task ResolveAsync(IEnumerable<qP> selectedItems);
        void Cancel();
    }
}

namespace ib
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using Devart.SytaTor.VersionControl;

    internal partial class SchemaSynchronizeTask
    {
        /// <summary>
        /// Initializes the synchronization for the target, then synchronizes: the files written
        /// into a folder become the revision items, the batches run on a database the session's
        /// executed batches.
        /// </summary>
        private void Synchronize(CancellationToken cancellationToken)
        {
            this.InitializeSynchronization();
            cancellationToken.ThrowIfCancellationRequested();
            IList<string> done = this.synchronization.Synchronize(cancellationToken);
            List<IRevisionItem> items = new List<IRevisionItem>();
            foreach (string entry in done)
            {
                if (this.TargetKind == jc.Database)
                {
                    this.aDf().ExecutedBatches.Add(entry);
                }
                else
                {
                    string path = entry.Substring(2);
                    RevisionItemChange change = entry.StartsWith("-", StringComparison.Ordinal) ? RevisionItemChange.Deleted : (this.IsNewFile(path) ? RevisionItemChange.Added : RevisionItemChange.Modified);
                    items.Add(new RevisionItem(path, change));
                    this.aDf().RevisionItems.Add(items[items.Count - 1]);
                }
            }
            this.RevisionItems = items;
        }

        /// <summary>
        /// True when the folder had no script of the object before (the pair's target side was
        /// missing).
        /// </summary>
        private bool IsNewFile(string path)
        {
            foreach (Devart.SytaTor.Compare.IComparisonObject item in this.ComparisonResult.ComparisonObjects)
            {
                Devart.SytaTor.Compare.ISchemaComparisonObject pair = item as Devart.SytaTor.Compare.ISchemaComparisonObject;
                if (pair != null && pair.Include && Devart.SytaTor.Compare.ScriptsFolderMetadataProvider.GetRelativePath(pair.ObjectType, pair.SchemaName, pair.Name) == path)
                {
                    return pair.TargetObject == null;
                }
            }
            return false;
        }
    }
}

/*
 * An error-list entry that also carries the IndexItem it concerns, so that a handler can get back
 * to that index. It always passes an empty text span.
 */
using Devart.SytaTor;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.SytaTor.IndexManager;

namespace IndexManagement
{
    class IndexManagerError: Error
    {
        IndexItem index;

        public IndexManagerError(IErrorProvider provider, ErrorCategory category, string iconId, string text, IndexItem index)
            : base(provider, category, iconId, text, Devart.Shell.TextSpan.Empty)
        {
            this.SetIndex(index);
        }

        public IndexItem GetIndex()
        {
            return index;
        }

        private void SetIndex(IndexItem value)
        {
            index = value;
        }
    }
}

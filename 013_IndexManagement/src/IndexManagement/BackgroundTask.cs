/*
 * Base for cancellable work on a shared OperationContext. Run checks the token before and after
 * the subclass's Execute, so a token cancelled during Execute raises OperationCanceledException
 * even if Execute returned normally. ReportProgress forwards progress to the context's controller.
 */
using System.Threading;
using Devart.SytaTor;

namespace IndexManagement
{
    internal abstract class BackgroundTask
    {
        private OperationContext context;

        protected OperationContext GetContext()
        {
            return context;
        }

        private void SetContext(OperationContext value)
        {
            context = value;
        }

        public BackgroundTask(OperationContext context)
        {
            SetContext(context);
        }

        public void Run(CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            Execute(cancellationToken);
            cancellationToken.ThrowIfCancellationRequested();
        }

        protected void ReportProgress(IndexTaskProgress progress)
        {
            // When no controller is attached, progress is dropped silently.
            if (GetContext().GetController() != null)
            {
                GetContext().GetController().OnTaskProgress(progress);
            }
        }

        protected abstract void Execute(CancellationToken cancellationToken);
    }
}

/*
 * A task row that keeps the v5 task it was built from, so that the presenter can find a progress
 * callback's row by comparing tasks with ==.
 */
using Devart.SytaTor.Controls;

namespace Devart.SytaTor.SourceControl.Implementation
{
    internal class SourceControlTaskViewModel : TaskViewModel
    {
        private v5 task;
        public SourceControlTaskViewModel(v5 task)
        {
            SetTask(task);
        }
        public v5 GetTask()
        {
            return task;
        }

        private void SetTask(v5 value)
        {
            task = value;
        }
    }
}

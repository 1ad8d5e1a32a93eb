/*
 * Receives progress callbacks from a source control operation and mirrors them into a bound list
 * of task rows shown by a ProgressControl. OnPrepareTasks rebuilds the rows for a new operation,
 * one per task, and OnTaskProgress updates a row's status, image and error text, or, for a task
 * with no HTd(), the status bar and the OK button. Both callbacks run their work on the UI thread
 * through the shell's synchronizing object, waiting for it to finish. The controller sets the OK
 * flag before each operation and reads it together with AllTasksSucceeded afterwards.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Devart.SytaTor.Controls;
using Devart.SytaTor.UI;

namespace Devart.SytaTor.SourceControl.Implementation
{
    internal class SourceControlProgressPresenter : EM, IProgressControlPresenter
    {
        private ProgressControl progressControl;
        private System.Drawing.Image pendingImage;
        private System.Drawing.Image successImage;
        private System.Drawing.Image errorImage;
        private System.Drawing.Image runningImage;

        /// <summary>
        /// Holds one row per prepared task, each a SourceControlTaskViewModel holding its task.
        /// </summary>
        private BindingList<TaskViewModel> dataSource;

        private bool okButtonEnabled;
        private Nbk sourceControl;
        /// <summary>
        /// With pendingImage null, new rows start without an icon until their task runs.
        /// </summary>
        public SourceControlProgressPresenter(ProgressControl control, Nbk sourceControl)
        {
            DataSource = new BindingList<TaskViewModel>();
            progressControl = control;
            control.Presenter = this;
            SourceControl = sourceControl;
            pendingImage = null;
            successImage = Shell.ServiceManager.Images.GetImage(70);
            errorImage = Shell.ServiceManager.Images.GetImage(20);
            runningImage = UiUtils.LoadingCircle;
        }

        public BindingList<TaskViewModel> DataSource
        {
            get { return dataSource; }
            private set { dataSource = value; }
        }

        public bool IsOkButtonEnabled()
        {
            return okButtonEnabled;
        }

        internal void SetOkButtonEnabled(bool enabled)
        {
            okButtonEnabled = enabled;
        }

        /// <summary>
        /// This is true for an empty list as well.
        /// </summary>
        public bool AllTasksSucceeded()
        {
            return DataSource.All(item => item.Status == TaskState.Success);
        }

        private Nbk SourceControl
        {
            get { return sourceControl; }
            set { sourceControl = value; }
        }

        public void Cancel()
        {
            // The button is disabled first so a pending cancel cannot be requested twice.
            progressControl.CancelEnabled = false;
            SourceControl.sWB();
        }

        public void Skip()
        {
        }

        void EM.OnPrepareTasks(DU sourceControlOperation, IEnumerable<v5> tasks)
        {
            // An empty batch returns at once and keeps the previous rows.
            if (tasks.Count() == 0)
                return;
            MethodInvoker method = delegate
            {
                // The batch is ignored when any task's HTd().HTd() is non-null, so only
                // upper-level batches replace the rows.
                if (tasks.Any(t => t.HTd().HTd() != null))
                    return;

                progressControl.CancelEnabled = true;
                progressControl.Title = pb5.h51(sourceControlOperation);
                // EndUpdate sits in finally so the control does not stay in update mode if
                // building a row throws.
                progressControl.BeginUpdate();

                try
                {
                    DataSource.Clear();
                    foreach (var task in tasks)
                    {
                        var model = new SourceControlTaskViewModel(task)
                        {
                            Description = pb5.q55(task),
                            Image = pendingImage
                        };
                        DataSource.Add(model);
                    }
                }
                finally
                {
                    progressControl.EndUpdate();
                }
            };
            // Invoke blocks the calling thread until the rows are built.
            if (((ISynchronizeInvoke)Shell.ServiceManager.SyncInvoke).InvokeRequired)
                ((ISynchronizeInvoke)Shell.ServiceManager.SyncInvoke).Invoke(method, null);
            else
                method();
        }

        void EM.OnTaskProgress(v5 task)
        {
            MethodInvoker method = delegate
            {
                // A task with no HTd() only drives the status bar and, once it ends, the OK
                // button.
                if (task.HTd() == null)
                {
                    switch (task.MTI())
                    {
                        case TaskState.Running:
                            Shell.ServiceManager.StatusBar.SetText(pb5.V5O(task.eTb()));
                            return;
                        case TaskState.Success:
                        case TaskState.Error:
                        case TaskState.Canceled:
                            if (IsOkButtonEnabled())
                                progressControl.SetOkVisible();
                            Shell.ServiceManager.StatusBar.SetText(Devart.Shell.GlossaryRes.Ready);
                            return;
                    }
                }
                v5 rootTask = task;
                // A task whose HTd().HTd() is non-null reports into its parent's row.
                if (rootTask.HTd().HTd() != null)
                    rootTask = task.HTd();
                // The row is found by task identity; a task without a row has nothing to show.
                var item = DataSource.FirstOrDefault(m => ((SourceControlTaskViewModel)m).GetTask() == rootTask);
                if (item == null)
                    return;
                // Running always marks the row; Success does so only when the task's HTd().HTd()
                // is null; Error always does, with the exception message if one exists; Canceled
                // and other states leave the row unchanged.
                if (task.MTI() == TaskState.Running)
                {
                    item.Status = task.MTI();
                    item.Image = runningImage;
                }
                else if (task.MTI() == TaskState.Success && task.HTd().HTd() == null)
                {
                    item.Status = task.MTI();
                    item.Image = successImage;
                }
                else if (task.MTI() == TaskState.Error)
                {
                    item.Status = task.MTI();
                    item.Image = errorImage;
                    if (task.gT3() != null)
                        item.ProgressDescription = task.gT3().Message;
                }
            };
            // Again the call is synchronous, so progress shows before the worker continues.
            if (((ISynchronizeInvoke)Shell.ServiceManager.SyncInvoke).InvokeRequired)
                ((ISynchronizeInvoke)Shell.ServiceManager.SyncInvoke).Invoke(method, null);
            else
                method();
        }
    }
}

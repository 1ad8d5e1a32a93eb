/*
 * Connects a source control document to its view: it picks one of two source control
 * implementations by the link's workflow type, attaches a progress presenter to it, and fills the
 * view's top panel with the database side and the repository side. The constructor marks the view
 * busy and schedules a first refresh, which waits half a second on a pool thread and then runs
 * Refresh on the UI thread. Operation start and completion toggle the busy state, and completion
 * refreshes again when the OK button was allowed and every task succeeded. Dispose unsubscribes
 * from the connection and detaches and disposes the source control object.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Threading.Tasks;
using DevExpress.Utils;
using Devart.SytaTor.SourceControl.Views;
using Devart.SytaTor.UI;
using Devart.SytaTor.VersionControl;

namespace Devart.SytaTor.SourceControl.Implementation
{
    internal class SourceControlDocumentController : IDisposable
    {
        private tG owner;

        /// <summary>
        /// The order matters: owner and view must be set before GetDocument and view.zBz() are used
        /// below.
        /// </summary>
        internal SourceControlDocumentController(tG document, UbQ view)
        {
            owner = document;
            SetView(view);
            // Dedicated links get HbP; every other workflow type gets L7.
            if (GetDocument().Link.WorkflowType == DatabaseDevelopmentModelType.Dedicated)
                SourceControl = new HbP(GetContainer(), GetDocument());
            else
                SourceControl = new L7(GetContainer(), GetDocument());

            // The presenter registers itself as the progress control's presenter, and it forwards
            // Cancel to the same source control object.
            progressPresenter = new SourceControlProgressPresenter(view.zBz(), SourceControl);
            // ReleaseSourceControl later passes null to both of these calls before disposing.
            SourceControl.Gv9(progressPresenter);
            SourceControl.iWE(document);
            var connect = GetDocument().Link.ySn();
            UpdateTopPanel(view.QBI(), GetDocument().Link, connect);
            // The panel is rebuilt when the connection changes state; the handler removes itself,
            // so only the first change is handled.
            connect.StateChanged += OnConnectionStateChanged;

            view.dBM(SourceControlSR.ActivityViewCaption, 2707, typeof(rbt));

            // Busy stays set until OnOperationCompleted clears it.
            SetBusy(true);

            Task.Factory.StartNew(RefreshDelayed);
        }

        public void Dispose()
        {
            // This must run before owner is cleared, because the connection is reached through
            // owner.
            GetDocument().Link.ySn().StateChanged -= OnConnectionStateChanged;
            ReleaseSourceControl();
            // After this, GetContainer and GetDocument throw NullReferenceException.
            owner = null;
        }

        private void OnConnectionStateChanged(object sender, EventArgs e)
        {
            var conn = GetDocument().Link.ySn();
            conn.StateChanged -= OnConnectionStateChanged;
            // The panel is updated only if the connection is now open and the panel has not been
            // disposed.
            if (conn.IsOpen && !GetView().QBI().IsDisposed)
                UpdateTopPanel(GetView().QBI(), GetDocument().Link, conn);
        }

        private UbQ view;
        public Devart.Shell.IIocContainer GetContainer()
        {
            return owner.ySh();
        }

        public VbK GetDocument()
        {
            return owner.lSR();
        }

        public Nbk SourceControl
        {
            get { return sourceControl; }
            private set { sourceControl = value; }
        }

        private bool isBusy;
        public bool IsBusy()
        {
            return isBusy;
        }

        private void SetBusy(bool value)
        {
            isBusy = value;
            GetView().SetBusy(value);
        }

        private UbQ GetView()
        {
            return view;
        }

        private void SetView(UbQ value)
        {
            view = value;
        }

        public void UpdatePanelImages()
        {
            GetView().QBI().SourceImage = Devart.Shell.ServiceManager.Images.GetImage(
                GetDocument().Link.WorkflowType == DatabaseDevelopmentModelType.Dedicated ? 2715 : 2714, 32, 32);
            GetView().QBI().TargetImage = Devart.Shell.ServiceManager.Images.GetImage(1821, 32, 32);
        }

        /// <summary>
        /// Clearing SourceControl makes a second call do nothing.
        /// </summary>
        private void ReleaseSourceControl()
        {
            if (SourceControl != null)
            {
                SourceControl.Gv9(null);
                SourceControl.iWE(null);
                SourceControl.Dispose();
                SourceControl = null;
            }
        }

        internal void ShowOptions()
        {
            // The license is checked only when the product info implements ILicenseInfo.
            var licInfo = Devart.Shell.ServiceManager.Shell.ProductInfo as Devart.Shell.ILicenseInfo;
            if (licInfo != null)
                licInfo.ValidateLicense(true);

            using (var form = new SourceControlDocumentOptionsForm())
            {
                // The form edits the document's own Options object, and the service receives it
                // whatever the dialog result.
                form.Options = GetDocument().Options;
                form.ShowDialog();
            }

            ((IbJ)Devart.Shell.IocContainerExtentions.Resolve<ISourceControlService>(Devart.Shell.ServiceManager.Container)).Bgu(GetDocument().Link.Id,
                GetDocument().Options);
        }

        private SourceControlProgressPresenter progressPresenter;
        private Nbk sourceControl;

        /// <summary>
        /// The presenter keeps the flag so that OnTaskProgress and OnOperationCompleted can read it
        /// later.
        /// </summary>
        internal void OnOperationStarted(bool showOkButton)
        {
            SetBusy(true);
            progressPresenter.SetOkButtonEnabled(showOkButton);
            GetView().nBx(showOkButton);
        }

        internal void OnOperationCompleted()
        {
            SetBusy(false);
            GetView().VBa();
            // All() on an empty task list is true, so an operation with no rows still refreshes
            // when OK was allowed.
            if (progressPresenter.IsOkButtonEnabled() && progressPresenter.AllTasksSucceeded())
                Refresh();
        }

        internal void Refresh()
        {
            GetView().aBJ();
            var conn = GetDocument().Link.ySn();
            UpdateTopPanel(GetView().QBI(), GetDocument().Link, conn);
        }

        /// <summary>
        /// This is async void: callers resume at the first await, and failures inside go to
        /// HandleException, not to the caller.
        /// </summary>
        private async void UpdateTopPanel(DocumentTopPanel panel, IDatabaseToVersionControlLink link, IDataConnectionSupport connection)
        {
            try
            {
                var serverTooltip = connection.ToString();
                panel.SourceLine1 = serverTooltip;
                panel.SourceLine2 = link.Database;
                // Guid.Empty means no category, so the panel image and the tooltip category line
                // are skipped.
                var categoryId = CategoryHelper.Instances[link.ConnectionModel.Provider].GetCategoryId(connection.ServerIdentity, link.Database, false);
                if (categoryId != Guid.Empty)
                    panel.CategoryImage = UiUtils.GetCategoryImage(categoryId);

                panel.TargetLine1 = VersionControlUtils.GetVersionControlTypeDisplayName(link.RepositoryInfo.VersionControl);

                var path = VersionControlFactory.CreatePath(link.RepositoryInfo, link.SourceFolderPath);
                // The URL form of the folder is preferred; an empty result falls back to the
                // repository root.
                var folder = path.TranslatePath(null, RepositoryPathType.Url);
                var url = !string.IsNullOrEmpty(folder) ? folder : path.TranslatePath(null, RepositoryPathType.RepositoryRoot);

                string branchName = null;
                // Only clients that support branches are connected; the client is disposed either
                // way.
                using (var client = VersionControlFactory.CreateClient(link.RepositoryInfo))
                {
                    var branchClient = client as IBranchSupportedClient;
                    if (branchClient != null)
                    {
                        await client.ConnectAsync();
                        branchName = await branchClient.GetBranchAsync();
                    }
                }

                // The awaits may outlast the view, so a disposed panel is left alone.
                if (panel.IsDisposed)
                    return;

                // A branch name wins over the path; with no branch support, the URL or root shows
                // instead.
                panel.TargetLine2 = branchName ?? url;

                UpdatePanelImages();

                // The source tooltip lists the development model, server, server version, database
                // and, when available, the category.
                var sb = new StringBuilder();
                sb.Append(SourceControlSR.TopPanelToolTipDevelopmentModel)
                    .Append(link.WorkflowType == DatabaseDevelopmentModelType.Dedicated ? SourceControlSR.Dedicated : SourceControlSR.Shared).AppendLine();
                sb.Append(CompareSR.TooltipProviderServer).Append(serverTooltip).AppendLine();
                sb.Append(CompareSR.TooltipProviderVersion).Append(connection.ServerInformation.ServerVersion).AppendLine();
                sb.Append(CompareSR.TooltipProviderDatabase).Append(link.Database).AppendLine();

                // The category line needs a registered provider, a non-null data connection and a
                // non-empty category id.
                if (GetContainer().IsRegistered<Devart.Shell.ICategoryProvider>() &&
                    (connection.DataConnection != null && categoryId != Guid.Empty))
                {
                    var category = Devart.Shell.IocContainerExtentions.Resolve<Devart.Shell.ICategoryProvider>(GetContainer()).GetCategory(categoryId);
                    if (category != null)
                        sb.Append(CompareSR.TooltipProviderCategory).Append(category.Name);
                }

                var tooltip = new SuperToolTip { AllowHtmlText = DefaultBoolean.False, MaxWidth = 500 };
                tooltip.Items.Add(new ToolTipTitleItem
                { Text = SourceControlSR.TopPanelToolTipTitle });
                tooltip.Items.Add(new ToolTipItem
                {
                    Appearance = { Image = panel.SourceImage, Options = { UseImage = true } },
                    LeftIndent = 6,
                    Text = sb.ToString()
                });
                panel.SourceSuperTip = tooltip;

                // The builder is reset and reused for the repository-side tooltip.
                sb.Length = 0;
                sb.Append(SourceControlSR.TopPanelToolTipDevelopmentModel)
                    .Append(link.WorkflowType == DatabaseDevelopmentModelType.Dedicated ? SourceControlSR.Dedicated : SourceControlSR.Shared).AppendLine();
                sb.Append(SourceControlSR.TopPanelToolTipVcType).Append(panel.TargetLine1).AppendLine();
                sb.Append(SourceControlSR.TopPanelToolTipVcFolder).Append(url).AppendLine();
                // The branch line appears only when a non-empty branch name was returned.
                if (!string.IsNullOrEmpty(branchName))
                    sb.Append(SourceControlSR.TopPanelToolTipVcBranch).Append(branchName).AppendLine();
                sb.Append(SourceControlSR.TopPanelToolTipRepositoryName).Append(link.RepositoryInfo.Name).AppendLine();

                tooltip = new SuperToolTip { AllowHtmlText = DefaultBoolean.False, MaxWidth = 500 };
                tooltip.Items.Add(new ToolTipTitleItem
                { Text = SourceControlSR.TopPanelToolTipTitle });
                tooltip.Items.Add(new ToolTipItem
                {
                    Appearance = { Image = panel.TargetImage, Options = { UseImage = true } },
                    LeftIndent = 6,
                    Text = sb.ToString()
                });
                panel.TargetSuperTip = tooltip;
            }
            catch (Exception ex)
            {
                Shell.ServiceManager.HandleException(this, ex);
            }
        }

        /// <summary>
        /// Runs on a pool thread via StartNew; BeginInvoke queues Refresh on the UI thread without
        /// waiting for it.
        /// </summary>
        private void RefreshDelayed()
        {
            System.Threading.Thread.Sleep(500);
            ((ISynchronizeInvoke)Shell.ServiceManager.SyncInvoke).BeginInvoke((Action)Refresh, null);
        }
    }
}

/*
 * Drives the general page of the trace wizard. It binds its editors to a GeneralPageModel taken
 * from the TraceModel, keeps the template combo in step with the chosen connection, and tells the
 * wizard whether the page is valid and whether Next is allowed. The TraceModel setter must run
 * first. OnEnter activates the page model, OnReady binds the controls once and refreshes templates
 * and validity, and OnLeave writes the connection and template back and then applies them.
 * Connection changes from the selector can reset the session, open the connection, reload
 * templates and show or clear the extended-events error.
 */
using GDzv;
namespace Devart.SytaTor.SqlServer.Trace.Views
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using DevExpress.XtraEditors.Controls;

	using Devart.ComponentModel;
	using Devart.SytaTor.Controls;
	using Devart.SytaTor.SqlServer.Trace.Presentation.WizardModel;
	using Devart.SytaTor.UI;
	using Devart.SytaTor.UI.Interfaces;
	using Devart.Shell;
	using Devart.Shell.Controls;

	public partial class GeneralView : ScalableControl, IWizardActionPage, IWaitable
	{
		/// <summary>
		/// Stays null until the first OnReady, which fetches it from the wizard model and uses it
		/// as the data-binding source.
		/// </summary>
		private GeneralPageModel model;
		private TraceModel wizardModel;
		/// <summary>
		/// Non-null while an overlay is shown; IsWaiting reports exactly that.
		/// </summary>
		private WaitOverlayControlHandle waitHandle;

		public GeneralView()
		{
			InitializeComponent();
			InitResources();
			lblConnectionErrorText.Appearance.Image = ServiceManager.Images.GetImage(20);
			connectionSelector.DestinationPresenter = ServiceManager.GetContainer(Devart.SytaTor.Constants.SqlProviderId).Resolve<IConnectionDestinationPresenter>();
			// The lower bound is fixed once, at construction. A page built at 10:00 refuses stop
			// times before 10:01, even if it is shown much later.
			dateEditStopAt.Properties.MinValue = DateTime.Now + new TimeSpan(0, 1, 0);
		}

		TraceModel IWizardActionPage.TraceModel
		{
			set
			{
				wizardModel = value;
				GeneralPageModel pageModel = wizardModel.GetGeneralPageModel();
				// Only the first view assigned is attached; a later TraceModel assignment leaves
				// an existing view in place.
				if (pageModel.GetView() == null)
					pageModel.SetView(this);
			}
		}

		public bool IsWaiting
		{
			get { return waitHandle != null; }
		}

		/// <summary>
		/// The wizard model's loading and the part it loads both wait on this page; one overlay
		/// shows until the wait ends.
		/// </summary>
		public void BeginWait()
		{
			if (waitHandle == null)
				waitHandle = WaitOverlayControl.Show(this, 0);
		}

		public void EndWait()
		{
			// The field is passed by reference, so Close acts on it directly; BeginWait shows a
			// new overlay only once the field is null again.
			WaitOverlayControl.Close(ref waitHandle);
		}

		public void ShowConnectionError(string message)
		{
			Guard.ArgumentNotNullOrEmpty(message, "message");
			lblConnectionErrorText.Visible = true;
			lblConnectionErrorText.Text = message;
		}

		public void ClearConnectionError()
		{
			lblConnectionErrorText.Visible = false;
			lblConnectionErrorText.Text = string.Empty;
		}

		void IWizardActionPage.OnEnter()
		{
			Argument.VerifyNotNull(wizardModel, "model");
			wizardModel.GetGeneralPageModel().Activate();
		}

		void IWizardActionPage.OnLeave()
		{
			model.SetConnection((IDataConnectionSupport)connectionSelector.GetProperty(DestinationProperty.Connection));
			// The cast yields null for a group header item, so a header selection is stored as no
			// template, just as when Use template is unchecked. Apply runs last so it sees both
			// values.
			model.SetTemplate(checkEditUseTemplate.Checked ? cbTemplates.SelectedItem as MobileProfilerTemplate : null);
			model.Apply();
		}

		void IWizardActionPage.OnReady()
		{
			if (IsDisposed)
				return;

			// Bindings are added only on the first OnReady. WinForms throws if the same control
			// property is bound twice, so later calls must skip this block.
			if (model == null)
			{
				model = wizardModel.GetGeneralPageModel();
				// Only UseTemplate and TraceFileName push changes as the user edits; the other
				// bindings use the default mode and update the model on validation.
				checkEditUseTemplate.DataBindings.Add("Checked", model, "UseTemplate", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
				spinEditFileSize.DataBindings.Add("Value", model, "MaxFileSize");
				spinEditRolloverFilesCount.DataBindings.Add("Value", model, "MaxRolloverFiles");
				checkEditFileRollover.DataBindings.Add("Checked", model, "RolloverFileEnabled");
				checkEditStopTraceAt.DataBindings.Add("Checked", model, "StopTraceEnabled");
				dateEditStopAt.DataBindings.Add("EditValue", model, "StopTraceAt");
				checkEditWriteFile.DataBindings.Add("Checked", model, "UseTraceFile");
				buttonEditTraceFile.DataBindings.Add("Text", model, "TraceFileName", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
				buttonEditTraceFile.DataBindings.Add("ErrorText", model, "TraceFileErrorText");
				// These control-to-control bindings enable each dependent editor only while its
				// checkbox is ticked.
				dateEditStopAt.DataBindings.Add("Enabled", checkEditStopTraceAt, "Checked");
				cbTemplates.DataBindings.Add("Enabled", checkEditUseTemplate, "Checked");
				memoEditTemplateDesc.DataBindings.Add("Enabled", checkEditUseTemplate, "Checked");
				spinEditRolloverFilesCount.DataBindings.Add("Enabled", checkEditFileRollover, "Checked");
				labelControlMaxFiles.DataBindings.Add("Enabled", checkEditFileRollover, "Checked");
				buttonEditTraceFile.DataBindings.Add("Enabled", checkEditWriteFile, "Checked");
			}

			if (model.GetConnection() == null)
			{
				LoadTemplates();
			}
			else
			{
				IDataConnectionSupport connection = (IDataConnectionSupport)connectionSelector.GetProperty(DestinationProperty.Connection);
				// Templates are reloaded here only when the selector already shows the model's
				// connection; otherwise the selector is switched to the model's connection first.
				if (model.GetConnection() == connection)
					LoadTemplates();
				connectionSelector.SetProperty(DestinationProperty.Connection, model.GetConnection());
			}

			// With no open connection, or while connecting, the page is marked invalid and the
			// extended-events check is skipped.
			if (model.IsConnecting() || model.GetConnection() == null || !model.GetConnection().IsOpen)
			{
				wizardModel.SetPageValid(false);
				return;
			}

			if (model.SupportsExtendedEvents())
			{
				wizardModel.SetConnectionValid(((IDestination)connectionSelector.DestinationPresenter).IsValid);
				wizardModel.SetCanMoveNext(wizardModel.CanMoveNext());
			}
		}

		private void LoadTemplates()
		{
			// Tag remembers the connection the list was built for, so the same connection causes
			// no rebuild. With no connection Tag stays null, and the list is rebuilt on every
			// call.
			if (cbTemplates.Tag != null && model.GetConnection() == cbTemplates.Tag)
				return;

			cbTemplates.Tag = model.GetConnection();
			cbTemplates.Properties.BeginUpdate();
			// The previous selection is captured before Clear so that it can be matched again by
			// name. The old MobileProfilerTemplate instance is not reused, because the new list holds
			// different objects.
			MobileProfilerTemplate selected = cbTemplates.SelectedItem as MobileProfilerTemplate;
			cbTemplates.Properties.Items.Clear();

			List<MobileProfilerTemplate> templates = model.GetTemplates();
			// Sorting before grouping makes each header come just before its templates. For
			// example, groups A {x, y} and B {z} give A, x, y, B, z.
			foreach (IGrouping<string, MobileProfilerTemplate> group in templates.OrderBy(t => t.GetGroupName()).GroupBy(t => t.GetGroupName()))
			{
				cbTemplates.Properties.Items.Add(new ComboBoxGroupItem(group.Key));
				object[] items = group.ToArray();
				cbTemplates.Properties.Items.AddRange(items);
			}
			// Headers are counted too, so the example gives 5 rows and nothing needs scrolling.
			cbTemplates.Properties.DropDownRows = cbTemplates.Properties.Items.Count;

			// No prior selection takes the default. A prior selection is matched by ordinal name
			// in the new list and falls back to the default. An empty list leaves nothing
			// selected.
			if (selected == null)
			{
				cbTemplates.SelectedItem = model.GetDefaultTemplate(templates);
			}
			else if (templates.Count > 0)
			{
				string name = selected.Name;
				selected = null;
				foreach (MobileProfilerTemplate template in templates)
				{
					if (string.Equals(template.Name, name, StringComparison.Ordinal))
					{
						selected = template;
						break;
					}
				}

				if (selected == null)
					cbTemplates.SelectedItem = model.GetDefaultTemplate(templates);
				else
					cbTemplates.SelectedItem = selected;
			}
			else
			{
				cbTemplates.SelectedItem = null;
			}
			cbTemplates.Properties.EndUpdate();

			if (cbTemplates.SelectedItem == null)
				memoEditTemplateDesc.Text = string.Empty;

			// While templates are in use, the checkbox, combo and memo all follow whether any
			// items exist. Otherwise only the checkbox does, since the combo and memo are bound to
			// its Checked value.
			if (checkEditUseTemplate.Checked)
			{
				bool hasTemplates = cbTemplates.Properties.Items.Count > 0;
				checkEditUseTemplate.Enabled = cbTemplates.Enabled = memoEditTemplateDesc.Enabled = hasTemplates;
				return;
			}
			checkEditUseTemplate.Enabled = cbTemplates.Properties.Items.Count > 0;
		}

		private void OnTemplateSelectionChanged(object sender, EventArgs e)
		{
			MobileProfilerTemplate template = cbTemplates.SelectedItem as MobileProfilerTemplate;
			if (template == null)
			{
				// Without a selected template the wizard cannot move on while templates are used, so Next is disabled.
				memoEditTemplateDesc.Text = string.Empty;
				wizardModel.SetCanMoveNext(!checkEditUseTemplate.Checked && wizardModel.CanMoveNext());
				return;
			}
			memoEditTemplateDesc.Text = template.Description;
			wizardModel.SetCanMoveNext(wizardModel.CanMoveNext());
		}

		private void OnConnectionBindablePropertyChanged(object sender, PropertyChangedEventArgs<DestinationProperty> e)
		{
			if (e.PropertyId != DestinationProperty.Connection)
				return;

			model.SetConnection((IDataConnectionSupport)connectionSelector.GetProperty(DestinationProperty.Connection));
			// A connection model is rebuilt from the connection string so the login can be
			// compared with the selected connection.
			IDataConnectionModel connectionModel = model.GetConnection() == null
				? null
				: ServiceManager.GetContainer(model.GetConnection().Provider).Resolve<IConnectionModelBuilder>().SetConnectionString(model.GetConnectionString()).Build();
			// Clearing the connection, or choosing one with a different login, discards the wizard
			// session.
			if (model.GetConnection() == null || !model.GetConnection().LoginEquivalentTo(connectionModel, (IEnumerable<string>)null))
				wizardModel.ResetSession();

			if (model.GetConnection() != null && !model.GetConnection().IsOpen)
			{
				// The handler returns after starting to open the connection, so templates and
				// validity are not updated on this pass.
				model.OpenConnection();
				return;
			}

			LoadTemplates();
			if (model.GetConnection() == null)
			{
				wizardModel.SetConnectionValid(false);
				ClearConnectionError();
				return;
			}

			if (model.SupportsExtendedEvents())
			{
				wizardModel.SetConnectionValid(true);
				wizardModel.SetCanMoveNext(wizardModel.CanMoveNext());
				ClearConnectionError();
				return;
			}

			// The connection is open but lacks extended events, so the page reports it as
			// unusable.
			wizardModel.SetConnectionValid(false);
			ShowConnectionError(SqlTraceSR.ServerNotSupportXEvents);
		}

		private void OnGetTemplateButtonClick(object sender, ButtonPressedEventArgs e)
		{
			model.BrowseTraceFile();
		}

		private void OnFilenameEditTextChanged(object sender, EventArgs e)
		{
			// Any text change sets the flag, including text written by the binding from the model.
			model.SetTraceFileNameChanged(true);
		}

		private void OnWriteToFileCheckEditChanging(object sender, ChangingEventArgs e)
		{
			// Ticking the box makes sure a file name exists, with events locked so the model's
			// changes do not fire this handler again. Unticking asks the user first; confirming
			// clears the error text, and declining cancels the change.
			if ((bool)e.NewValue)
			{
				checkEditWriteFile.Properties.LockEvents();
				try
				{
					model.EnsureTraceFileName();
				}
				finally
				{
					checkEditWriteFile.Properties.UnLockEvents();
				}
			}
			else if (ServiceManager.Messages.AskQuestion((System.Windows.Forms.IWin32Window)null, SqlTraceSR.TraceDataFileNotSaveWarning))
			{
				checkEditWriteFile.Properties.LockEvents();
				try
				{
					model.TraceFileErrorText = string.Empty;
				}
				finally
				{
					checkEditWriteFile.Properties.UnLockEvents();
				}
			}
			else
			{
				e.Cancel = true;
			}
		}
	}
}

/*
 * Lets the user choose scripts that run before and after a database synchronization; each side
 * uses either text typed into an embedded code editor or the path of an external file. The
 * constructor takes the option group from the owning wizard, and LoadStateInternal then calls
 * LoadToControls, which builds the two editors once and copies the stored option values into the
 * controls. Every edit, check or browse sets the shared _isChanged flag. SaveState writes the
 * controls back to the options and calls the wizard's ChangeSequence only when that flag is set.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;

using Devart.SytaTor.Utils;
using Devart.SytaTor.SqlServer;
using Devart.Shell;
using Devart.Shell.Controls;
using Devart.Shell.Wizards;

namespace Devart.SytaTor.Compare.Wizards
{
	/// <summary>
	/// Represents a wizard page which allows you to specify additional scripts used for database schema synchronization.
	/// </summary>
	/// <typeparam name="TComparisonObject">The type which implements the <see cref="IComparisonObject"/> interface.</typeparam>
	public class DatabaseSynchronizationAdditionalScriptsPage<TComparisonObject> : WizardPage
		where TComparisonObject : class, IComparisonObject
	{
		/// <summary>
		/// Both editors stay null until the first LoadToControls, and UpdateControlBefore and
		/// UpdateControlAfter dereference them, so nothing may call those two methods before
		/// loading.
		/// </summary>
		private Control _embeddedScriptBeforeEditor, _embeddedScriptAfterEditor;
		/// <summary>
		/// _isLoaded makes the editors get built and the controls filled only once. _isChanged is
		/// set by every change handler and cleared after loading and after saving.
		/// </summary>
		private bool _isLoaded = false, _isChanged;

		/// <summary>
		/// The wizard which owns this page.
		/// </summary>
		protected DatabaseSynchronizationWizard<TComparisonObject> databaseSynchronizationWizard;

		private IIocContainer _container;
		/// <summary>
		/// Option group shared with the wizard; this page reads and writes it only through string
		/// keys such as "ExecuteCustomScriptTypeBefore".
		/// </summary>
		private IOptionGroup _options;

		/// <summary>
		/// Initializes a new instance of the <see cref="DatabaseSynchronizationAdditionalScriptsPage{TComparisonObject}"/> class with the specified wizard.
		/// </summary>
		/// <param name="wizard">The wizard.</param>
		public DatabaseSynchronizationAdditionalScriptsPage(IWizard wizard)
            : base(wizard)
		{
			// InitResources must run after InitializeComponent, because it sets captions on the
			// controls that InitializeComponent creates.
			InitializeComponent();
			InitResources();

			// The cast throws InvalidCastException if the page is given any other wizard type.
			databaseSynchronizationWizard = (DatabaseSynchronizationWizard<TComparisonObject>)wizard;

			_options = databaseSynchronizationWizard.Options;
			_container = databaseSynchronizationWizard.Container;
		}

		/// <summary>
		/// Gets the help keyword.
		/// </summary>
		/// <value>
		/// The help keyword.
		/// </value>
		/// <returns>A string that keyword.</returns>
		public string HelpKeyword
		{
			get { return DbHelpKeywords.DataGenerationPopulationOutputPage; }
		}

		/// <summary>
		/// Loads the state of the page.
		/// </summary>
		/// <param name="reload">Indicates whether to reload the state. If false then the state will not be reloaded and will be loaded only once.</param>
		protected override void LoadStateInternal(bool reload)
		{
			base.LoadStateInternal(reload);

			// LoadToControls does not look at reload: after the first call it only clears
			// _isChanged and leaves the controls as they are.
			LoadToControls();
		}

		/// <summary>
		/// Loads the data to controls.
		/// </summary>
		public virtual void LoadToControls()
		{
			if (_isLoaded == false)
			{
				base.SuspendLayout();
				gbBefore.SuspendLayout();
				tplBefore.SuspendLayout();

				// Row 1 of each inner table is the 100% row that InitializeComponent leaves empty;
				// the editor fills it across both columns.
				_embeddedScriptBeforeEditor = CreateScriptEditor();
				_embeddedScriptBeforeEditor.Dock = DockStyle.Fill;
				tplBefore.Controls.Add(_embeddedScriptBeforeEditor, 0, 1);
				tplBefore.SetColumnSpan(_embeddedScriptBeforeEditor, 2);
				tplBefore.ResumeLayout(false);
				gbBefore.ResumeLayout(false);

				gbAfter.SuspendLayout();
				tplAfter.SuspendLayout();

				_embeddedScriptAfterEditor = CreateScriptEditor();
				_embeddedScriptAfterEditor.Dock = DockStyle.Fill;
				tplAfter.Controls.Add(_embeddedScriptAfterEditor, 0, 1);
				tplAfter.SetColumnSpan(_embeddedScriptAfterEditor, 2);
				tplAfter.ResumeLayout(false);
				gbAfter.ResumeLayout(false);

				ExecuteCustomScriptType executeCustomScriptType = _options.GetValue<ExecuteCustomScriptType>("ExecuteCustomScriptTypeBefore");
				// A stored value of None becomes UseEmbeddedScript, so a fresh setup opens with
				// the group unchecked and "embedded" selected. A stored value holding only Before
				// is nonzero and is left as it is, so neither script check box starts checked.
				if (executeCustomScriptType == ExecuteCustomScriptType.None)
				{
					executeCustomScriptType |= ExecuteCustomScriptType.UseEmbeddedScript;
				}

				gbBefore.Checked = ((executeCustomScriptType & ExecuteCustomScriptType.Before) == ExecuteCustomScriptType.Before);
				cbIsUseEmbeddedScriptBefore.Checked = ((executeCustomScriptType & ExecuteCustomScriptType.UseEmbeddedScript) == ExecuteCustomScriptType.UseEmbeddedScript);
				cbIsUseExternalScriptBefore.Checked = ((executeCustomScriptType & ExecuteCustomScriptType.UseExternalScript) == ExecuteCustomScriptType.UseExternalScript);

				_embeddedScriptBeforeEditor.Text = _options.GetValue<string>("EmbeddedScriptBefore");
				edtExternalScriptBefore.Text = _options.GetValue<string>("ExternalScriptBefore");
				// TextChanged is hooked after Text is assigned, so loading the stored script does
				// not count as a user change.
				_embeddedScriptBeforeEditor.TextChanged += CustomScripts_TextChanged;

				ExecuteCustomScriptType executeCustomScriptTypeAfter = _options.GetValue<ExecuteCustomScriptType>("ExecuteCustomScriptTypeAfter");
				if (executeCustomScriptTypeAfter == ExecuteCustomScriptType.None)
				{
					executeCustomScriptTypeAfter |= ExecuteCustomScriptType.UseEmbeddedScript;
				}

				// Both group boxes take their checked state from the Before bit of their own
				// option value, and SaveFromControls writes the same bit back.
				gbAfter.Checked = ((executeCustomScriptTypeAfter & ExecuteCustomScriptType.Before) == ExecuteCustomScriptType.Before);
				cbIsUseEmbeddedScriptAfter.Checked = ((executeCustomScriptTypeAfter & ExecuteCustomScriptType.UseEmbeddedScript) == ExecuteCustomScriptType.UseEmbeddedScript);
				cbIsUseExternalScriptAfter.Checked = ((executeCustomScriptTypeAfter & ExecuteCustomScriptType.UseExternalScript) == ExecuteCustomScriptType.UseExternalScript);

				_embeddedScriptAfterEditor.Text = _options.GetValue<string>("EmbeddedScriptAfter");
				edtExternalScriptAfter.Text = _options.GetValue<string>("ExternalScriptAfter");
				_embeddedScriptAfterEditor.TextChanged += CustomScripts_TextChanged;

				// When the option group has no "IncludeUseDatabase" option, both USE check boxes
				// stay hidden, but SaveFromControls still saves their Checked values.
				if (_options.IsOptionSupported("IncludeUseDatabase"))
				{
					chkIncludeUseBefore.Visible = true;
					chkIncludeUseBefore.Text = CompareSR.IncludeUseDatabase;
					chkIncludeUseBefore.Checked = _options.GetValue<bool>("IncludeStatementUSEBefore");
					chkIncludeUseBefore.Enabled = cbIsUseExternalScriptBefore.Checked;
					chkIncludeUseBefore.CheckedChanged += Setting_Changed;

					chkIncludeUseAfter.Visible = true;
					chkIncludeUseAfter.Text = CompareSR.IncludeUseDatabase;
					chkIncludeUseAfter.Checked = _options.GetValue<bool>("IncludeStatementUSEAfter");
					chkIncludeUseAfter.Enabled = cbIsUseExternalScriptAfter.Checked;
					chkIncludeUseAfter.CheckedChanged += Setting_Changed;
				}
				else
				{
					chkIncludeUseBefore.Visible = false;
					chkIncludeUseAfter.Visible = false;
				}

				gbBefore.CheckedChanged += Setting_Changed;
				cbIsUseEmbeddedScriptBefore.CheckedChanged += cbIsUseEmbeddedScript_CheckedChanged;
				cbIsUseExternalScriptBefore.CheckedChanged += cbIsUseEmbeddedScript_CheckedChanged;
				edtExternalScriptBefore.TextChanged += CustomScripts_TextChanged;

				// UpdateControlBefore and UpdateControlAfter set _isChanged while loading, and the
				// final assignment after the if block clears it again.
				UpdateControlBefore();

				gbAfter.CheckedChanged += Setting_Changed;
				cbIsUseEmbeddedScriptAfter.CheckedChanged += cbIsUseEmbeddedScriptAfter_CheckedChanged;
				cbIsUseExternalScriptAfter.CheckedChanged += cbIsUseEmbeddedScriptAfter_CheckedChanged;
				edtExternalScriptAfter.TextChanged += CustomScripts_TextChanged;

				UpdateControlAfter();

				base.ResumeLayout(false);
				base.PerformLayout();
				_isLoaded = true;
			}

			// This runs on every load, so changes not yet saved are forgotten when the page state
			// is loaded again.
			_isChanged = false;
		}

		void CustomScripts_TextChanged(object sender, EventArgs e)
		{
			_isChanged = true;
		}

		void Setting_Changed(object sender, EventArgs e)
		{
			_isChanged = true;
		}

		/// <summary>
		/// Both the embedded and the external check box of a side route here, so either toggle
		/// enables the matching inputs again.
		/// </summary>
		void cbIsUseEmbeddedScript_CheckedChanged(object sender, EventArgs e)
		{
			UpdateControlBefore();
		}

		void cbIsUseEmbeddedScriptAfter_CheckedChanged(object sender, EventArgs e)
		{
			UpdateControlAfter();
		}

		/// <summary>
		/// Enables the embedded editor only while "embedded" is checked. The file path and the USE
		/// check box follow the "external" check box. It also marks the page as changed.
		/// </summary>
		private void UpdateControlBefore()
		{
			_isChanged = true;
			_embeddedScriptBeforeEditor.Enabled = cbIsUseEmbeddedScriptBefore.Checked;
			edtExternalScriptBefore.Enabled = cbIsUseExternalScriptBefore.Checked;
			chkIncludeUseBefore.Enabled = cbIsUseExternalScriptBefore.Checked;
		}

		private void UpdateControlAfter()
		{
			_isChanged = true;
			_embeddedScriptAfterEditor.Enabled = cbIsUseEmbeddedScriptAfter.Checked;
			edtExternalScriptAfter.Enabled = cbIsUseExternalScriptAfter.Checked;
			chkIncludeUseAfter.Enabled = cbIsUseExternalScriptAfter.Checked;
		}
		
		private Control CreateScriptEditor()
		{
			// Builds a bare Scintilla editor for the page: no popup menu, gutter, bookmarks, line
			// numbers, outlining or splitting, with both scroll bars and a border. The language
			// service then attaches its source to it. It is called once per side.
			ICodeEditor textEditor = (ICodeEditor)ServiceManager.TextEditors.CreateEditor(TextEditorType.Scintilla, null);
			textEditor.SetProperty("PopupMenuId", null);
			textEditor.SetProperty("GutterVisible", false);
			textEditor.SetProperty("AllowLineBookmarks", false);
			textEditor.SetProperty("ShowLineNumbers", false);
			textEditor.SetProperty("AllowOutlining", false);
			textEditor.SetProperty("DrawLineModifiers", false);
			textEditor.SetProperty("DrawStatementContours", false);
			textEditor.SetProperty("ScrollBars", Devart.Shell.ScrollBars.Both);
			textEditor.SetProperty("Inplaced", true);
			textEditor.SetProperty("BorderVisible", true);
			textEditor.SetProperty("AllowSplitHorz", false);
			textEditor.SetProperty("AllowSplitVert", false);
			((Control)textEditor).Margin = new Padding(16, 8, 0, 4);

			ILanguageService languageService = ServiceManager.GetService<ILanguageService>();
			languageService.CreateEditorSource(textEditor);

			return (Control)textEditor;
		}

		/// <summary>
		/// Both external-script ButtonEdits use this handler, so the chosen path goes into
		/// whichever edit raised the event. Setting Text raises TextChanged, which marks the page
		/// as changed. With FilterIndex 1 the dialog opens on "*.sql".
		/// </summary>
		private void BrowseButton_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			ButtonEdit button = sender as ButtonEdit;
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = @"sql files (*.sql)|*.sql|All files (*.*)|*.*";
			openFileDialog.FilterIndex = 1;
			openFileDialog.RestoreDirectory = true;
			openFileDialog.Multiselect = false;
			openFileDialog.Title = global::Devart.Shell.ShellSR.OpenFileDialogCaption;

			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				button.Text = openFileDialog.FileName;
			}

		}

		/// <summary>
		/// Builds each flag value by OR-ing bits: for example, group checked and "external" checked
		/// gives Before | UseExternalScript. The before values are fully written before the after
		/// side is checked, so an exception for the after pair leaves the new before values already
		/// stored.
		/// </summary>
		private void SaveFromControls()
		{
			ExecuteCustomScriptType executeCustomScriptTypeBefore = ExecuteCustomScriptType.None;

			if (gbBefore.Checked)
			{
				executeCustomScriptTypeBefore |= ExecuteCustomScriptType.Before;
			}

			if (cbIsUseEmbeddedScriptBefore.Checked)
			{
				executeCustomScriptTypeBefore |= ExecuteCustomScriptType.UseEmbeddedScript;
			}

			if (cbIsUseExternalScriptBefore.Checked)
			{
				executeCustomScriptTypeBefore |= ExecuteCustomScriptType.UseExternalScript;
			}

			// The check boxes in each pair share a RadioGroupIndex in InitializeComponent. This
			// guard throws a plain Exception if both are still checked.
			if ((executeCustomScriptTypeBefore & ExecuteCustomScriptType.UseEmbeddedScript) == ExecuteCustomScriptType.UseEmbeddedScript &&
				(executeCustomScriptTypeBefore & ExecuteCustomScriptType.UseExternalScript) == ExecuteCustomScriptType.UseExternalScript)
			{
				throw new Exception("UseEmbeddedScript and UseExternalScript are mutually exclusive!");
			}

			_options.SetValue("ExecuteCustomScriptTypeBefore", executeCustomScriptTypeBefore);
			_options.SetValue("EmbeddedScriptBefore", _embeddedScriptBeforeEditor.Text);
			_options.SetValue("ExternalScriptBefore", edtExternalScriptBefore.Text);
			_options.SetValue("IncludeStatementUSEBefore", chkIncludeUseBefore.Checked);

			ExecuteCustomScriptType executeCustomScriptTypeAfter = ExecuteCustomScriptType.None;

			if (gbAfter.Checked)
			{
				executeCustomScriptTypeAfter |= ExecuteCustomScriptType.Before;
			}

			if (cbIsUseEmbeddedScriptAfter.Checked)
			{
				executeCustomScriptTypeAfter |= ExecuteCustomScriptType.UseEmbeddedScript;
			}

			if (cbIsUseExternalScriptAfter.Checked)
			{
				executeCustomScriptTypeAfter |= ExecuteCustomScriptType.UseExternalScript;
			}

			if ((executeCustomScriptTypeAfter & ExecuteCustomScriptType.UseEmbeddedScript) == ExecuteCustomScriptType.UseEmbeddedScript &&
				(executeCustomScriptTypeAfter & ExecuteCustomScriptType.UseExternalScript) == ExecuteCustomScriptType.UseExternalScript)
			{
				throw new Exception("UseEmbeddedScript and UseExternalScript are mutually exclusive!");
			}

			_options.SetValue("ExecuteCustomScriptTypeAfter", executeCustomScriptTypeAfter);
			_options.SetValue("EmbeddedScriptAfter", _embeddedScriptAfterEditor.Text);
			_options.SetValue("ExternalScriptAfter", edtExternalScriptAfter.Text);
			_options.SetValue("IncludeStatementUSEAfter", chkIncludeUseAfter.Checked);
		}

		/// <overloads>
		/// Saves the state.
		/// </overloads>
		/// <summary>
		/// Saves the state.
		/// </summary>
		public override void SaveState()
		{
			// Without _isChanged, neither the options nor the wizard sequence are touched, so
			// moving through the wizard without edits costs nothing.
			base.SaveState();

			if (_isChanged)
			{
				SaveFromControls();

				// Tells the wizard after the options are written, so the sequence is rebuilt from
				// the new values. The flag is then cleared so the next SaveState does nothing.
				databaseSynchronizationWizard.ChangeSequence();
				_isChanged = false;
			}
		}

        /// <summary> 
        /// Releases the unmanaged resources used by the <see cref="DatabaseSynchronizationAdditionalScriptsPage{TComparisonObject}" /> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: the outer table splits its height 50/50, with gbBefore in row 0 and
		/// gbAfter in row 1. Each inner table has four rows: the check box for "embedded", an empty
		/// stretching row for the editor added later, the check box and path edit for "external",
		/// and the USE check box.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.tlpLayout = new TableLayoutPanel();
			this.gbAfter = new CheckGroupControl();
			this.tplAfter = new TableLayoutPanel();
			this.cbIsUseEmbeddedScriptAfter = new CheckEdit();
			this.cbIsUseExternalScriptAfter = new CheckEdit();
			this.edtExternalScriptAfter = new ButtonEdit();
			this.chkIncludeUseAfter = new CheckEdit();
			this.gbBefore = new CheckGroupControl();
			this.tplBefore = new TableLayoutPanel();
			this.cbIsUseEmbeddedScriptBefore = new CheckEdit();
			this.cbIsUseExternalScriptBefore = new CheckEdit();
			this.edtExternalScriptBefore = new ButtonEdit();
			this.chkIncludeUseBefore = new CheckEdit();
			this.errorProvider = new DXErrorProvider(components);
			this.tlpLayout.SuspendLayout();
			((ISupportInitialize)(this.gbAfter)).BeginInit();
			((Control)this.gbAfter).SuspendLayout();
			this.tplAfter.SuspendLayout();
			((ISupportInitialize)(this.cbIsUseEmbeddedScriptAfter.Properties)).BeginInit();
			((ISupportInitialize)(this.cbIsUseExternalScriptAfter.Properties)).BeginInit();
			((ISupportInitialize)(this.edtExternalScriptAfter.Properties)).BeginInit();
			((ISupportInitialize)(this.chkIncludeUseAfter.Properties)).BeginInit();
			((ISupportInitialize)(this.gbBefore)).BeginInit();
			((Control)this.gbBefore).SuspendLayout();
			this.tplBefore.SuspendLayout();
			((ISupportInitialize)(this.cbIsUseEmbeddedScriptBefore.Properties)).BeginInit();
			((ISupportInitialize)(this.cbIsUseExternalScriptBefore.Properties)).BeginInit();
			((ISupportInitialize)(this.edtExternalScriptBefore.Properties)).BeginInit();
			((ISupportInitialize)(this.chkIncludeUseBefore.Properties)).BeginInit();
			((ISupportInitialize)(this.errorProvider)).BeginInit();
			((Control)this).SuspendLayout();
			// 
			// tlpLayout
			// 
			this.tlpLayout.AutoSize = true;
			this.tlpLayout.ColumnCount = 1;
			this.tlpLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlpLayout.Controls.Add(this.gbAfter, 0, 1);
			this.tlpLayout.Controls.Add(this.gbBefore, 0, 0);
			this.tlpLayout.Dock = DockStyle.Fill;
			this.tlpLayout.Location = new System.Drawing.Point(0, 0);
			this.tlpLayout.Margin = new Padding(0);
			this.tlpLayout.Name = "tlpLayout";
			this.tlpLayout.Padding = new Padding(8);
			this.tlpLayout.RowCount = 2;
			this.tlpLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.tlpLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.tlpLayout.Size = new System.Drawing.Size(602, 389);
			this.tlpLayout.TabIndex = 7;
			// 
			// gbAfter
			// 
			this.gbAfter.AutoSize = true;
			this.gbAfter.Checked = false;
			this.gbAfter.CheckEditEnabled = true;
			this.gbAfter.CheckStyle = CheckStyles.Radio;
			this.gbAfter.Controls.Add(this.tplAfter);
			this.gbAfter.Dock = DockStyle.Fill;
			this.gbAfter.Location = new System.Drawing.Point(8, 202);
			this.gbAfter.Margin = new Padding(0, 8, 0, 0);
			this.gbAfter.Name = "gbAfter";
			this.gbAfter.Size = new System.Drawing.Size(586, 179);
			this.gbAfter.TabIndex = 6;
			this.gbAfter.Text = "Scripts to execute after:";
			// 
			// tplAfter
			// 
			this.tplAfter.AutoSize = true;
			this.tplAfter.ColumnCount = 2;
			this.tplAfter.ColumnStyles.Add(new ColumnStyle());
			this.tplAfter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tplAfter.Controls.Add(this.cbIsUseEmbeddedScriptAfter, 0, 0);
			this.tplAfter.Controls.Add(this.cbIsUseExternalScriptAfter, 0, 2);
			this.tplAfter.Controls.Add(this.edtExternalScriptAfter, 1, 2);
			this.tplAfter.Controls.Add(this.chkIncludeUseAfter, 1, 3);
			this.tplAfter.Dock = DockStyle.Fill;
			this.tplAfter.Name = "tplAfter";
			this.tplAfter.Padding = new Padding(8);
			this.tplAfter.RowCount = 4;
			this.tplAfter.RowStyles.Add(new RowStyle());
			this.tplAfter.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tplAfter.RowStyles.Add(new RowStyle());
			this.tplAfter.RowStyles.Add(new RowStyle());
			this.tplAfter.Size = new System.Drawing.Size(582, 156);
			this.tplAfter.TabIndex = 1;
			// 
			// cbIsUseEmbeddedScriptAfter
			// 
			this.cbIsUseEmbeddedScriptAfter.Margin = new Padding(0, 0, 0, 4);
			this.cbIsUseEmbeddedScriptAfter.Name = "cbIsUseEmbeddedScriptAfter";
			this.cbIsUseEmbeddedScriptAfter.Properties.AutoWidth = true;
			this.cbIsUseEmbeddedScriptAfter.Properties.Caption = "Use embedded script:";
			this.cbIsUseEmbeddedScriptAfter.Properties.CheckStyle = CheckStyles.Standard;
			this.cbIsUseEmbeddedScriptAfter.Properties.RadioGroupIndex = 0;
			this.cbIsUseEmbeddedScriptAfter.Size = new System.Drawing.Size(126, 19);
			this.cbIsUseEmbeddedScriptAfter.TabIndex = 3;
			this.cbIsUseEmbeddedScriptAfter.TabStop = false;
			// 
			// cbIsUseExternalScriptAfter
			// 
			this.cbIsUseExternalScriptAfter.Margin = new Padding(0, 8, 0, 0);
			this.cbIsUseExternalScriptAfter.Name = "cbIsUseExternalScriptAfter";
			this.cbIsUseExternalScriptAfter.Properties.AutoWidth = true;
			this.cbIsUseExternalScriptAfter.Properties.Caption = "Use external script:";
			this.cbIsUseExternalScriptAfter.Properties.CheckStyle = CheckStyles.Standard;
			this.cbIsUseExternalScriptAfter.Properties.RadioGroupIndex = 0;
			this.cbIsUseExternalScriptAfter.Size = new System.Drawing.Size(116, 19);
			this.cbIsUseExternalScriptAfter.TabIndex = 4;
			this.cbIsUseExternalScriptAfter.TabStop = false;
			// 
			// edtExternalScriptAfter
			// 
			this.edtExternalScriptAfter.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
			this.edtExternalScriptAfter.EditValue = "";
			this.edtExternalScriptAfter.Location = new System.Drawing.Point(134, 101);
			this.edtExternalScriptAfter.Margin = new Padding(0, 8, 0, 0);
			this.edtExternalScriptAfter.Name = "edtExternalScriptAfter";
			this.edtExternalScriptAfter.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
			this.edtExternalScriptAfter.Size = new System.Drawing.Size(440, 20);
			this.edtExternalScriptAfter.TabIndex = 3;
			this.edtExternalScriptAfter.ButtonClick += new ButtonPressedEventHandler(BrowseButton_ButtonClick);
			// 
			// chkIncludeUseAfter
			// 
			this.chkIncludeUseAfter.Location = new System.Drawing.Point(134, 129);
			this.chkIncludeUseAfter.Margin = new Padding(0, 8, 0, 0);
			this.chkIncludeUseAfter.Name = "chkIncludeUseAfter";
			this.chkIncludeUseAfter.Properties.AutoWidth = true;
			this.chkIncludeUseAfter.Properties.Caption = "Include Use ";
			this.chkIncludeUseAfter.Size = new System.Drawing.Size(81, 19);
			this.chkIncludeUseAfter.TabIndex = 6;
			// 
			// gbBefore
			// 
			this.gbBefore.AutoSize = true;
			this.gbBefore.Checked = false;
			this.gbBefore.CheckEditEnabled = true;
			this.gbBefore.CheckStyle = CheckStyles.Radio;
			this.gbBefore.Controls.Add(this.tplBefore);
			this.gbBefore.Dock = DockStyle.Fill;
			this.gbBefore.Location = new System.Drawing.Point(8, 8);
			this.gbBefore.Margin = new Padding(0);
			this.gbBefore.Name = "gbBefore";
			this.gbBefore.Size = new System.Drawing.Size(586, 186);
			this.gbBefore.TabIndex = 5;
			this.gbBefore.Text = "Scripts to execute before:";
			// 
			// tplBefore
			// 
			this.tplBefore.AutoSize = true;
			this.tplBefore.ColumnCount = 2;
			this.tplBefore.ColumnStyles.Add(new ColumnStyle());
			this.tplBefore.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tplBefore.Controls.Add(this.cbIsUseEmbeddedScriptBefore, 0, 0);
			this.tplBefore.Controls.Add(this.cbIsUseExternalScriptBefore, 0, 2);
			this.tplBefore.Controls.Add(this.edtExternalScriptBefore, 1, 2);
			this.tplBefore.Controls.Add(this.chkIncludeUseBefore, 1, 3);
			this.tplBefore.Dock = DockStyle.Fill;
			this.tplBefore.Location = new System.Drawing.Point(2, 21);
			this.tplBefore.Name = "tplBefore";
			this.tplBefore.Padding = new Padding(8);
			this.tplBefore.RowCount = 4;
			this.tplBefore.RowStyles.Add(new RowStyle());
			this.tplBefore.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tplBefore.RowStyles.Add(new RowStyle());
			this.tplBefore.RowStyles.Add(new RowStyle());
			this.tplBefore.Size = new System.Drawing.Size(582, 163);
			this.tplBefore.TabIndex = 1;
			// 
			// cbIsUseEmbeddedScriptBefore
			// 
			this.cbIsUseEmbeddedScriptBefore.Margin = new Padding(0, 0, 0, 4);
			this.cbIsUseEmbeddedScriptBefore.Name = "cbIsUseEmbeddedScriptBefore";
			this.cbIsUseEmbeddedScriptBefore.Properties.AutoWidth = true;
			this.cbIsUseEmbeddedScriptBefore.Properties.Caption = "Use embedded script:";
			this.cbIsUseEmbeddedScriptBefore.Properties.CheckStyle = CheckStyles.Standard;
			this.cbIsUseEmbeddedScriptBefore.Properties.RadioGroupIndex = 1;
			this.cbIsUseEmbeddedScriptBefore.Size = new System.Drawing.Size(126, 19);
			this.cbIsUseEmbeddedScriptBefore.TabIndex = 3;
			this.cbIsUseEmbeddedScriptBefore.TabStop = false;
			// 
			// cbIsUseExternalScriptBefore
			// 
			this.cbIsUseExternalScriptBefore.Location = new System.Drawing.Point(8, 108);
			this.cbIsUseExternalScriptBefore.Margin = new Padding(0, 8, 0, 0);
			this.cbIsUseExternalScriptBefore.Name = "cbIsUseExternalScriptBefore";
			this.cbIsUseExternalScriptBefore.Properties.AutoWidth = true;
			this.cbIsUseExternalScriptBefore.Properties.Caption = "Use external script:";
			this.cbIsUseExternalScriptBefore.Properties.CheckStyle = CheckStyles.Standard;
			this.cbIsUseExternalScriptBefore.Properties.RadioGroupIndex = 1;
			this.cbIsUseExternalScriptBefore.Size = new System.Drawing.Size(116, 19);
			this.cbIsUseExternalScriptBefore.TabIndex = 4;
			this.cbIsUseExternalScriptBefore.TabStop = false;
			// 
			// edtExternalScriptBefore
			// 
			this.edtExternalScriptBefore.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
			this.edtExternalScriptBefore.EditValue = "";
			this.edtExternalScriptBefore.Location = new System.Drawing.Point(134, 108);
			this.edtExternalScriptBefore.Margin = new Padding(0, 8, 0, 0);
			this.edtExternalScriptBefore.Name = "edtExternalScriptBefore";
			this.edtExternalScriptBefore.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
			this.edtExternalScriptBefore.Size = new System.Drawing.Size(440, 20);
			this.edtExternalScriptBefore.TabIndex = 3;
			this.edtExternalScriptBefore.ButtonClick += new ButtonPressedEventHandler(BrowseButton_ButtonClick);
			// 
			// chkIncludeUseBefore
			// 
			this.chkIncludeUseBefore.Location = new System.Drawing.Point(134, 136);
			this.chkIncludeUseBefore.Margin = new Padding(0, 8, 0, 0);
			this.chkIncludeUseBefore.Name = "chkIncludeUseBefore";
			this.chkIncludeUseBefore.Properties.AutoWidth = true;
			this.chkIncludeUseBefore.Properties.Caption = "Include Use";
			this.chkIncludeUseBefore.Size = new System.Drawing.Size(81, 19);
			this.chkIncludeUseBefore.TabIndex = 5;
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// DataPopulationAddtionalScriptsPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.tlpLayout);
			this.Margin = new Padding(0);
			this.Name = "DataPopulationAddtionalScriptsPage";
			this.Size = new System.Drawing.Size(602, 389);
			this.tlpLayout.ResumeLayout(false);
			((ISupportInitialize)(this.gbAfter)).EndInit();
			((Control)this.gbAfter).ResumeLayout(false);
			((Control)this.gbAfter).PerformLayout();
			this.tplAfter.ResumeLayout(false);
			((ISupportInitialize)(this.cbIsUseEmbeddedScriptAfter.Properties)).EndInit();
			((ISupportInitialize)(this.cbIsUseExternalScriptAfter.Properties)).EndInit();
			((ISupportInitialize)(this.edtExternalScriptAfter.Properties)).EndInit();
			((ISupportInitialize)(this.chkIncludeUseAfter.Properties)).EndInit();
			((ISupportInitialize)(this.gbBefore)).EndInit();
			((Control)this.gbBefore).ResumeLayout(false);
			((Control)this.gbBefore).PerformLayout();
			this.tplBefore.ResumeLayout(false);
			((ISupportInitialize)(this.cbIsUseEmbeddedScriptBefore.Properties)).EndInit();
			((ISupportInitialize)(this.cbIsUseExternalScriptBefore.Properties)).EndInit();
			((ISupportInitialize)(this.edtExternalScriptBefore.Properties)).EndInit();
			((ISupportInitialize)(this.chkIncludeUseBefore.Properties)).EndInit();
			((ISupportInitialize)(this.errorProvider)).EndInit();
			((Control)this).ResumeLayout(false);

		}
		
		#region Fields
	
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;
		
		TableLayoutPanel tlpLayout;
		/// <summary>
		/// Created with the components container, so Dispose releases it.
		/// </summary>
		DXErrorProvider errorProvider;
		
		CheckGroupControl gbAfter;
			TableLayoutPanel tplAfter;
			CheckEdit cbIsUseEmbeddedScriptAfter;
			CheckEdit cbIsUseExternalScriptAfter;
			ButtonEdit edtExternalScriptAfter;
			CheckEdit chkIncludeUseAfter;
		
		CheckGroupControl gbBefore;
			TableLayoutPanel tplBefore;
			CheckEdit cbIsUseEmbeddedScriptBefore;
			CheckEdit cbIsUseExternalScriptBefore;
			ButtonEdit edtExternalScriptBefore;
			CheckEdit chkIncludeUseBefore;
		#endregion
		
		/// <summary>
		/// Replaces the designer's literal captions with resource strings. When the option is
		/// supported, LoadToControls later overwrites the Text of both USE check boxes with
		/// CompareSR.IncludeUseDatabase.
		/// </summary>
		private void InitResources()
		{
			gbAfter.Text = CompareRes.DatabaseSynchronizationAdditionalScriptsPage_gbAfter_Text;
			cbIsUseEmbeddedScriptAfter.Properties.Caption = CompareRes.DatabaseSynchronizationAdditionalScriptsPage_cbIsUseEmbeddedScriptAfter_Properties_Caption;
			cbIsUseExternalScriptAfter.Properties.Caption = CompareRes.DatabaseSynchronizationAdditionalScriptsPage_cbIsUseExternalScriptAfter_Properties_Caption;
			chkIncludeUseAfter.Properties.Caption = CompareRes.DatabaseSynchronizationAdditionalScriptsPage_chkIncludeUseAfter_Properties_Caption;
			gbBefore.Text = CompareRes.DatabaseSynchronizationAdditionalScriptsPage_gbBefore_Text;
			cbIsUseEmbeddedScriptBefore.Properties.Caption = CompareRes.DatabaseSynchronizationAdditionalScriptsPage_cbIsUseEmbeddedScriptBefore_Properties_Caption;
			cbIsUseExternalScriptBefore.Properties.Caption = CompareRes.DatabaseSynchronizationAdditionalScriptsPage_cbIsUseExternalScriptBefore_Properties_Caption;
			chkIncludeUseBefore.Properties.Caption = CompareRes.DatabaseSynchronizationAdditionalScriptsPage_chkIncludeUseBefore_Properties_Caption;
		}
	}
}

/*
 * A wizard page that collects where a new test goes and what it is called. The destination
 * control's connection and database, the test name and the class name are all stored on the shared
 * AddNewTestWizard, and every change calls UpdateButtons. CanContinue asks the wizard whether the
 * input is valid. LoadStateInternal restores stored values into the controls. Each database change
 * starts an asynchronous reload of class names into the combo box, which selects one by itself
 * only until the user edits the class name.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Devart.SytaTor.Controls;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.UI.Interfaces;
using Devart.Shell;
using Devart.Shell.Wizards;
using DatabaseServices;

namespace Devart.SytaTor.TestSupport.SqlServer.UI.Wizards.Pages
{
    public class AddTestPage : WizardPage
    {
        private AddNewTestWizard wizard;
        private bool configured;
        private bool classNameChangedInner;
        private IContainer components;
        private DestinationDatabaseControl databaseDestinationControl;
        private LabelControl lbClassName;
        private LabelControl lbTestName;
        private TextEdit teTestName;
        private ComboBoxEdit cbClassName;
        private ConnectionErrorBox errorBox;
        private TableLayoutPanel tlpLayout;
        private LabelControl lbTestLocation;
        private Panel panelDestination;
        private LabelControl lbTestInformation;
        private TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// Initializes a new instance of the AddTestPage class.
        /// </summary>
        public AddTestPage(IWizard wizard) : base(wizard)
        {
            // Throws InvalidCastException if the wizard is not an AddNewTestWizard; every state
            // property below reads and writes through this field.
            this.wizard = (AddNewTestWizard)(object)wizard;


            InitializeComponent();
            // Must follow InitializeComponent, because the label fields are created there and this
            // call replaces the designer's literal texts with resource strings.
            LoadStrings();

            // 
            // databaseDestinationControl
            // 
            databaseDestinationControl = new DestinationDatabaseControl();
            // The wizard's container must be able to resolve IDatabaseDestinationPresenter, or the
            // page cannot be built.
            databaseDestinationControl.DestinationPresenter = this.wizard.Container.Resolve<IDatabaseDestinationPresenter>();
            databaseDestinationControl.AutoSize = true;
            databaseDestinationControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            databaseDestinationControl.Dock = DockStyle.Fill;
            databaseDestinationControl.Font = new Font("Tahoma", 8.25f);
            databaseDestinationControl.Location = new Point(7, 29);
            databaseDestinationControl.Margin = new Padding(0);
            databaseDestinationControl.Name = "databaseDestinationControl";
            databaseDestinationControl.Size = new Size(601, 148);
            databaseDestinationControl.TabIndex = 0;
            databaseDestinationControl.BindablePropertyChanged += databaseDestinationControl_BindablePropertyChanged;
            this.panelDestination.Controls.Add(this.databaseDestinationControl);

            this.cbClassName.Properties.NullValuePrompt = TestSupportSR.AddTestPage_ClassName;
            this.teTestName.Properties.NullValuePrompt = TestSupportSR.AddTestPage_TestName;
            this.errorBox.DestinationControl = databaseDestinationControl;
        }

        /// <summary>
        /// The setter ignores assignments, so the value always reflects the wizard's current input.
        /// </summary>
        protected override bool CanContinue
        {
            get
            {
                return wizard.IsInputValid();
            }
            set { }
        }

        /// <summary>
        /// Unlike Database, setting the connection does not reload class names.
        /// </summary>
        private IDataConnectionSupport Connection
        {
            get { return wizard.ConnectionSupport; }
            set
            {
                wizard.ConnectionSupport = value;
                UpdateButtons();
            }
        }

        private string Database
        {
            get { return wizard.Database; }
            set
            {
                wizard.Database = value;
                // ReloadClassNames is async void, so UpdateButtons runs before the class list is
                // filled.
                ReloadClassNames();
                UpdateButtons();
            }
        }

        private string ClassName
        {
            get { return wizard.ClassName; }
            set
            {
                wizard.ClassName = value;
                UpdateButtons();
            }
        }
        /// <summary>
        /// Fetched from the wizard on every access.
        /// </summary>
        private ITestSupportService TestService
        {
            get { return wizard.GetTestService(); }
        }

        protected override void LoadStateInternal(bool reload)
        {
            base.LoadStateInternal(reload);
            if (Connection != null)
            {
                this.databaseDestinationControl.SetProperty(DestinationProperty.Connection, Connection);
                // The database is restored only when a connection is also stored, and after it.
                if (!string.IsNullOrEmpty(Database))
                {
                    this.databaseDestinationControl.SetProperty(DestinationProperty.Database, Database);
                }
            }
            this.teTestName.Select();
            // The default name applies only to an empty box, so a name kept from an earlier visit
            // survives.
            if (string.IsNullOrEmpty(this.teTestName.Text))
            {
                this.teTestName.Text = "MyUnitTest_1";
            }
            // Selects the whole name so that typing replaces it.
            this.teTestName.SelectionLength = this.teTestName.Text.Length;
            // If this changes the text, cbClassName_TextChanged runs with classNameChangedInner
            // false and sets configured, which stops later automatic selection.
            this.cbClassName.Text = ClassName;
            ReloadClassNames();
            UpdateButtons();
        }

        private async void ReloadClassNames()
        {
            // When this check fails, the combo keeps its previous items.
            if (!ScriptLoader.IsClrOptionSupported(Connection))
                return;

            if (Connection != null && !string.IsNullOrEmpty(Database))
            {
                try
                {
                    // The result is discarded; awaiting it only makes it finish before the tests
                    // are read.
                    await this.TestService.GetObjectsAsync(Connection, false);
                    var classNames = await this.TestService.GetTestsAsync(Connection, Database);
                    // The page may have closed during the awaits, so it stops before touching
                    // disposed controls.
                    if (this.IsDisposed)
                        return;

                    this.cbClassName.Properties.Items.Clear();
                    int classNameIndex = -1;
                    foreach (var className in classNames)
                    {
                        if (this.ClassName == className.Name)
                        {
                            // Item count before the Add equals the index this name will get; with
                            // three names and a match on the third, it is 2. If several names
                            // match, the last one wins.
                            classNameIndex = this.cbClassName.Properties.Items.Count;
                        }

                        this.cbClassName.Properties.Items.Add(className.Name);
                    }

                    // Automatic selection happens only until the user has changed the class name.
                    if (!this.configured)
                    {
                        try
                        {
                            // Marks the TextChanged raised by SelectedIndex as internal, so it
                            // does not set configured.
                            this.classNameChangedInner = true;
                            if (string.IsNullOrEmpty(this.ClassName))
                            {
                                // With no class name yet, the first item is picked, or none if the
                                // list is empty. A stored name with no match keeps its typed text.
                                this.cbClassName.SelectedIndex = this.cbClassName.Properties.Items.Count > 0 ? 0 : -1;
                            }
                            else if (classNameIndex >= 0)
                            {
                                this.cbClassName.SelectedIndex = classNameIndex;
                            }
                        }
                        finally
                        {
                            this.classNameChangedInner = false;
                        }
                    }
                }
                catch (System.Exception e)
                {
                    // Exceptions from either service call end here, because an async void method
                    // has no caller to receive them.
                    ServiceManager.HandleException(this, e);
                }
            }
        }

        private void databaseDestinationControl_BindablePropertyChanged(object sender, PropertyChangedEventArgs<DestinationProperty> e)
        {
            // Events raised while the page is loading do not write back to the wizard.
            if (!IsLoading)
            {
                switch (e.PropertyId)
                {
                    case DestinationProperty.Connection:
                        {
                            // Goes through the property setter so the wizard is updated and the
                            // buttons are refreshed.
                            Connection = (IDataConnectionSupport)databaseDestinationControl.GetProperty(e.PropertyId);
                            break;
                        }
                    case DestinationProperty.Database:
                        {
                            // The Database setter also starts the class name reload.
                            Database = (string)databaseDestinationControl.GetProperty(e.PropertyId);
                            break;
                        }
                }
            }
        }

        private void teTestName_TextChanged(object sender, System.EventArgs e)
        {
            wizard.SetTestName(this.teTestName.Text);
            this.UpdateButtons();
        }

        private void cbClassName_TextChanged(object sender, System.EventArgs e)
        {
            ClassName = this.cbClassName.Text;
            // configured stays true after any class name change made outside the automatic
            // selection.
            this.configured |= !this.classNameChangedInner;
            this.UpdateButtons();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Disposes designer components; the controls themselves are released with the
                // page's control tree by the base class.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.teTestName = new DevExpress.XtraEditors.TextEdit();
            this.cbClassName = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lbTestName = new DevExpress.XtraEditors.LabelControl();
            this.lbClassName = new DevExpress.XtraEditors.LabelControl();
            this.tlpLayout = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lbTestInformation = new DevExpress.XtraEditors.LabelControl();
            this.panelDestination = new System.Windows.Forms.Panel();
            this.lbTestLocation = new DevExpress.XtraEditors.LabelControl();
            this.errorBox = new ConnectionErrorBox();
            ((System.ComponentModel.ISupportInitialize)(this.teTestName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbClassName.Properties)).BeginInit();
            this.tlpLayout.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // teTestName
            // 
            this.teTestName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.teTestName.Location = new System.Drawing.Point(0, 21);
            this.teTestName.Margin = new System.Windows.Forms.Padding(0);
            this.teTestName.Name = "teTestName";
            this.teTestName.Properties.NullValuePromptShowForEmptyValue = true;
            this.teTestName.Size = new System.Drawing.Size(597, 20);
            this.teTestName.TabIndex = 3;
            this.teTestName.TextChanged += new System.EventHandler(this.teTestName_TextChanged);
            // 
            // cbClassName
            // 
            this.cbClassName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.cbClassName.Location = new System.Drawing.Point(0, 70);
            this.cbClassName.Margin = new System.Windows.Forms.Padding(0);
            this.cbClassName.Name = "cbClassName";
            this.cbClassName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbClassName.Properties.NullValuePromptShowForEmptyValue = true;
            this.cbClassName.Size = new System.Drawing.Size(597, 20);
            this.cbClassName.TabIndex = 2;
            this.cbClassName.TextChanged += new System.EventHandler(this.cbClassName_TextChanged);
            // 
            // lbTestName
            // 
            this.lbTestName.Location = new System.Drawing.Point(0, 0);
            this.lbTestName.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.lbTestName.Name = "lbTestName";
            this.lbTestName.Size = new System.Drawing.Size(55, 13);
            this.lbTestName.TabIndex = 0;
            this.lbTestName.Text = "Test Name:";
            // 
            // lbClassName
            // 
            this.lbClassName.Location = new System.Drawing.Point(0, 49);
            this.lbClassName.Margin = new System.Windows.Forms.Padding(0, 8, 0, 8);
            this.lbClassName.Name = "lbClassName";
            this.lbClassName.Size = new System.Drawing.Size(59, 13);
            this.lbClassName.TabIndex = 1;
            this.lbClassName.Text = "Class Name:";
            // 
            // tlpLayout
            // 
            this.tlpLayout.ColumnCount = 1;
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLayout.Controls.Add(this.tableLayoutPanel1, 0, 3);
            this.tlpLayout.Controls.Add(this.errorBox, 0, 4);
            this.tlpLayout.Controls.Add(this.lbTestInformation, 0, 2);
            this.tlpLayout.Controls.Add(this.panelDestination, 0, 1);
            this.tlpLayout.Controls.Add(this.lbTestLocation, 0, 0);
            this.tlpLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLayout.Location = new System.Drawing.Point(2, 2);
            this.tlpLayout.Margin = new System.Windows.Forms.Padding(0);
            this.tlpLayout.Name = "tlpLayout";
            this.tlpLayout.Padding = new System.Windows.Forms.Padding(8);
            this.tlpLayout.RowCount = 5;
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.Size = new System.Drawing.Size(621, 380);
            this.tlpLayout.TabIndex = 6;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.cbClassName, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.teTestName, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lbClassName, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lbTestName, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(16, 82);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(8, 0, 0, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(597, 90);
            this.tableLayoutPanel1.TabIndex = 7;
            // 
            // lbTestInformation
            // 
            this.lbTestInformation.AllowHtmlString = true;
            this.lbTestInformation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lbTestInformation.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lbTestInformation.LineVisible = true;
            this.lbTestInformation.Location = new System.Drawing.Point(8, 53);
            this.lbTestInformation.Margin = new System.Windows.Forms.Padding(0, 16, 0, 16);
            this.lbTestInformation.Name = "lbTestInformation";
            this.lbTestInformation.Size = new System.Drawing.Size(605, 13);
            this.lbTestInformation.TabIndex = 8;
            this.lbTestInformation.Text = "<b>Test Information</b>";
            // 
            // panelDestination
            // 
            this.panelDestination.AutoSize = true;
            this.panelDestination.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelDestination.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDestination.Location = new System.Drawing.Point(16, 37);
            this.panelDestination.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.panelDestination.Name = "panelDestination";
            this.panelDestination.Size = new System.Drawing.Size(597, 1);
            this.panelDestination.TabIndex = 7;
            // 
            // lbTestLocation
            // 
            this.lbTestLocation.AllowHtmlString = true;
            this.lbTestLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lbTestLocation.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lbTestLocation.LineVisible = true;
            this.lbTestLocation.Location = new System.Drawing.Point(8, 8);
            this.lbTestLocation.Margin = new System.Windows.Forms.Padding(0, 0, 0, 16);
            this.lbTestLocation.Name = "lbTestLocation";
            this.lbTestLocation.Size = new System.Drawing.Size(605, 13);
            this.lbTestLocation.TabIndex = 7;
            this.lbTestLocation.Text = "<b>Test Location</b>";
            // 
            // errorBox
            // 
            this.errorBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.errorBox.IsSupported = false;
            this.errorBox.TabIndex = 4;
            this.errorBox.Text = "<b>tSQLt Framework</b> supports only SqlServer 2005 SP2 or higher.";
            this.errorBox.Visible = false;
            // 
            // AddTestPage
            // 
            this.Controls.Add(this.tlpLayout);
            this.Location = new System.Drawing.Point(0, 0);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "AddTestPage";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Size = new System.Drawing.Size(625, 384);
            ((System.ComponentModel.ISupportInitialize)(this.teTestName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbClassName.Properties)).EndInit();
            this.tlpLayout.ResumeLayout(false);
            this.tlpLayout.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion

        /// <summary>
        /// Replaces the designer's literal texts, including the error box message, with resource
        /// strings.
        /// </summary>
        private void LoadStrings()
        {
            this.lbClassName.Text = TestSupportRes.AddTestPage_lbClassName_Text;
            this.lbTestName.Text = TestSupportRes.AddTestPage_lbTestName_Text;
            this.lbTestInformation.Text = TestSupportRes.AddTestPage_lbTestInformation_Text;
            this.lbTestLocation.Text = TestSupportRes.AddTestPage_lbTestLocation_Text;
            this.errorBox.Text = TestSupportRes.AddTestPage_errorBox_Text;
        }
    }
}

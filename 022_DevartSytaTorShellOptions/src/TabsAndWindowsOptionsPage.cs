/*
 * Builds the Tabs and Windows page in code and keeps its controls and the view model in step in
 * both directions. LoadToControls opens an edit of the Shell option group, loads the view model
 * from it and shows every value. ApplyChanges saves the view model back and closes the edit as
 * accepted, and DiscardChanges closes it as rejected, so one of the two must follow each load.
 * Control events write single properties through Write, and every PropertyChanged of the view
 * model redraws all controls through ShowAll. The showing flag breaks the loop between the two:
 * while ShowAll sets controls, their change events write nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.UI.Forms.Options;
using Devart.SytaTor.Shell.Properties;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;

namespace Devart.SytaTor.Shell.Options
{
	/// <summary>
	/// The Environment > Tabs and Windows page of the options dialog: the controls of the
	/// TabsAndWindowsOptionsViewModel, which edits the shell's option group. Each control writes
	/// its view model property when the user changes it, and shows it again when the view model
	/// raises its change (dependent properties such as CanSetMaxTabWidth and TitleToTheRight
	/// included).
	/// </summary>
	[OptionPage(Id = "TabsAndWindows", Order = 35, Category = "Environment", Name = "TabsAndWindows", Resource = typeof(Resources))]
	internal class TabsAndWindowsOptionsPage : OptionPage
	{
		/// <summary>
		/// The option group the page edits: the product's "Shell" group.
		/// </summary>
		internal const string ShellOptionGroup = "Shell";

		/// <summary>
		/// Holds the edited values between load and apply. The page creates it once, keeps it for
		/// its whole lifetime and subscribes to it at the end of the constructor.
		/// </summary>
		private readonly TabsAndWindowsOptionsViewModel viewModel = new TabsAndWindowsOptionsViewModel();
		private readonly CheckEdit showMainFormTitle = new CheckEdit();
		private readonly CheckEdit titleToTheLeft = new CheckEdit();
		private readonly CheckEdit titleToTheRight = new CheckEdit();
		private readonly CheckEdit appendActiveWindowCaption = new CheckEdit();
		private readonly ComboBoxEdit tabLayout = new ComboBoxEdit();
		private readonly ComboBoxEdit tabOrientation = new ComboBoxEdit();
		private readonly ComboBoxEdit insertTabsPosition = new ComboBoxEdit();
		private readonly CheckEdit multiRowTabs = new CheckEdit();
		private readonly CheckEdit autoFillTabs = new CheckEdit();
		private readonly CheckEdit boldTextOnSelectedTabs = new CheckEdit();
		private readonly NumericUpDown maxTabWidth = new NumericUpDown();
		private readonly CheckEdit closeTabsWithMiddleClick = new CheckEdit();
		private readonly ComboBoxEdit closeButtonShowMode = new ComboBoxEdit();
		private readonly TextEdit dirtyIndicator = new TextEdit();
		private readonly CheckEdit richDocTips = new CheckEdit();
		/// <summary>
		/// The group opened by LoadToControls. It stays set until ApplyChanges or DiscardChanges
		/// finishes the edit; null means no edit is open, and then both of those return without
		/// doing anything.
		/// </summary>
		private IOptionGroup optionGroup;
		/// <summary>
		/// True only while ShowAll copies the view model into the controls; Write reads it to drop
		/// the change events that this copying raises.
		/// </summary>
		private bool showing;

		public TabsAndWindowsOptionsPage()
		{
			Name = "TabsAndWindowsOptionsPage";
			// Two columns: labels take a fixed 200 pixels and editors take the rest. Check boxes
			// span both columns, and AutoScroll lets the page scroll when it is smaller than its
			// rows.
			TableLayoutPanel layout = new TableLayoutPanel();
			layout.Dock = DockStyle.Fill;
			layout.ColumnCount = 2;
			layout.AutoScroll = true;
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));

			AddCheck(layout, showMainFormTitle, "&Show main window title");
			// CheckEdits that share RadioGroupIndex 1 act as a radio pair, so checking one side
			// clears the other.
			titleToTheLeft.Properties.RadioGroupIndex = 1;
			titleToTheRight.Properties.RadioGroupIndex = 1;
			FlowLayoutPanel titleSide = new FlowLayoutPanel();
			titleSide.AutoSize = true;
			titleToTheLeft.Properties.Caption = "Title to the &left";
			titleToTheLeft.Properties.AutoWidth = true;
			titleToTheRight.Properties.Caption = "Title to the &right";
			titleToTheRight.Properties.AutoWidth = true;
			titleSide.Controls.Add(titleToTheLeft);
			titleSide.Controls.Add(titleToTheRight);
			layout.Controls.Add(titleSide);
			layout.SetColumnSpan(titleSide, 2);
			AddCheck(layout, appendActiveWindowCaption, "&Append the active window's caption to the title");

			// The combo items are the enum values themselves, so EditValue holds a
			// TabHeaderLocation or TabOrientation that the handlers can test and cast.
			AddCombo(layout, tabLayout, "Tab &layout:", Enum.GetValues(typeof(TabHeaderLocation)));
			AddCombo(layout, tabOrientation, "Tab &orientation:", Enum.GetValues(typeof(TabOrientation)));
			// Unlike the other combos, these items are resource strings, and the view model
			// receives the chosen string itself.
			AddCombo(layout, insertTabsPosition, "&Insert new tabs:", new object[] { Resources.FirstInActiveGroup, Resources.BeforeActiveTab, Resources.AfterActiveTab, Resources.LastInActiveGroup });
			AddCheck(layout, multiRowTabs, "&Multi-row tabs");
			AddCheck(layout, autoFillTabs, "Auto-&fill tabs");
			AddCheck(layout, boldTextOnSelectedTabs, "&Bold text on the selected tab");
			// The range 0 to 2000 also bounds what ShowAll can display, because ShowAll clamps the
			// view model's width into it.
			maxTabWidth.Minimum = 0;
			maxTabWidth.Maximum = 2000;
			AddLabeled(layout, maxTabWidth, "Ma&ximum tab width (pixels):");
			AddCheck(layout, closeTabsWithMiddleClick, "Close tabs with the mi&ddle click");
			AddCombo(layout, closeButtonShowMode, "&Close buttons:", Enum.GetValues(typeof(ClosePageButtonShowMode)));
			// One character is enough, because only the first character of the text becomes the
			// DirtyIndicator.
			dirtyIndicator.Properties.MaxLength = 1;
			dirtyIndicator.Width = 40;
			AddLabeled(layout, dirtyIndicator, "&Unsaved changes mark:");
			AddCheck(layout, richDocTips, "Rich document &tips");
			Controls.Add(layout);

			showMainFormTitle.CheckedChanged += delegate { Write(() => viewModel.ShowMainFormTitle = showMainFormTitle.Checked); };
			// Only the side that becomes checked writes. The side that the radio pair clears also
			// raises CheckedChanged but writes nothing, so the view model sees one true value per
			// switch.
			titleToTheLeft.CheckedChanged += delegate { if (titleToTheLeft.Checked) Write(() => viewModel.TitleToTheLeft = true); };
			titleToTheRight.CheckedChanged += delegate { if (titleToTheRight.Checked) Write(() => viewModel.TitleToTheRight = true); };
			appendActiveWindowCaption.CheckedChanged += delegate { Write(() => viewModel.AppendActiveWindowCaption = appendActiveWindowCaption.Checked); };
			// The type test skips an EditValue that is not an enum value, for example null when
			// nothing is selected.
			tabLayout.EditValueChanged += delegate { if (tabLayout.EditValue is TabHeaderLocation) Write(() => viewModel.TabLayout = (TabHeaderLocation)tabLayout.EditValue); };
			tabOrientation.EditValueChanged += delegate { if (tabOrientation.EditValue is TabOrientation) Write(() => viewModel.TabOrientation = (TabOrientation)tabOrientation.EditValue); };
			insertTabsPosition.EditValueChanged += delegate { if (insertTabsPosition.EditValue != null) Write(() => viewModel.InsertTabsPosition = (string)insertTabsPosition.EditValue); };
			multiRowTabs.CheckedChanged += delegate { Write(() => viewModel.MultiRowTabs = multiRowTabs.Checked); };
			autoFillTabs.CheckedChanged += delegate { Write(() => viewModel.AutoFillTabs = autoFillTabs.Checked); };
			boldTextOnSelectedTabs.CheckedChanged += delegate { Write(() => viewModel.BoldTextOnSelectedTabs = boldTextOnSelectedTabs.Checked); };
			maxTabWidth.ValueChanged += delegate { Write(() => viewModel.MaxTabWidth = (int)maxTabWidth.Value); };
			closeTabsWithMiddleClick.CheckedChanged += delegate { Write(() => viewModel.CloseTabsWithMiddleClick = closeTabsWithMiddleClick.Checked); };
			closeButtonShowMode.EditValueChanged += delegate { if (closeButtonShowMode.EditValue is ClosePageButtonShowMode) Write(() => viewModel.CloseButtonShowMode = (ClosePageButtonShowMode)closeButtonShowMode.EditValue); };
			dirtyIndicator.EditValueChanged += delegate
			{
				string text = dirtyIndicator.EditValue as string;
				// An empty box is not written, so clearing the mark keeps the previous
				// DirtyIndicator. Otherwise the first character is used: typing "*" gives new
				// DirtyIndicator('*').
				if (!string.IsNullOrEmpty(text))
				{
					Write(() => viewModel.DirtyIndicator = new DirtyIndicator(text[0]));
				}
			};
			richDocTips.CheckedChanged += delegate { Write(() => viewModel.RichDocTips = richDocTips.Checked); };
			// From here on, every view model change redraws all controls, including a change
			// caused by a control's own write, so dependent values such as CanSetMaxTabWidth
			// follow at once.
			viewModel.PropertyChanged += OnViewModelPropertyChanged;
		}

		public override string OptionGroupId
		{
			get { return ShellOptionGroup; }
		}

		internal TabsAndWindowsOptionsViewModel ViewModel
		{
			get { return viewModel; }
		}

		/// <summary>
		/// Starts the edit of the shell's group and shows its values.
		/// </summary>
		public override void LoadToControls()
		{
			base.LoadToControls();
			// The edit stays open after this method returns. ShowAll runs after LoadFrom so that
			// every control shows the loaded values.
			optionGroup = ServiceManager.Options.StartEditGroup(ShellOptionGroup);
			viewModel.LoadFrom(optionGroup);
			ShowAll();
		}

		public override void ApplyChanges()
		{
			base.ApplyChanges();
			if (optionGroup == null)
			{
				return;
			}
			// The values go into the group before FinishEditGroup commits it. Clearing optionGroup
			// afterwards makes a second call return early.
			viewModel.SaveTo(optionGroup);
			ServiceManager.Options.FinishEditGroup(ShellOptionGroup, true);
			optionGroup = null;
		}

		public override void DiscardChanges()
		{
			base.DiscardChanges();
			if (optionGroup == null)
			{
				return;
			}
			// Finishing with false leaves the group's stored values as they were. The view model
			// keeps its edited values until the next load.
			ServiceManager.Options.FinishEditGroup(ShellOptionGroup, false);
			optionGroup = null;
		}

		/// <summary>
		/// Redraws all controls whatever property changed. A call made while ShowAll is already
		/// running returns at once through its showing check.
		/// </summary>
		private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			ShowAll();
		}

		/// <summary>
		/// A change from a control goes to the view model; the controls are not written back
		/// meanwhile.
		/// </summary>
		private void Write(Action action)
		{
			// While ShowAll runs, control events come from its own assignments and are dropped
			// here, so shown values never flow back as writes. For example, a clamped maxTabWidth
			// is not written to the view model.
			if (!showing)
			{
				action();
			}
		}

		private void ShowAll()
		{
			// A nested call, such as one from a PropertyChanged raised during the copying, returns
			// at once. The finally block clears the flag even if a setter throws, so later user
			// edits still reach the view model.
			if (showing)
			{
				return;
			}
			showing = true;
			try
			{
				showMainFormTitle.Checked = viewModel.ShowMainFormTitle;
				titleToTheLeft.Checked = viewModel.TitleToTheLeft;
				titleToTheRight.Checked = viewModel.TitleToTheRight;
				appendActiveWindowCaption.Checked = viewModel.AppendActiveWindowCaption;
				tabLayout.EditValue = viewModel.TabLayout;
				tabOrientation.EditValue = viewModel.TabOrientation;
				insertTabsPosition.EditValue = viewModel.InsertTabsPosition;
				multiRowTabs.Checked = viewModel.MultiRowTabs;
				autoFillTabs.Checked = viewModel.AutoFillTabs;
				boldTextOnSelectedTabs.Checked = viewModel.BoldTextOnSelectedTabs;
				// Clamps into the box's range because NumericUpDown rejects values outside it:
				// 2500 is shown as 2000 and -5 as 0, while the view model keeps its own value.
				maxTabWidth.Value = Math.Max(maxTabWidth.Minimum, Math.Min(maxTabWidth.Maximum, viewModel.MaxTabWidth));
				maxTabWidth.Enabled = viewModel.CanSetMaxTabWidth;
				closeTabsWithMiddleClick.Checked = viewModel.CloseTabsWithMiddleClick;
				closeButtonShowMode.EditValue = viewModel.CloseButtonShowMode;
				// A null DirtyIndicator shows an empty box; otherwise its Value is shown as a
				// one-character string.
				dirtyIndicator.EditValue = viewModel.DirtyIndicator != null ? viewModel.DirtyIndicator.Value.ToString() : null;
				richDocTips.Checked = viewModel.RichDocTips;
			}
			finally
			{
				showing = false;
			}
		}

		/// <summary>
		/// The caption sits on the check itself, and the check spans both columns, so it takes a
		/// whole row.
		/// </summary>
		private static void AddCheck(TableLayoutPanel layout, CheckEdit check, string caption)
		{
			check.Properties.Caption = caption;
			check.Properties.AutoWidth = true;
			layout.Controls.Add(check);
			layout.SetColumnSpan(check, 2);
		}

		private static void AddCombo(TableLayoutPanel layout, ComboBoxEdit combo, string caption, System.Collections.ICollection items)
		{
			// DisableTextEditor lets the user only pick listed items, not type free text.
			combo.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			combo.Properties.Items.AddRange(items);
			combo.Width = 240;
			AddLabeled(layout, combo, caption);
		}

		/// <summary>
		/// The label goes into column 0 and the control into column 1 because the table fills cells
		/// in the order controls are added. Adding only one of them would shift every later row.
		/// </summary>
		private static void AddLabeled(TableLayoutPanel layout, Control control, string caption)
		{
			LabelControl label = new LabelControl();
			label.Text = caption;
			label.Anchor = AnchorStyles.Left;
			layout.Controls.Add(label);
			layout.Controls.Add(control);
		}
	}
}

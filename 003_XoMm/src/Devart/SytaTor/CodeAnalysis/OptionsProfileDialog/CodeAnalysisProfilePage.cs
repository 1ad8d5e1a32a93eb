/*
 * Shows the rules of the default code analysis profile in a checkable list, grouped by rule group,
 * and writes the ticks back into the option group on OK. LoadToControls opens an edit of the group
 * and loads the profile from it. ApplyChanges or DiscardChanges then finishes that edit,
 * committing or dropping it. editedGroup marks an open edit, so each finishing call acts once per
 * load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Devart.Shell;
using Devart.Shell.UI.Forms.Options;
using Devart.SytaTor.Utils.Profiles;

namespace Devart.SytaTor.CodeAnalysis.OptionsProfileDialog {
	/// <summary>
	/// Lists the rules of the provider's profile by group, each with a tick for its enabled state.
	/// The page edits the "CodeAnalysisProfiles" option group: OK saves the ticks into it, and the
	/// next analysis with the user's profile checks only the ticked rules.
	/// </summary>
	internal class CodeAnalysisProfilePage : OptionPage {

		private readonly IIocContainer container;

		private readonly ListView rulesList;

		private CodeAnalysisProfile profile;

		private IOptionGroup editedGroup;

		protected CodeAnalysisProfilePage(IIocContainer container) {
			this.container = container;
			this.Name = "CodeAnalysisProfilePage";

			this.rulesList = new ListView {
				Name = "rulesList",
				Dock = DockStyle.Fill,
				View = View.Details,
				CheckBoxes = true,
				FullRowSelect = true,
				HideSelection = false
			};
			// The first column shows the rule code and the second its text, matching the two
			// subitems each item gets in FillList.
			this.rulesList.Columns.Add(CodeAnalysisSR.RuleColumn, 80);
			this.rulesList.Columns.Add(CodeAnalysisSR.DescriptionColumn, 420);
			this.Controls.Add(this.rulesList);
		}

		public override string OptionGroupId {
			get { return CodeAnalysisProfile.OptionGroupName; }
		}

		public override bool CanResetPageDefaults {
			get { return true; }
		}

		public override bool CustomResetPageDefault {
			get { return true; }
		}

		public override void LoadToControls() {
			base.LoadToControls();
			this.editedGroup = ServiceManager.Options.StartEditGroup(this.OptionGroupId);
			// A new profile is resolved on every load and filled from the group being edited.
			this.profile = this.container.Resolve<CodeAnalysisProfile>(ProfileKind.Default);
			this.profile.Load(this.editedGroup);
			this.FillList();
		}

		public override void ApplyChanges() {
			base.ApplyChanges();
			if (this.editedGroup == null) {
				return;
			}
			// Each item's Tag holds its rule, set in FillList, so the ticks are copied back onto
			// the same rule objects before they are saved.
			foreach (ListViewItem item in this.rulesList.Items) {
				((CodeAnalysisRule)item.Tag).Enabled = item.Checked;
			}
			this.profile.Save(this.editedGroup);
			// Cleared before finishing, so a second Apply or Discard for the same edit does
			// nothing.
			this.editedGroup = null;
			ServiceManager.Options.FinishEditGroup(this.OptionGroupId, true);
		}

		public override void DiscardChanges() {
			base.DiscardChanges();
			if (this.editedGroup == null) {
				return;
			}
			this.editedGroup = null;
			ServiceManager.Options.FinishEditGroup(this.OptionGroupId, false);
		}

		/// <summary>
		/// Defaults go into the group first, so the list shows the reset states.
		/// </summary>
		public override void ResetPageToDefault(IOptionGroup optionGroup) {
			// Needs a prior LoadToControls, since it reloads the profile object set there.
			optionGroup.SetDefaults();
			base.ResetPageToDefault(optionGroup);
			this.profile.Load(optionGroup);
			this.FillList();
		}

		private void FillList() {
			this.rulesList.BeginUpdate();
			try {
				this.rulesList.Items.Clear();
				this.rulesList.Groups.Clear();
				Dictionary<CodeAnalysisRuleGroup, ListViewGroup> groups = new Dictionary<CodeAnalysisRuleGroup, ListViewGroup>();
				// Sorts by group in enum order, then by code compared ordinally, so "DF010" comes
				// before "DF2". Groups are created as they are first met, so they appear in that
				// order too.
				foreach (CodeAnalysisRule rule in this.profile.Rules.OrderBy(r => r.Group).ThenBy(r => r.Code, StringComparer.Ordinal)) {
					ListViewGroup group;
					if (!groups.TryGetValue(rule.Group, out group)) {
						group = new ListViewGroup(GroupText(rule.Group));
						groups.Add(rule.Group, group);
						this.rulesList.Groups.Add(group);
					}
					ListViewItem item = new ListViewItem(new[] { rule.Code, rule.Text }, group) {
						Tag = rule,
						Checked = rule.Enabled
					};
					this.rulesList.Items.Add(item);
				}
			}
			finally {
				this.rulesList.EndUpdate();
			}
		}

		private static string GroupText(CodeAnalysisRuleGroup group) {
			switch (group) {
			case CodeAnalysisRuleGroup.Bugs:
				return CodeAnalysisSR.Group_Bugs;
			case CodeAnalysisRuleGroup.ProbablyBugs:
				return CodeAnalysisSR.Group_ProbablyBugs;
			case CodeAnalysisRuleGroup.Deprecated:
				return CodeAnalysisSR.Group_Deprecated;
			case CodeAnalysisRuleGroup.NamingConventions:
				return CodeAnalysisSR.Group_NamingConventions;
			default:
				// Performance and any other group value get the performance title.
				return CodeAnalysisSR.Group_Performance;
			}
		}
	}
}

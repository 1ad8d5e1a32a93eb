/*
 * Provides the options page for SQL Server schema synchronization. It fixes the page size and
 * points the base options editor at the SqlServerSchemaSynchronization option set with its
 * SchemaSynchronizationOptionGroupController. It turns on descriptions and the grid layout, and
 * asks the wizard to recompute its page sequence after saving.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.Utils;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.UI;
using Devart.Shell.Wizards;

namespace App.SqlCompare
{
	class SqlSynchronizationOptionsPage<TComparisonObject> : DatabaseSynchronizationOptionsPage<TComparisonObject> where TComparisonObject : class, IComparisonObject
	{
		public SqlSynchronizationOptionsPage(IWizard Wizard) : base(Wizard)
		{
			// GeneratePage must run first so the options editor takes the 500×430 page size.
			this.GeneratePage();
			this.SuspendLayout();
			this.optionsEditControl.Size = this.Size;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		protected override string OptionsId
		{
			get
			{
				return "SqlServerSchemaSynchronization";
			}
		}

		protected override string OptionsControllerName
		{
			get
			{
				return "SchemaSynchronizationOptionGroupController";
			}
		}

		protected override bool ShowDescription
		{
			get
			{
				return true;
			}
		}

		protected override bool ShowInGrid
		{
			get
			{
				return true;
			}
		}
	
		protected override void LoadStateInternal(bool silent)
		{
			base.LoadStateInternal(silent);
		}

		public override void SaveState()
		{
			base.SaveState();
			Devart.Shell.Wizards.Wizard wizard = (Devart.Shell.Wizards.Wizard)base.Wizard;
			// ChangeSequence runs after base.SaveState so it sees the saved options; the cast
			// throws if the wizard is not a Devart.Shell.Wizards.Wizard.
			wizard.ChangeSequence();
		}

		private void GeneratePage()
		{
			this.SuspendLayout();
			this.Size = new Size(500, 430);
			this.MinimumSize = new Size(500, 430);
			this.Name = "SqlSchemaSynchronizationOptionsPage";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

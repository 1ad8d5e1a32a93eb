/*
 * Schema comparison options page bound to the SqlServerSchemaComparison option group, with
 * descriptions shown. After the base loads its state, it refreshes the options editor so the
 * editor shows the loaded values.
 */
using Devart.SytaTor.Compare.Wizards;
using Devart.Shell;
using Devart.Shell.Controls;

namespace App.SqlCompare
{
	internal class SchemaOptionsPage : SchemaComparisonOptionsPage
	{
		public SchemaOptionsPage(IWizard wizard)
			: base(wizard)
		{
		}

		protected override string OptionsId
		{
			get
			{
				return "SqlServerSchemaComparison";
			}
		}

		protected override bool ShowDescriptions
		{
			get
			{
				return true;
			}
		}

		protected override void LoadStateInternal(bool shouldUpdateEditControls)
		{
			base.LoadStateInternal(shouldUpdateEditControls);
			OptionsEditControl.UpdateOptions();
		}
	}
}

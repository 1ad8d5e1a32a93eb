using System.Windows.Forms;
using Devart.Shell;

namespace Devart.SytaTor.Compare.Wizards
{
	/// <summary>
	/// The options page of a data synchronization wizard: it edits the synchronization options
	/// under the rules of the container's data synchronization option controller; pnOptions holds
	/// the page's own controls.
	/// </summary>
	public class DataSynchronizationOptionsPage : DatabaseSynchronizationOptionsPage<DataComparisonObject>
	{
		protected readonly Panel pnOptions;

		public DataSynchronizationOptionsPage(IWizard wizard)
			: base(wizard)
		{
			pnOptions = new Panel { Name = "pnOptions", Dock = DockStyle.Bottom, Height = 0 };
			Controls.Add(pnOptions);
		}

		/// <summary>
		/// The wizard the page is shown in.
		/// </summary>
		protected DataSynchronizationWizard DatabaseSynchronizationWizard
		{
			get { return (DataSynchronizationWizard)Wizard; }
		}

		protected override string OptionsControllerName
		{
			get { return "DataSynchronizationOptionGroupController"; }
		}
	}
}

using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using App.Trial;
using Devart.Shell;
using Devart.SytaTor.Trial;
using Xunit;

namespace SytaTor.Tests.Gui
{
	/// <summary>
	/// The trial window, opened behind the licence check in the running GUI host, shows the
	/// days left in the view model's colour and the days used; Close does what the view model says.
	/// The product stays unlicensed throughout; the trial layer is given a stored start day.
	/// </summary>
	[Collection("ServiceManager")]
	public class TrialWindowTests : IDisposable
	{
		private readonly string savedStorePath;
		private readonly string storePath;

		public TrialWindowTests()
		{
			savedStorePath = TrialState.StorePath;
			storePath = Path.Combine(Path.GetTempPath(), "sytator-trial-" + Guid.NewGuid().ToString("N") + ".txt");
			TrialState.StorePath = storePath;
		}

		public void Dispose()
		{
			TrialState.StorePath = savedStorePath;
			File.Delete(storePath);
		}

		[Fact]
		public void TrialWindowShowsTheDaysLeftInTheWarningColourAndCloses()
		{
			// Today is day 21 of 30: ten days left, a third or less, so the warning colour.
			File.WriteAllText(storePath, DateTime.Today.AddDays(-20).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
			GuiHostRunner.Run(mainWindow =>
			{
				TrialDialogViewModel viewModel = new TrialDialogViewModel(new ProductInfoService());
				using (TrialWindow window = new TrialWindow(viewModel))
				{
					window.Show(mainWindow);
					Label daysLeft = (Label)window.Controls.Find("daysLeft", false)[0];
					ProgressBar days = (ProgressBar)window.Controls.Find("days", false)[0];
					Button close = (Button)window.Controls.Find("closeButton", false)[0];
					Button continueButton = (Button)window.Controls.Find("continueButton", false)[0];

					Assert.False(ProductLicense.Licensed);
					Assert.Equal("10", daysLeft.Text);
					Assert.True(daysLeft.Visible);
					Assert.Equal(viewModel.DaysColor, daysLeft.ForeColor);
					Assert.NotEqual(viewModel.DaysColor, ServiceManager.VisualStyle.GetColor(SkinColors.instance_17));
					Assert.Equal(30, days.Maximum);
					Assert.Equal(20, days.Value);
					Assert.Equal(viewModel.ContinueButtonText, continueButton.Text);
					Assert.False(window.Controls.Find("trialExpired", false)[0].Visible);

					close.PerformClick();
					Assert.False(window.Visible);
					Assert.Equal(DialogResult.OK, window.DialogResult);
					Assert.False(viewModel.UseExpress);
				}
			});
		}
	}
}

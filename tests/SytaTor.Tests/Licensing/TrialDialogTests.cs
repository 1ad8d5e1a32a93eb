/*
 * Exercises TrialDialogViewModel, TrialWindow and ProductLicense over a trial store file that each
 * test fills with a start day. The constructor points the static TrialState.StorePath at a unique
 * temp file and registers TestVisualStyle, so DaysColor can be compared with computed colours.
 * Dispose restores the path and deletes the file. Days count with today included: a start four
 * days back is day 5 of 30, with 4 days passed and 26 left.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using App.Trial;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.SytaTor.Trial;
using Products;
using Xunit;

namespace SytaTor.Tests.Licensing
{
	/// <summary>
	/// The trial dialog's view model over the trial layer. Each test gives the layer a
	/// stored evaluation start day (its store file), never a licence; the product stays
	/// unlicensed throughout.
	/// </summary>
	public class TrialDialogTests : IDisposable
	{
		private readonly string savedStorePath;
		private readonly string storePath;

		public TrialDialogTests()
		{
			savedStorePath = TrialState.StorePath;
			storePath = Path.Combine(Path.GetTempPath(), "sytator-trial-" + Guid.NewGuid().ToString("N") + ".txt");
			TrialState.StorePath = storePath;
			ServiceManager.RegisterService(typeof(IVisualStyleService), new TestVisualStyle());
		}

		public void Dispose()
		{
			TrialState.StorePath = savedStorePath;
			File.Delete(storePath);
		}

		/// <summary>
		/// Stores a start day such that today is day <paramref name="daysPassed"/> of the evaluation.
		/// </summary>
		private void StartEvaluationDaysAgo(int daysPassed)
		{
			// AddDays(1 − daysPassed) stores today for 1, four days back for 5, and four days
			// ahead for −3.
			File.WriteAllText(storePath, DateTime.Today.AddDays(1 - daysPassed).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
		}

		[Fact]
		public void ActiveTrialShowsDaysLeftCountingToday()
		{
			StartEvaluationDaysAgo(5);
			TrialDialogViewModel viewModel = new TrialDialogViewModel(new SytaTorStudioProductInfo());

			Assert.False(ProductLicense.Licensed);
			Assert.True(viewModel.DaysVisible);
			Assert.False(viewModel.TrialExpiredVisible);
			// DaysCurrent 4 is the number of whole days since the start; DaysLeft is 30 − 4 = 26,
			// given as a string.
			Assert.Equal(30, viewModel.DaysTotal);
			Assert.Equal(4, viewModel.DaysCurrent);
			Assert.Equal("26", viewModel.DaysLeft);
			Assert.Equal(TestVisualStyle.ColorOf(SkinColors.instance_17), viewModel.DaysColor);
			Assert.False(viewModel.UseExpress);
		}

		[Theory]
		[InlineData(19, SkinColors.instance_17)]
		[InlineData(20, SkinColors.instance_24)]
		[InlineData(30, SkinColors.instance_24)]
		public void WarningColourOnceAThirdOrLessRemains(int daysPassed, SkinColors expected)
		{
			StartEvaluationDaysAgo(daysPassed);
			TrialDialogViewModel viewModel = new TrialDialogViewModel(new SytaTorStudioProductInfo());

			Assert.Equal((30 - daysPassed + 1).ToString(), viewModel.DaysLeft);
			Assert.Equal(TestVisualStyle.ColorOf(expected), viewModel.DaysColor);
		}

		[Fact]
		public void ClosingAfterExpiryChoosesExpress()
		{
			// Day 31 lies past the 30 days, so the expired view shows and DaysLeft is null.
			StartEvaluationDaysAgo(31);
			TrialDialogViewModel viewModel = new TrialDialogViewModel(new SytaTorStudioProductInfo());
			Assert.True(viewModel.TrialExpiredVisible);
			Assert.False(viewModel.DaysVisible);
			Assert.Null(viewModel.DaysLeft);

			// The window takes the view model, and the close command sets the window's
			// DialogResult.
			using (TrialWindow window = new TrialWindow(viewModel))
			{
				viewModel.GetCloseCommand().Execute(null);
				Assert.True(viewModel.UseExpress);
				Assert.Equal(DialogResult.OK, window.DialogResult);
			}
		}

		[Fact]
		public void ClosingDuringTheTrialKeepsTheEdition()
		{
			StartEvaluationDaysAgo(1);
			TrialDialogViewModel viewModel = new TrialDialogViewModel(new SytaTorStudioProductInfo());
			using (TrialWindow window = new TrialWindow(viewModel))
			{
				// Inside the trial, closing leaves UseExpress false.
				viewModel.GetCloseCommand().Execute(null);
				Assert.False(viewModel.UseExpress);
			}
		}

		[Fact]
		public void ContinuePublishesTheActivationRequest()
		{
			StartEvaluationDaysAgo(3);
			IProductInfo product = new SytaTorStudioProductInfo();
			TrialDialogViewModel viewModel = new TrialDialogViewModel(product);
			ActivationRequest received = null;
			// The handler records the request and answers OK, and the window shows that answer as
			// its DialogResult.
			Action<ActivationRequest> handler = delegate(ActivationRequest request)
			{
				received = request;
				request.Result = DialogResult.OK;
			};
			ActivationRequestedEvent activationRequested = EventServiceProvider.FltRWNm084().GetEvent<ActivationRequestedEvent>();
			// The finally block unsubscribes, so the handler does not outlive the test even when
			// an assertion fails.
			activationRequested.Subscribe(handler);
			try
			{
				using (TrialWindow window = new TrialWindow(viewModel))
				{
					viewModel.GetContinueCommand().Execute(null);
					Assert.NotNull(received);
					Assert.Same(product, received.ProductInfo);
					Assert.Equal(DialogResult.OK, window.DialogResult);
				}
			}
			finally
			{
				activationRequested.Unsubscribe(handler);
			}
		}

		[Fact]
		public void StartDayInTheFutureCountsAsExpired()
		{
			// A start day four days in the future makes TrialState.L4qNidN6j7 return true, leaves
			// no days, and makes validation throw.
			StartEvaluationDaysAgo(-3);
			Assert.True(TrialState.L4qNidN6j7());
			Assert.Equal(0, ProductLicense.EvaluationDaysLeft);
			Assert.Throws<System.ComponentModel.LicenseException>(() => ProductLicense.ValidateLicense(null, false));
		}

		[Fact]
		public void UnreadableStoreShowsAnExpiredTrial()
		{
			// Text that is not a yyyy-MM-dd day gives the same result as an expired trial.
			File.WriteAllText(storePath, "not a day");
			TrialDialogViewModel viewModel = new TrialDialogViewModel(new SytaTorStudioProductInfo());

			Assert.True(viewModel.TrialExpiredVisible);
			Assert.False(viewModel.DaysVisible);
			Assert.Equal(0, ProductLicense.EvaluationDaysLeft);
			Assert.Throws<System.ComponentModel.LicenseException>(() => ProductLicense.ValidateLicense(null, false));
		}

		private sealed class TestVisualStyle : IVisualStyleService
		{
			public event System.EventHandler StyleChanged;

			// The same colours as the other tests' visual style, so whichever is registered last
			// answers alike.
			public static Color ColorOf(SkinColors color)
			{
				// Red is ten times the member's numeric value, so a test can compute the expected
				// colour for any member.
				return Color.FromArgb(255, 10 * (int)color, 0, 0);
			}

			public Color GetColor(SkinColors color)
			{
				return ColorOf(color);
			}

			public bool IsDark
			{
				get { return false; }
			}
		}
	}
}

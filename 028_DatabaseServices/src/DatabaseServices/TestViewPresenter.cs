/*
 * A base presenter binds a test view to a data source and turns the view's events into test-runner
 * calls. Initialize must be called before anything else, because it stores the view and data
 * source, gives the data source to the view and only then subscribes to the view's events.
 * Subclasses supply Tests. The run handlers pick tests from it, map them to their models and
 * schedule them on the runner resolved in the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Devart.SytaTor.TestSupport.SqlServer.UI.Models;
using Devart.SytaTor.TestSupport.SqlServer.UI.Views;
using Devart.SytaTor.UI;
using Devart.Shell;

namespace DatabaseServices
{
	internal abstract class TestViewPresenter<TView, TDataSource>
		where TView : ITestView<TDataSource>
		where TDataSource : INotifyPropertyChanged
	{
		protected ITestRunner TestRunner;
		private TView view;
		private TDataSource dataSource;

		protected abstract IEnumerable<TestViewModel> Tests { get; }

		public TestViewPresenter()
		{
			// Resolved once, and both run handlers use it.
			TestRunner = Devart.Shell.ServiceManager.GetService<ITestRunner>();
		}
		public void Initialize(TView view, TDataSource dataSource)
		{
			SetView(view);
			SetDataSource(dataSource);
			var c = GetView();
			c.DataSource = GetDataSource();
			Subscribe();
		}
		public TView GetView()
		{
			return view;
		}
		private void SetView(TView value)
		{
			view = value;
		}
		public TDataSource GetDataSource()
		{
			return dataSource;
		}
		private void SetDataSource(TDataSource value)
		{
			dataSource = value;
		}
		protected void RunTests(IEnumerable<TestViewModel> tests)
		{
			TestRunner.ScheduleTests(tests.Select(f => f.Model).ToArray());
		}
		/// <summary>
		/// It contains no await, so it finishes synchronously and returns an array snapshot of the
		/// checked tests. Subclasses may override it.
		/// </summary>
		protected virtual async Task<IEnumerable<TestViewModel>> GetCheckedTestsAsync()
		{
			return Tests.Where(f => f.IsChecked).ToArray();
		}
		protected virtual void Subscribe()
		{
			GetView().OpenTest += OnOpenTest;
			GetView().SelectionChanged += OnSelectionChanged;
			GetView().RunSelected += OnRunSelected;
			GetView().RunChecked += OnRunChecked;
		}
		/// <summary>
		/// Because this is async void, an exception from fetching or scheduling is not returned to
		/// the view; it surfaces on the calling context.
		/// </summary>
		private async void OnRunChecked(object c, EventArgs e)
		{
			RunTests(await GetCheckedTestsAsync());
		}
		private void OnRunSelected(object c, EventArgs e)
		{
			RunTests(Tests.Where(f => f.IsSelected).ToArray());
		}
		private void OnSelectionChanged(object c, Devart.Shell.EventArgs<IEnumerable<TestViewModel>> e)
		{
			// With no Tests, the selection event is ignored.
			if (Tests == null)
			{
				return;
			}
			// Every test is cleared first, and then each test in the event is set, so the
			// selection ends up matching the event's list exactly.
			foreach (var m in Tests)
			{
				m.IsSelected = false;
			}
			foreach (var s in e.Value)
			{
				s.IsSelected = true;
			}
		}
		private void OnOpenTest(object c, Devart.Shell.EventArgs<TestViewModel> e)
		{
			// The license is checked only when product info implements ILicenseInfo, and before
			// the test's model is altered.
			Devart.Shell.ILicenseInfo f = Devart.Shell.ServiceManager.Shell.ProductInfo as Devart.Shell.ILicenseInfo;
			if (f != null)
				f.ValidateLicense(true);
			ObjectExplorerRefresher.AlterTest(e.Value.Model);
		}
	}

}

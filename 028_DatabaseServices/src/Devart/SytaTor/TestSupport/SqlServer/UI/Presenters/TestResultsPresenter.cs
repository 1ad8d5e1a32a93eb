/*
 * Keeps the results grid in step with a test run. The constructor subscribes to TestRunner's
 * run-start, test-start, test-completion and run-state events. Run start clears the grid and adds
 * a Pending row for each model, and each test start marks its row Executing. Each completion bumps
 * Progress and records status, message, time and the passed or failed total, and the run-state
 * event clears IsRunning. Every update goes through InvokeOnView so the bound model changes on the
 * view's thread, and the view's RunAll and Stop events rerun the current rows or cancel the run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DatabaseServices;
using Devart.SytaTor;
using Devart.SytaTor.TestSupport.SqlServer.UI.Models;
using Devart.SytaTor.TestSupport.SqlServer.UI.Views;

namespace Devart.SytaTor.TestSupport.SqlServer.UI.Presenters {
  internal class TestResultsPresenter : TestViewPresenter<TestResultsView, TestResultsModel> {
    public TestResultsPresenter() {
      TestRunner.AddTestCaseHandler(testExecutorService_TestExecuting);
      TestRunner.AddTestCompletedHandler(testExecutorService_TestExecuted);
      TestRunner.AddTestRunHandler(testExecutorService_Starting);
      TestRunner.AddRunStateHandler(testExecutorService_Finished);
    }

    protected override IEnumerable<TestViewModel> Tests {
      get { return GetDataSource(); }
    }

    protected override void Subscribe() {
      GetView().RunAll += View_RunAll;
      GetView().Stop += View_Stop;

      base.Subscribe();
    }

    #region Test Executing

    void testExecutorService_TestExecuting(object sender, TestModelEventArgs e) {
      // Rows are matched by reference to the runner's model, since == on an interface type
      // compares references, so a test not listed at run start is ignored.
      var test = GetDataSource().FirstOrDefault(item => item.Model == e.Test);
      if (test != null) {
        Action action = () => {
          test.Status = TestStatus.Executing;
        };
        InvokeOnView(action);
      }
    }

    void testExecutorService_TestExecuted(object sender, TestResultEventArgs e) {
      // Progress counts every completion, even one with no matching row, while Passed and Failed
      // count only matched rows.
      Action progress = () => {
        GetDataSource().Progress++;
      };
      InvokeOnView(progress);

      var test = GetDataSource().FirstOrDefault(item => item.Model == e.Test);
      if (test != null) {
        Action action = () => {
          test.Status = e.GetTestCase().Status;
          test.ErrorMessage = e.GetTestCase().Message;
          // tSQLt gives the time in seconds; a case without one (an error) keeps 0.
          double time;
          if (double.TryParse(e.GetTestCase().Time, NumberStyles.Float, CultureInfo.InvariantCulture, out time)) {
            test.SetExecutingTime(time);
          }
          // Any status other than Succeeded counts as Failed and checks the row, leaving
          // unsuccessful tests selected after the run.
          if (test.Status != TestStatus.Succeeded) {
            test.IsChecked = true;
            GetDataSource().Failed++;
          } else {
            GetDataSource().Passed++;
          }
        };
        InvokeOnView(action);
      }
    }

    void testExecutorService_Starting(object sender, TestModelsEventArgs e) {
      Action action = () => {
        GetDataSource().Clear();
        // The counters reset inside the same UI action that clears the rows, so the old totals are
        // never shown beside the new rows.
        GetDataSource().Failed = GetDataSource().Passed = GetDataSource().Progress = 0;

        foreach (IDbObjectModel test in e.GetModels()) {
          GetDataSource().Add(new TestResultModel(test) { Status = TestStatus.Pending });
        }

        GetDataSource().IsRunning = true;
      };
      InvokeOnView(action);
    }

    void testExecutorService_Finished(object sender, TestModelsEventArgs e) {
      Action action = () => {
        GetDataSource().IsRunning = false;
      };
      InvokeOnView(action);
    }

    /// <summary>
    /// Runs the action on the view's thread: runner events may arrive off the UI thread.
    /// </summary>
    void InvokeOnView(Action action) {
      if (GetView().InvokeRequired) {
        GetView().Invoke(action);
      } else {
        action();
      }
    }

    #endregion

    #region View Events

    void View_RunAll(object sender, EventArgs e) {
      // Passes the current result rows, so RunAll reruns exactly the tests listed from the last
      // run.
      RunTests(GetDataSource());
    }

    void View_Stop(object sender, EventArgs e) {
      TestRunner.CancelRun();
    }

    #endregion
  }
}

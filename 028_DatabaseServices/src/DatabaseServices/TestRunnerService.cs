/*
 * Runs tSQLt tests for the shell and reports each run through four events: started, test
 * executing, test completed and ended. ScheduleTests runs the work as a separate task, while
 * RunTests runs it on the calling thread. Both check the license and refuse to start while a run
 * is active. Both also raise the ended event after the run, even if it threw. Tests are grouped by
 * location, each group gets its own connection, and every test in a group reports completion
 * whether it ran, failed to connect or was cancelled.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Devart.SytaTor;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.TestSupport.SqlServer;
using Devart.Shell;
using Devart.Shell.Common;

#endregion Usings

namespace DatabaseServices
{
  internal class TestRunnerService : ITestRunner
  {
    /// <summary>
    /// Non-null exactly while a run is active, so it serves both as the busy flag behind IsRunning
    /// and as the cancellation signal checked between tests.
    /// </summary>
    private CancellationTokenSource _cancellationTokenSource = null;

#region Events

    private event EventHandler<TestModelsEventArgs> Starting;

    private event EventHandler<TestModelEventArgs> TestExecuting;

    private event EventHandler<TestResultEventArgs> TestCompleted;

    private event EventHandler<TestModelsEventArgs> Ended;

    public void AddTestRunHandler(EventHandler<TestModelsEventArgs> handler)
    {
      Starting += handler;
    }

    public void RemoveTestRunHandler(EventHandler<TestModelsEventArgs> handler)
    {
      Starting -= handler;
    }

    public void AddTestCaseHandler(EventHandler<TestModelEventArgs> handler)
    {
      TestExecuting += handler;
    }

    public void RemoveTestCaseHandler(EventHandler<TestModelEventArgs> handler)
    {
      TestExecuting -= handler;
    }

    public void AddTestCompletedHandler(EventHandler<TestResultEventArgs> handler)
    {
      TestCompleted += handler;
    }

    public void RemoveTestCompletedHandler(EventHandler<TestResultEventArgs> handler)
    {
      TestCompleted -= handler;
    }

    public void AddRunStateHandler(EventHandler<TestModelsEventArgs> handler)
    {
      Ended += handler;
    }

    public void RemoveRunStateHandler(EventHandler<TestModelsEventArgs> handler)
    {
      Ended -= handler;
    }

    private void OnStarting(IEnumerable<IDbObjectModel> tests)
    {
      var toolWindows = ServiceManager.Windows;
      // Brings the test results tool window into view before listeners hear that the run has
      // started.
      toolWindows?.FindToolWindow(ToolWindows.TestResults).Show();

      Starting?.Invoke(this, new TestModelsEventArgs(tests));
    }

    private void OnTestExecuting(IDbObjectModel test)
    {
      // Posted to the UI thread without waiting from a worker, so the worker is not blocked.
      if (TestExecuting != null)
      {
        if (ServiceManager.AsyncOperations.Target.InvokeRequired)
          ServiceManager.AsyncOperations.Target.BeginInvoke(TestExecuting, new object[] { this, new TestModelEventArgs(test) });
        else
          TestExecuting?.Invoke(this, new TestModelEventArgs(test));
      }
    }

    /// <summary>
    /// The arguments are built once and used whether the handlers run directly or are posted to the
    /// UI thread.
    /// </summary>
    private void OnTestCompleted(IDbObjectModel test, TestSuite suite)
    {
      if (TestCompleted != null)
      {
        TestResultEventArgs e = new TestResultEventArgs(test, suite);
        if (ServiceManager.AsyncOperations.Target.InvokeRequired)
          ServiceManager.AsyncOperations.Target.BeginInvoke(TestCompleted, new object[] { this, e });
        else
          TestCompleted?.Invoke(this, e);
      }
    }

    private void OnEnded(IEnumerable<IDbObjectModel> tests)
    {
      Ended?.Invoke(this, new TestModelsEventArgs(tests));
    }

#endregion Events

    public bool IsRunning => _cancellationTokenSource != null;

    /// <summary>
    /// As async void, this method cannot be awaited, so callers learn that the run finished only
    /// through the ended event. Exceptions from Execute are logged rather than rethrown.
    /// </summary>
    public async void ScheduleTests(IEnumerable<IDbObjectModel> tests)
    {

      if (!ValidateLicense())
        return;

      if (IsRunning)
      {
        ServiceManager.Messages.ShowInformation(ServiceManager.MainWindow, TestSupportSR.ExecutionIsBusy);
        return;
      }

      _cancellationTokenSource = new CancellationTokenSource();
      try
      {
        OnStarting(tests);
        // Execute runs as a separate task, which is why the per-test events check InvokeRequired.
        await Task.Factory.StartNew(() => Execute(tests));
      }
      catch (Exception exception)
      {
        Tracer.WriteException(exception);
      }
      finally
      {
        // Cleared before OnEnded, so ended handlers already see IsRunning as false.
        _cancellationTokenSource.Dispose();
        _cancellationTokenSource = null;
      }

      OnEnded(tests);

      ServiceManager.Analytics?.TrackFeature("UnitTest.RunTest");
    }

    public void RunTests(IEnumerable<IDbObjectModel> tests)
    {
      if (!ValidateLicense())
        return;

      if (IsRunning)
      {
        ServiceManager.Messages.ShowInformation(ServiceManager.MainWindow, TestSupportSR.ExecutionIsBusy);
        return;
      }

      _cancellationTokenSource = new CancellationTokenSource();
      try
      {
        OnStarting(tests);
        Execute(tests);
      }
      catch (Exception exception)
      {
        Tracer.WriteException(exception);
      }
      finally
      {
        _cancellationTokenSource.Dispose();
        _cancellationTokenSource = null;
      }

      OnEnded(tests);
    }

    public void CancelRun()
    {
      // Only sets the flag. The test in progress finishes, and the remaining tests are reported
      // without being run.
      _cancellationTokenSource.Cancel();
    }

    /// <summary>
    /// A license check cancelled with OperationCanceledException returns false and stops the run.
    /// If ProductInfo is not an ILicenseInfo, no check is made.
    /// </summary>
    private bool ValidateLicense()
    {
      try
      {
        var licenseInfo = ServiceManager.Shell.ProductInfo as ILicenseInfo;
        licenseInfo?.ValidateLicense(true);
      }
      catch (OperationCanceledException)
      {
        return false;
      }

      return true;
    }

    private void Execute(IEnumerable<IDbObjectModel> tests)
    {
      // Tests with the same location share one connection support, and the location groups run one
      // after another.
      var modelByPath = tests.GroupBy(model => model.Location);
      foreach (var models in modelByPath)
      {
        IDataConnectionSupport connectionSupport = models.Key.FindConnectionSupport();
        Execute(connectionSupport, models);
      }
    }

    private void Execute(IDataConnectionSupport connectionSupport, IEnumerable<IDbObjectModel> tests)
    {
      using (TestSuiteExecutor connection = new TestSuiteExecutor(connectionSupport))
      {
        try
        {
          // If cancellation was requested before connecting, no connection is opened and the loop
          // below reports each test unrun.
          if (!_cancellationTokenSource.IsCancellationRequested)
            connection.Connect();
        }
        catch (Exception e)
        {
          // A failed connection completes every test in the group with that error, and the run
          // moves on to the next group.
          FailTests(tests, e);
          return;
        }

        foreach (IDbObjectModel test in tests)
        {
          // Cancelled tests still raise TestCompleted, with an empty suite, so listeners get a
          // result for each test.
          if (_cancellationTokenSource.IsCancellationRequested)
            OnTestCompleted(test, new TestSuite(test));
          else
          {
            OnTestExecuting(test);
            OnTestCompleted(test, connection.RunTestSuite(test));
          }
        }
      }
    }

    private void FailTests(IEnumerable<IDbObjectModel> models, Exception e)
    {
      foreach (IDbObjectModel model in models)
      {
        OnTestCompleted(model, new TestSuite(model, e));
      }
    }
  }
}

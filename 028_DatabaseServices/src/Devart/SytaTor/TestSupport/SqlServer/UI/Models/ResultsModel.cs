/*
 * Holds a run's result rows plus the totals shown with the results grid. TestResultsModel keeps
 * failed, passed and progress counts and a running flag, each raising PropertyChanged only when
 * its value changes, while Checked is counted from the rows on each read. TestResultModel adds
 * per-test status, error message and execution time to a test view model, formatting the time for
 * display.
 */
using System;
using System.Linq;
using Devart.SytaTor;

namespace Devart.SytaTor.TestSupport.SqlServer.UI.Models {
  public class TestResultsModel : GridModel<TestResultModel> {
    private int failed;
    private int passed;
    private int progress;
    private bool isRunning;

    public int Failed {
      get { return failed; }
      set {
        if (failed != value) {
          failed = value;
          OnPropertyChanged("Failed");
        }
      }
    }

    /// <summary>
    /// Computed by scanning every row on each access. It raises no change notification, so bindings
    /// refresh it only when something else prompts them.
    /// </summary>
    public int Checked {
      get { return this.Where(e => e.IsChecked).Count(); }
    }

    public int Passed {
      get { return passed; }
      set {
        if (passed != value) {
          passed = value;
          OnPropertyChanged("Passed");
        }
      }
    }

    public int Progress {
      get { return progress; }
      set {
        if (progress != value) {
          progress = value;
          OnPropertyChanged("Progress");
        }
      }
    }

    public bool IsRunning {
      get { return isRunning; }
      set {
        if (isRunning != value) {
          isRunning = value;
          OnPropertyChanged("IsRunning");
        }
      }
    }
  }

  public class TestResultModel : TestViewModel {
    private TestStatus status;
    private string errorMessage;
    private TimeSpan executionTime;

    public TestResultModel(IDbObjectModel model) : base(model) {
    }

    public TestStatus Status {
      get { return status; }
      set {
        if (status != value) {
          status = value;
          OnPropertyChanged("Status");
        }
      }
    }

    public string ErrorMessage {
      get { return errorMessage; }
      set {
        if (errorMessage != value) {
          errorMessage = value;
          OnPropertyChanged("ErrorMessage");
        }
      }
    }

    /// <summary>
    /// Picks one unit. 90 s gives TotalMinutes 1.5 and shows "2 min", because the # format rounds.
    /// 2.5 s shows "2 sec" from the whole Seconds component. 0.25 s shows "250 ms", and zero shows
    /// "0 ms".
    /// </summary>
    public string ExecutionTime {
      get {
        if (this.executionTime.TotalMinutes >= 1) {
          return string.Format("{0:#} min", this.executionTime.TotalMinutes);
        }

        if (this.executionTime.Seconds > 0) {
          return string.Format("{0} sec", this.executionTime.Seconds);
        }

        return string.Format("{0} ms", this.executionTime.Milliseconds);
      }
    }

    /// <summary>
    /// Takes seconds, and raises the ExecutionTime change itself because the display property has
    /// no setter.
    /// </summary>
    public void SetExecutingTime(double elapsedTime) {
      this.executionTime = TimeSpan.FromSeconds(elapsedTime);
      OnPropertyChanged("ExecutionTime");
    }
  }
}

using DevExpress.Data.Filtering;
using DevExpress.Utils;

using DevExpress.XtraEditors;
using Devart.Shell;
using Devart.SytaTor.SqlServer.Trace.Filter;
using Devart.SytaTor.SqlServer.Trace.UI;

namespace GDzv
{
using Devart.SytaTor.SqlServer.Trace;
  /// <summary>
  /// Represents the page for common actions that can be performed with the current profiling session data.
  /// </summary>
  internal interface IWizardActionPage : IWaitable
  {
    /// <summary>
    /// Specifies the wizard instance.
    /// </summary>
    TraceModel TraceModel { set; }

    /// <summary>
    /// Gets a value indicating whether the page is waiting for an asynchronous operation.
    /// </summary>
    bool IsWaiting { get; }

    /// <summary>
    /// Occurs when this page was activated.
    /// </summary>
    void OnEnter();

    /// <summary>
    /// Occurs when the current page must be deactivated.
    /// </summary>
    void OnLeave();

    /// <summary>
    /// Occurs when this page is ready.
    /// </summary>
    void OnReady();
  }
}

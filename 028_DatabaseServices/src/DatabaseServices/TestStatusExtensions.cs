/*
 * Translates a test status into a numeric result code and into display text taken from the
 * TestSupportSR resources.
 */
#region Using Directives

using Devart.SytaTor.SqlServer;
using Devart.SytaTor.TestSupport.SqlServer;

#endregion Usings

namespace DatabaseServices
{
  internal static class TestStatusExtensions
  {
    /// <summary>
    /// The seven statuses map in order, Pending through NotExecuted, to 10500 through 10506.
    /// Succeeded, for example, gives 10502, and any other value yields 1000.
    /// </summary>
    public static int ToResultCode(this TestStatus c)
    {
      switch (c)
      {
        case TestStatus.Pending:
          return 10500;
        case TestStatus.Executing:
          return 10501;
        case TestStatus.Succeeded:
          return 10502;
        case TestStatus.Failed:
          return 10503;
        case TestStatus.Aborted:
          return 10504;
        case TestStatus.Error:
          return 10505;
        case TestStatus.NotExecuted:
          return 10506;
        default:
          return 1000;
      }
    }

    /// <summary>
    /// A value outside the seven known statuses yields an empty string instead of throwing.
    /// </summary>
    public static string GetStatusText(this TestStatus c)
    {
      switch (c)
      {
        case TestStatus.Pending:
          return TestSupportSR.StatusPending;
        case TestStatus.Executing:
          return TestSupportSR.StatusExecuting;
        case TestStatus.Succeeded:
          return TestSupportSR.StatusSucceded;
        case TestStatus.Failed:
          return TestSupportSR.StatusFailed;
        case TestStatus.Aborted:
          return TestSupportSR.StatusAborted;
        case TestStatus.Error:
          return TestSupportSR.StatusError;
        case TestStatus.NotExecuted:
          return TestSupportSR.StatusNotExecuted;
        default:
          return string.Empty;
      }
    }
  }
}

/*
 * Event arguments for a finished test, adding the resulting suite and a current test case to the
 * inherited test model.
 */
#region Using Directives

using Devart.SytaTor;
using Devart.SytaTor.TestSupport.SqlServer;

#endregion Usings

namespace DatabaseServices
{
  internal class TestResultEventArgs : TestModelEventArgs
  {
    private TestSuite _suite;
    private TestCase _currentCase;

    public TestResultEventArgs(IDbObjectModel test, TestSuite suite) : base(test)
    {
      SetSuite(suite);
      // A suite with no cases gets TestCase.Empty as its current case, so there is no first case
      // to take.
      if (suite.HasTestCases)
        SetTestCase(suite.GetFirstCase());
      else
        SetTestCase(TestCase.Empty);
    }

    public TestSuite GetTestSuite()
    {
      return _suite;
    }

    private void SetSuite(TestSuite value)
    {
      _suite = value;
    }

    public TestCase GetTestCase()
    {
      return _currentCase;
    }

    private void SetTestCase(TestCase value)
    {
      _currentCase = value;
    }
  }
}

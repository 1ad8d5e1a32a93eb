/*
 * Event arguments carrying a single test model, set once at construction and read-only to callers.
 */
#region Using Directives

using System;
using Devart.SytaTor;

#endregion Usings

namespace DatabaseServices
{
  internal class TestModelEventArgs : EventArgs
  {
    private IDbObjectModel _test;

    public TestModelEventArgs(IDbObjectModel test)
    {
      Test = test;
    }

    public IDbObjectModel Test
    {
      get { return _test; }
      private set { _test = value; }
    }
  }
}

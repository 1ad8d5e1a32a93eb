/*
 * Event arguments carrying a sequence of test models. The sequence is stored as passed at
 * construction and returned unchanged by GetModels; it is never enumerated here.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using Devart.SytaTor;

#endregion Usings

namespace DatabaseServices
{
  internal class TestModelsEventArgs : EventArgs
  {
    private IEnumerable<IDbObjectModel> _tests;

    public TestModelsEventArgs(IEnumerable<IDbObjectModel> tests)
    {
      SetTests(tests);
    }

    public IEnumerable<IDbObjectModel> GetModels()
    {
      return _tests;
    }

    private void SetTests(IEnumerable<IDbObjectModel> value)
    {
      _tests = value;
    }
  }
}

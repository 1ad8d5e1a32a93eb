using System.Collections.Generic;

namespace Devart.SytaTor.TestSupport.SqlServer
{
	/// <summary>
	/// The suites of one tSQLt XML result (testsuites).
	/// </summary>
	internal class TestSuiteList
	{
		private readonly List<TestSuite> suites = new List<TestSuite>();

		public IList<TestSuite> Suites
		{
			get { return suites; }
		}

		public bool HasTestSuites
		{
			get { return suites.Count > 0; }
		}

		public TestSuite GetFirstSuite()
		{
			return suites[0];
		}
	}
}

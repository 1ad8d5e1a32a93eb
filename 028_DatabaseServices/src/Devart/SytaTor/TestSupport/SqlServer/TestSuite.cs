using System;
using System.Collections.Generic;

namespace Devart.SytaTor.TestSupport.SqlServer
{
	/// <summary>
	/// The results of one test class (tSQLt's testsuite). Suites are equal when their names are,
	/// so the results of one class's tests fall under one suite.
	/// </summary>
	internal class TestSuite
	{
		private readonly List<TestCase> cases = new List<TestCase>();

		public TestSuite(string name)
		{
			Name = name ?? string.Empty;
		}

		/// <summary>
		/// A suite of the test's class without cases (the test was not run).
		/// </summary>
		public TestSuite(IDbObjectModel test)
			: this(GetClassName(test))
		{
		}

		/// <summary>
		/// A suite of the test's class with one Error case carrying the exception's message.
		/// </summary>
		public TestSuite(IDbObjectModel test, Exception exception)
			: this(GetClassName(test))
		{
			cases.Add(new TestCase(test.Name, TestStatus.Error, exception.Message));
		}

		public string Name { get; private set; }

		public IList<TestCase> Cases
		{
			get { return cases; }
		}

		public bool HasTestCases
		{
			get { return cases.Count > 0; }
		}

		public TestCase GetFirstCase()
		{
			return cases[0];
		}

		public void AddCase(TestCase testCase)
		{
			cases.Add(testCase);
		}

		private static string GetClassName(IDbObjectModel test)
		{
			return test.Parent != null ? test.Parent.Name : string.Empty;
		}

		public override bool Equals(object obj)
		{
			TestSuite other = obj as TestSuite;
			return other != null && string.Equals(Name, other.Name, StringComparison.Ordinal);
		}

		public override int GetHashCode()
		{
			return Name.GetHashCode();
		}
	}
}

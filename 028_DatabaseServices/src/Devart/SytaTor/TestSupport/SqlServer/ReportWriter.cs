/*
 * Turns a map from test suite to its test cases into one of two XML report files, each built in
 * memory with LINQ to XML and then saved in one step. Both methods walk the suites in the
 * dictionary's enumeration order and classify each case only by its TestStatus. Neither method
 * changes the report.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Devart.SytaTor.TestSupport.SqlServer
{
	/// <summary>
	/// Writes the results of a "testsupport" run: SaveReport as JUnit XML, SaveFormattedReport as
	/// an MSTest result file (.trx).
	/// </summary>
	internal class ReportWriter
	{
		/// <summary>
		/// Namespace applied to every element of the .trx output. The JUnit file uses no namespace.
		/// </summary>
		private static readonly XNamespace TrxNamespace = "http://microsoft.com/schemas/VisualStudio/TeamTest/2010";

		/// <summary>
		/// testsuites / testsuite (name, tests, failures, errors) / testcase (classname, name), with a
		/// failure or error element carrying the message.
		/// </summary>
		public void SaveReport(IDictionary<TestSuite, List<TestCase>> report, string fileName)
		{
			// Root totals span all suites. Count applies the same predicates as the per-suite
			// attributes, so each root figure equals the sum of its suite figures.
			XElement root = new XElement("testsuites",
				new XAttribute("tests", report.Values.Sum(c => c.Count)),
				new XAttribute("failures", Count(report, TestStatus.Failed)),
				new XAttribute("errors", Count(report, TestStatus.Error)));
			// Suite ids start at 0 and follow enumeration order, so they depend on how the
			// dictionary orders its keys.
			int id = 0;
			foreach (KeyValuePair<TestSuite, List<TestCase>> suite in report)
			{
				// XAttribute rejects a null value, so a suite with a null Name throws here. A null
				// case name, by contrast, is replaced by an empty string.
				XElement suiteElement = new XElement("testsuite",
					new XAttribute("id", id++),
					new XAttribute("name", suite.Key.Name),
					new XAttribute("tests", suite.Value.Count),
					new XAttribute("failures", suite.Value.Count(c => c.Status == TestStatus.Failed)),
					new XAttribute("errors", suite.Value.Count(c => c.Status == TestStatus.Error)));
				foreach (TestCase testCase in suite.Value)
				{
					XElement caseElement = new XElement("testcase",
						new XAttribute("classname", suite.Key.Name),
						new XAttribute("name", testCase.Name ?? string.Empty));
					if (!string.IsNullOrEmpty(testCase.Time))
					{
						caseElement.Add(new XAttribute("time", testCase.Time));
					}
					// Only Failed and Error add a child element. Every other status produces a
					// bare testcase element, so those cases look alike in the file.
					if (testCase.Status == TestStatus.Failed)
					{
						caseElement.Add(new XElement("failure", new XAttribute("message", testCase.Message ?? string.Empty)));
					}
					else if (testCase.Status == TestStatus.Error)
					{
						caseElement.Add(new XElement("error", new XAttribute("message", testCase.Message ?? string.Empty)));
					}
					suiteElement.Add(caseElement);
				}
				root.Add(suiteElement);
			}
			// Save overwrites any existing file at fileName.
			new XDocument(new XDeclaration("1.0", "utf-8", null), root).Save(fileName);
		}

		/// <summary>
		/// TestRun / Results / UnitTestResult (testName, outcome) and ResultSummary (outcome,
		/// Counters).
		/// </summary>
		public void SaveFormattedReport(IDictionary<TestSuite, List<TestCase>> report, string fileName)
		{
			XNamespace ns = TrxNamespace;
			// Taken once, so every start, end and creation time in the file is identical. The "o"
			// format keeps the local offset.
			string now = DateTime.Now.ToString("o", CultureInfo.InvariantCulture);
			XElement results = new XElement(ns + "Results");
			int total = 0, passed = 0, failed = 0, errors = 0, notExecuted = 0;
			foreach (KeyValuePair<TestSuite, List<TestCase>> suite in report)
			{
				foreach (TestCase testCase in suite.Value)
				{
					total++;
					string outcome;
					switch (testCase.Status)
					{
						case TestStatus.Succeeded:
							outcome = "Passed";
							passed++;
							break;
						case TestStatus.Failed:
							outcome = "Failed";
							failed++;
							break;
						case TestStatus.Error:
							outcome = "Error";
							errors++;
							break;
						// Any status other than the three named above is counted as NotExecuted.
						default:
							outcome = "NotExecuted";
							notExecuted++;
							break;
					}
					// New GUIDs on each save mean that two reports of the same results carry
					// different ids. A null case name yields "Suite.".
					XElement result = new XElement(ns + "UnitTestResult",
						new XAttribute("testId", Guid.NewGuid()),
						new XAttribute("executionId", Guid.NewGuid()),
						new XAttribute("testName", suite.Key.Name + "." + testCase.Name),
						new XAttribute("computerName", Environment.MachineName),
						new XAttribute("outcome", outcome),
						new XAttribute("startTime", now),
						new XAttribute("endTime", now));
					// The message is written for any outcome, including Passed, whenever it is
					// non-empty.
					if (!string.IsNullOrEmpty(testCase.Message))
					{
						result.Add(new XElement(ns + "Output", new XElement(ns + "ErrorInfo", new XElement(ns + "Message", testCase.Message))));
					}
					results.Add(result);
				}
			}
			// Example: 3 passed, 1 failed and 1 not executed give total 5, executed 4 and outcome
			// Failed. The outcome is Completed only when failed and errors are both 0.
			XElement run = new XElement(ns + "TestRun",
				new XAttribute("id", Guid.NewGuid()),
				new XAttribute("name", "tSQLt " + now),
				new XElement(ns + "Times", new XAttribute("creation", now), new XAttribute("start", now), new XAttribute("finish", now)),
				results,
				new XElement(ns + "ResultSummary",
					new XAttribute("outcome", failed + errors > 0 ? "Failed" : "Completed"),
					new XElement(ns + "Counters",
						new XAttribute("total", total),
						new XAttribute("executed", total - notExecuted),
						new XAttribute("passed", passed),
						new XAttribute("failed", failed),
						new XAttribute("error", errors),
						new XAttribute("notExecuted", notExecuted))));
			new XDocument(new XDeclaration("1.0", "utf-8", null), run).Save(fileName);
		}

		/// <summary>
		/// Counts the cases with the given status across all suites. An empty report gives 0.
		/// </summary>
		private static int Count(IDictionary<TestSuite, List<TestCase>> report, TestStatus status)
		{
			return report.Values.Sum(c => c.Count(t => t.Status == status));
		}
	}
}

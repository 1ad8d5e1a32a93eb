/*
 * Checks, without starting any host, the rules the unit test jobs rely on. It reads tSQLt's
 * results XML into suites and cases, and writes one report dictionary in both JUnit and TRX form.
 * It also covers which framework versions are accepted, how scripts split at GO lines, and what a
 * result's event args return when a suite has no cases or holds an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using DatabaseServices;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.TestSupport.SqlServer;
using Xunit;

namespace SytaTor.Tests.TestSupport
{
	/// <summary>
	/// The rules the unit test jobs rest on: reading tSQLt's results, the two report formats, the
	/// supported framework versions and the splitting of scripts into batches.
	/// </summary>
	public class TestSupportRuleTests
	{
		[Fact]
		public void ResultsXmlGivesSucceededFailedAndErrorCases()
		{
			// A testcase with no child element counts as Succeeded with an empty message; a
			// failure child gives Failed and an error child gives Error, each with its message
			// attribute.
			TestSuiteList list = new TestSuiteSerializer().DeserializeSuites(
				"<testsuites><testsuite name='C'><testcase name='test a'/><testcase name='test b'><failure message='b failed'/></testcase>" +
				"<testcase name='test c'><error message='c broke'/></testcase></testsuite></testsuites>");

			TestSuite suite = list.GetFirstSuite();
			Assert.Equal("C", suite.Name);
			Assert.Equal(new[] { TestStatus.Succeeded, TestStatus.Failed, TestStatus.Error }, suite.Cases.Select(c => c.Status).ToArray());
			Assert.Equal(new[] { string.Empty, "b failed", "c broke" }, suite.Cases.Select(c => c.Message).ToArray());
			// Null input gives a list without suites rather than an exception.
			Assert.False(new TestSuiteSerializer().DeserializeSuites(null).HasTestSuites);
		}

		/// <summary>
		/// Two suites with one case of each status; both report writers receive this same data.
		/// </summary>
		private static Dictionary<TestSuite, List<TestCase>> Report()
		{
			return new Dictionary<TestSuite, List<TestCase>>
			{
				{
					new TestSuite("SampleTests"), new List<TestCase>
					{
						new TestCase("test a", TestStatus.Succeeded, string.Empty),
						new TestCase("test b", TestStatus.Failed, "b failed")
					}
				},
				{
					new TestSuite("Other"), new List<TestCase> { new TestCase("test c", TestStatus.Error, "c broke") }
				}
			};
		}

		[Fact]
		public void JUnitReportHoldsSuitesCasesFailuresAndErrors()
		{
			// A GUID names a unique temp file, and the finally block deletes it even when an
			// assert fails.
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
			try
			{
				new ReportWriter().SaveReport(Report(), file);

				XElement root = XElement.Load(file);
				Assert.Equal("testsuites", root.Name.LocalName);
				Assert.Equal(new[] { "SampleTests", "Other" }, root.Elements("testsuite").Select(s => (string)s.Attribute("name")));
				// SampleTests has one failed case and no error case, so its failures attribute is
				// "1".
				Assert.Equal("1", (string)root.Elements("testsuite").First().Attribute("failures"));
				Assert.Equal(3, root.Descendants("testcase").Count());
				Assert.Equal("b failed", (string)root.Descendants("failure").Single().Attribute("message"));
				Assert.Equal("c broke", (string)root.Descendants("error").Single().Attribute("message"));
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void TrxReportHoldsOutcomesAndCounters()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".trx");
			try
			{
				new ReportWriter().SaveFormattedReport(Report(), file);

				XElement root = XElement.Load(file);
				// TRX elements live in the root's namespace, so every lookup below adds ns; the
				// JUnit lookups above need no namespace.
				XNamespace ns = root.Name.Namespace;
				Assert.Equal("TestRun", root.Name.LocalName);
				// Outcomes follow case order: Succeeded is written as Passed, while Failed and
				// Error keep their names.
				Assert.Equal(new[] { "Passed", "Failed", "Error" }, root.Descendants(ns + "UnitTestResult").Select(r => (string)r.Attribute("outcome")));
				XElement counters = root.Descendants(ns + "Counters").Single();
				Assert.Equal("3", (string)counters.Attribute("total"));
				Assert.Equal("1", (string)counters.Attribute("passed"));
				Assert.Equal("1", (string)counters.Attribute("failed"));
				Assert.Equal("1", (string)counters.Attribute("error"));
				// One failed or errored case is enough to make the run summary Failed.
				Assert.Equal("Failed", (string)root.Descendants(ns + "ResultSummary").Single().Attribute("outcome"));
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Theory]
		[InlineData("1.0.0.1", true)]
		[InlineData("1.0.5873.27393", true)]
		[InlineData("1.0.8083.3529", true)]
		[InlineData("1.1", false)]
		[InlineData("1.0.0.2", false)]
		public void SupportedVersionsAreTheShippedOneAndTheRange(string version, bool supported)
		{
			Assert.Equal(supported, ScriptLoader.SupportsVersion(new Version(version)));
		}

		[Fact]
		public void ScriptsSplitAtGoLines()
		{
			// A GO line counts regardless of case and surrounding spaces; 'GO' inside a statement
			// line does not split. The empty batch between two GO lines is dropped, and the final
			// text without GO is kept.
			var batches = SqlDbScript.SplitBatches("USE [a];\r\nGO\r\nSELECT 'GO';\r\n  go  \r\n\r\nGO\r\nSELECT 2");

			Assert.Equal(new[] { "USE [a];", "SELECT 'GO';", "SELECT 2" }, batches.Select(b => b.Value));
		}

		[Fact]
		public void TestsWithoutCasesOrWithAnErrorKeepTheirClassAsSuite()
		{
			// A null name object and location are enough here, because only Name and Parent are
			// read.
			var test = new Devart.SytaTor.DbObjectModels.SqlServer.SqlProcedureModel(null, null)
			{
				Name = "test a",
				Parent = new Devart.SytaTor.DbObjectModels.DbObjectReference { Name = "C" }
			};

			// One suite has no cases and the other carries an exception; both are built from the
			// test, so both take its class as their suite.
			var empty = new TestResultEventArgs(test, new TestSuite(test));
			var failed = new TestResultEventArgs(test, new TestSuite(test, new InvalidOperationException("lost")));

			// With no cases GetTestCase returns the shared TestCase.Empty; with an exception it
			// returns an Error case whose message is the exception's message.
			Assert.Same(TestCase.Empty, empty.GetTestCase());
			Assert.Equal(TestStatus.Error, failed.GetTestCase().Status);
			Assert.Equal("lost", failed.GetTestCase().Message);
			Assert.Equal(empty.GetTestSuite(), failed.GetTestSuite());
		}
	}
}

using System.Xml.Linq;

namespace Devart.SytaTor.TestSupport.SqlServer
{
	/// <summary>
	/// Reads the XML that tSQLt.RunWithXmlResults returns:
	/// &lt;testsuites&gt;&lt;testsuite name="class"&gt;&lt;testcase name="test a"&gt;[&lt;failure message="..."/&gt; or
	/// &lt;error message="..."/&gt;]&lt;/testcase&gt;...&lt;/testsuite&gt;&lt;/testsuites&gt;. A case with a failure is
	/// Failed, with an error Error, else Succeeded.
	/// </summary>
	internal class TestSuiteSerializer
	{
		/// <summary>
		/// No text (null or empty) gives an empty list; text that is no XML throws.
		/// </summary>
		public TestSuiteList DeserializeSuites(string xml)
		{
			TestSuiteList list = new TestSuiteList();
			if (string.IsNullOrWhiteSpace(xml))
			{
				return list;
			}
			XElement root = XElement.Parse(xml);
			foreach (XElement suiteElement in root.Name.LocalName == "testsuite" ? new[] { root } : root.Elements("testsuite"))
			{
				TestSuite suite = new TestSuite((string)suiteElement.Attribute("name"));
				foreach (XElement caseElement in suiteElement.Elements("testcase"))
				{
					XElement failure = caseElement.Element("failure");
					XElement error = caseElement.Element("error");
					TestStatus status = failure != null ? TestStatus.Failed : error != null ? TestStatus.Error : TestStatus.Succeeded;
					XElement problem = failure ?? error;
					string message = problem == null ? string.Empty : (string)problem.Attribute("message") ?? problem.Value;
					suite.AddCase(new TestCase((string)caseElement.Attribute("name"), status, message) { Time = (string)caseElement.Attribute("time") });
				}
				list.Suites.Add(suite);
			}
			return list;
		}
	}
}

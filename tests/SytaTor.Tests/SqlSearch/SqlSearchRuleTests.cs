/*
 * Checks how the SQL Server find provider matches object names and how it builds its definition
 * search. Each search starts the host with /?, resolves IDbObjectFindProvider from the SQL
 * container and points it at a copied data file. Every result is collected as "Owner ObjectType
 * FullName". The definition test then reads the data file's command log to inspect the query that
 * was sent.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Devart.Shell;
using Devart.SytaTor;
using SytaTor.Tests.Data;
using SytaTor.Tests.FindInvalidObjects;
using Xunit;

namespace SytaTor.Tests.SqlSearch
{
	/// <summary>
	/// The SQL Server find provider (026) as the host registers it: how the text is matched with
	/// names, and the definition search's query.
	/// </summary>
	[Collection("ServiceManager")]
	public class SqlSearchRuleTests
	{
		private static List<string> Find(string dataFile, DbObjectFindParameters parameters)
		{
			var found = new List<string>();
			// RunHost runs the callback while the started host's services are available; its two
			// out values are not needed here.
			FindInvalidObjectsJobTests.RunHost(new[] { "/?" }, out _, out _, () =>
			{
				IDbObjectFindProvider provider = ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<IDbObjectFindProvider>();
				provider.ConnectionSupport = new DataConnection(new DataConnectionModel(Constants.SqlProviderId, "Data Source=standin:" + dataFile + ";Initial Catalog=Shop")).ConnectionSupport;
				// Results are added under a lock on the list, and the list is sorted afterwards,
				// so the expected arrays do not depend on the order in which results arrive.
				provider.Find(parameters, result => { lock (found) { found.Add(result.Owner + " " + result.ObjectType + " " + result.FullName); } }, CancellationToken.None);
			});
			found.Sort();
			return found;
		}

		[Fact]
		public void NamesMatchByPartIgnoringCaseUnlessAsked()
		{
			string dataFile = StandInFiles.Copy("sqlsearch.standin");
			var types = new List<string> { "Table", "View", "Procedure" };

			// A plain search matches any part of a name and ignores case, so "orders" finds both
			// Orders and vOrders.
			Assert.Equal(new[] { "Shop Table dbo.Orders", "Shop View dbo.vOrders" }, Find(dataFile, new DbObjectFindParameters("orders", ObjectSearchMode.Objects, new[] { "Shop" }, types)));
			Assert.Empty(Find(dataFile, new DbObjectFindParameters("orders", ObjectSearchMode.Objects, new[] { "Shop" }, types) { MatchCase = true }));
			// Whole-word matching drops vOrders, because there "Orders" is only part of the name.
			Assert.Equal(new[] { "Shop Table dbo.Orders" }, Find(dataFile, new DbObjectFindParameters("Orders", ObjectSearchMode.Objects, new[] { "Shop" }, types) { MatchWholeWord = true }));
			// "*" stands for any run of characters and "?" for one character, so "*Cust?mers"
			// matches both GetCustomers and Customers.
			Assert.Equal(new[] { "Shop Procedure dbo.GetCustomers", "Shop Table dbo.Customers" }, Find(dataFile, new DbObjectFindParameters("*Cust?mers", ObjectSearchMode.Objects, new[] { "Shop" }, types)));
		}

		[Fact]
		public void DefinitionSearchFiltersTheCatalogByTheDefinitionText()
		{
			string dataFile = StandInFiles.Copy("sqlsearch.standin");

			// Searching attributes for "Cust*er's" turns into the LIKE pattern N'%Cust%er''s%':
			// "*" becomes %, the quote is doubled and the text is wrapped in %.
			Find(dataFile, new DbObjectFindParameters("Cust*er's", ObjectSearchMode.Attributes, new[] { "Shop" }, new List<string> { "View", "Procedure" }));

			string query = Assert.Single(StandInFiles.ReadLog(dataFile), c => c.Contains("FROM sys.objects sysobj"));
			Assert.Contains("WHERE OBJECT_DEFINITION(found.[object_id]) LIKE N'%Cust%er''s%'", query);
			// The View and Procedure types expand to the catalog type codes 'RF', 'P', 'PC', 'X'
			// and 'V'.
			Assert.Contains("sysobj.type in ('RF', 'P', 'PC', 'X', 'V')", query);
		}
	}
}

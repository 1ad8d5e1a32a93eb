/*
 * Exercises the SQL completion member list against a copied sqlcomplete.standin database whose
 * catalogue is Db. One test drives the full GUI path: it opens a SQL document, sends Ctrl+Space
 * through the protected OnKeyDown by reflection and commits an item. The other tests call
 * MemberListProvider directly, with a container filled only by the SQL Server completion module.
 * The expected lists show what appears after FROM and after EXEC, how a qualifier narrows the list
 * and how synonyms point to their targets.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Features.MemberList;
using SytaTor.Tests.Data;
using SytaTor.Tests.FindInvalidObjects;
using SytaTor.Tests.Gui;
using Xunit;

namespace SytaTor.Tests.SqlComplete
{
	/// <summary>
	/// The member list of a SQL document on the SQL Server stand-in (Ctrl+Space), the
	/// kinds the context factory gives each place, synonyms resolved to their targets and the
	/// default schema inserted on request.
	/// </summary>
	[Collection("ServiceManager")]
	public class CompletionTests
	{
		private static DataConnectionModel StandIn(string dataFile)
		{
			return new DataConnectionModel(Constants.SqlProviderId, "Data Source=standin:" + dataFile + ";Initial Catalog=Db");
		}

		[Fact]
		public void CtrlSpaceAfterFromListsTheSourcesOfRowsOfTheDatabase()
		{
			string dataFile = StandInFiles.Copy("sqlcomplete.standin", "SqlComplete");
			List<string> items = null;
			string textAfterCommit = null;

			GuiHostRunner.Run(mainWindow =>
			{
				IOpenDocumentProvider documents = ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<IOpenDocumentProvider>();
				// Result blocks until the document is open; DoEvents lets the editor finish
				// loading before the caret goes to the end of the text.
				var document = (SqlDocument)documents.OpenSqlDocumentAsync("SELECT * FROM ", StandIn(dataFile), "Db").Result;
				Application.DoEvents();
				document.Select(document.TextLength, 0);
				// OnKeyDown is protected, so reflection invokes it with Ctrl+Space as if the keys
				// were pressed.
				typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(document, new object[] { new KeyEventArgs(Keys.Control | Keys.Space) });
				Application.DoEvents();

				// Single() requires exactly one member list open under the main window.
				MemberListBox list = EditionGuiHost.Descendants(mainWindow).OfType<MemberListBox>().Single();
				items = list.Items.Cast<MemberListItem>().Select(i => i.Text).ToList();
				list.SelectedItem = list.Items.Cast<MemberListItem>().First(i => i.Text == "dbo.Orders");
				list.Commit();
				textAfterCommit = document.Text;
			});

			Assert.Equal(new[] { "audit", "Db", "dbo", "dbo.Customers", "dbo.Orders", "dbo.sOrders", "dbo.tvfOrders", "dbo.vOrders", "master", "sales", "sales.Regions", "sales.sRegions" }, items);
			// Committing dbo.Orders inserts only Orders, without the schema.
			Assert.Equal("SELECT * FROM Orders", textAfterCommit);
		}

		[Fact]
		public void ExecListsProceduresAndIncludeDefaultSchemaInsertsDbo()
		{
			MemberList afterExec = GetMemberList("EXEC ", false);
			MemberList afterQualifier = GetMemberList("SELECT * FROM sales.", true);
			MemberList withSchema = GetMemberList("SELECT * FROM Or", true);

			// After EXEC the only object listed is dbo.GetCustomers, and the items are sorted
			// case-insensitively.
			Assert.Equal(new[] { "Db", "dbo", "dbo.GetCustomers", "master", "sales", "audit" }.OrderBy(n => n, System.StringComparer.OrdinalIgnoreCase), afterExec.Items.Select(i => i.Text));
			// After the sales. qualifier the insert text drops the schema.
			Assert.Equal(new[] { "Regions", "sRegions" }, afterQualifier.Items.Select(i => i.InsertText));
			Assert.Equal(new[] { "dbo.Orders" }, withSchema.Items.Select(i => i.InsertText));
			// The typed prefix Or is replaced: Start is 14, the length of SELECT * FROM with its
			// trailing space, and Length 2 covers Or.
			Assert.Equal("SELECT * FROM ".Length, withSchema.Start);
			Assert.Equal(2, withSchema.Length);
		}

		[Fact]
		public void SynonymsResolveToTheirTargetsAlsoInTheirOwnSchema()
		{
			MemberList list = GetMemberList("SELECT * FROM ", false);

			var sOrders = (IDeclarationReference)list.Items.Single(i => i.Text == "dbo.sOrders").Declaration;
			var sRegions = (IDeclarationReference)list.Items.Single(i => i.Text == "sales.sRegions").Declaration;
			Assert.Same(list.Items.Single(i => i.Text == "dbo.Orders").Declaration, sOrders.ReferencedDeclaration);
			// "Regions" names no table of the default schema dbo; the synonym's own schema has it.
			Assert.Same(list.Items.Single(i => i.Text == "sales.Regions").Declaration, sRegions.ReferencedDeclaration);
			Assert.Equal(DeclarationType.Table, sRegions.ReferencedDeclaration.Type);
		}

		private static MemberList GetMemberList(string text, bool includeDefaultSchema)
		{
			string dataFile = StandInFiles.Copy("sqlcomplete.standin", "SqlComplete");
			// A bare container holding only the SQL Server completion registration, with no host
			// started.
			var container = new IocContainer();
			new Devart.SytaTor.SqlComplete.Core.SqlServer.IocModuleRegistration().Register(container);
			IDataConnectionSupport connection = new DataConnection(StandIn(dataFile)).ConnectionSupport;
			// The connection is opened before the provider runs and closed in finally, even when
			// GetMemberList throws.
			connection.Open();
			try
			{
				// The caret position passed is the end of the text.
				return new MemberListProvider(container).GetMemberList(text, text.Length, connection, "Db", includeDefaultSchema);
			}
			finally
			{
				connection.Close();
			}
		}
	}
}

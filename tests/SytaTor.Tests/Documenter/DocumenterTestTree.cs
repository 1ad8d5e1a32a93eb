/*
 * Builds by hand the tree the documentation generators walk: Root named Project with a cover page,
 * then Servers, server standin, Databases, database Shop, and below it Tables with dbo.Orders and
 * Views with dbo.OrderTotals. Every child list is a DocModelCollection held in an
 * IncludableProperty on its owner, made by Collection, and table columns come from Column. Tests
 * elsewhere depend on this exact shape, such as the eight models progress counts and the
 * Servers/standin/Databases/Shop folder chain of page paths.
 */
using System.Collections.Generic;
using Devart.SytaTor.Documenter;

namespace SytaTor.Tests.Documenter
{
	/// <summary>
	/// A documentation tree as the catalog load gives it for one server with one database
	/// (Shop), a table (dbo.Orders, two columns, a script and a permission) and a view.
	/// </summary>
	internal static class DocumenterTestTree
	{
		public static DocModel Create()
		{
			var root = new DocModel("Root") { Name = "Project" };
			// The cover is added as a property rather than a member; its Title is what the start
			// page and the PDF title show.
			var cover = new GenerationModel { Owner = root, Included = true, Title = "Shop documentation", Description = "The Shop database.", Author = "QA", Copyright = "Example Ltd" };
			root.AddProperty(new Property("CoverPage", cover, PresentationType.Property, false, "Cover Page"));
			var servers = new DocModelCollection("Servers", "Servers") { Owner = root };
			root.AddMember(new IncludableProperty("Servers", servers, PresentationType.List, false, "Servers"));

			var server = new DocModel("Server") { Name = "standin" };
			servers.Add(server);
			var databases = Collection(server, "Databases");
			var database = new DocModel("Database") { Name = "Shop" };
			databases.Add(database);

			var tables = Collection(database, "Tables");
			var table = new DocModel("Table") { Name = "dbo.Orders" };
			tables.Add(table);
			table.AddProperty(new IncludableProperty("DatabaseOwner", "dbo", PresentationType.Text, DocumenterSR.PropertyNameOwner));
			table.AddProperty(new IncludableProperty("RowCount", 2, PresentationType.String, "Row Count"));
			table.AddMember(new IncludableProperty("Description", "The orders of the shop.", PresentationType.Rtf, "Description"));
			// Columns is a grid of two column models, one not nullable and one nullable, whose
			// second row appears in Markdown as "|customer|nvarchar(50)|".
			table.AddMember(new IncludableProperty("Columns", new IncludableList<IDocModel> { Column(table, "id", "int", false), Column(table, "customer", "nvarchar(50)", true) }, PresentationType.Grid, true, DocumenterSR.PropertyNameColumns));
			// The script spans several CRLF lines and ends a line with a comment, giving the
			// colouring keywords, types and a comment to handle.
			table.AddMember(new IncludableProperty("SqlScript", "CREATE TABLE dbo.Orders (\r\n  id int NOT NULL,\r\n  customer nvarchar(50) NULL -- who ordered\r\n)", PresentationType.Script, true, DocumenterSR.PropertyNameSqlScript));
			var permission = new DocModel("Permission") { Name = "SELECT" };
			permission.AddProperty(new IncludableProperty("Grantee", "reporting", PresentationType.String, "Grantee"));
			permission.AddProperty(new IncludableProperty("Permission", "SELECT", PresentationType.String, DocumenterSR.PropertyNamePermission));
			// The permissions list is keyed by DocModel.PropertyName.Permissions, the member the
			// permissions test leaves out.
			table.AddMember(new IncludableProperty(DocModel.PropertyName.Permissions, new IncludableList<IDocModel> { permission }, PresentationType.SubModelArray, true, DocumenterSR.PropertyNamePermissions));

			var views = Collection(database, "Views");
			var view = new DocModel("View") { Name = "dbo.OrderTotals" };
			views.Add(view);
			// The view's one-line script is long, and the 'test%' literal near its end is what the
			// HTML test expects to find whole.
			view.AddMember(new IncludableProperty("SqlScript", "CREATE VIEW dbo.OrderTotals AS SELECT customer, MIN(placed) AS first_order FROM dbo.Orders WHERE customer NOT LIKE 'test%' GROUP BY customer", PresentationType.LargeText, true, DocumenterSR.PropertyNameSqlScript));
			// DependsOn holds the table model itself, which gives the view page its link to the
			// dbo.Orders page.
			view.AddMember(new IncludableProperty("DependsOn", new List<IDocModel> { table }, PresentationType.UsingList, true, "Depends On"));
			return root;
		}

		private static DocModelCollection Collection(DocModel owner, string name)
		{
			// The collection is named after its member and owned by owner, and it is hung on owner
			// in the same step, keeping the owner chain that page folders follow complete.
			var collection = new DocModelCollection(name, name) { Owner = owner };
			owner.AddMember(new IncludableProperty(name, collection, PresentationType.List, false, name));
			return collection;
		}

		private static IDocModel Column(DocModel table, string name, string type, bool nulls)
		{
			var column = new DocModel("Column") { Name = name, Owner = table };
			// The Name property is made visible so it shows as a grid column next to DataType and
			// Nulls.
			column.GetProperty("Name").Visible = true;
			column.AddProperty(new IncludableProperty("DataType", type, PresentationType.String, "Data Type"));
			column.AddProperty(new IncludableProperty("Nulls", nulls, PresentationType.String, DocumenterSR.PropertyNameNulls));
			return column;
		}
	}
}

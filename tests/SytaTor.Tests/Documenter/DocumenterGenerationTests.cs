/*
 * Tests of the documentation generation in the command-line host, one per output format. Each test
 * gets the SQL Server container and a fresh folder from DocumenterHost.Run and builds a model tree
 * with DocumenterTestTree.Create, adding to it where a case needs more. It hands the tree to
 * Generate, which runs DocumentationRunner to completion. The test then reads the files written
 * under the folder: HTML and Markdown write a page tree, while PDF writes a single file.
 */
using System.IO;
using System.Linq;
using System.Text;
using Devart.Shell;
using Devart.SytaTor.Documenter;
using Devart.SytaTor.Documenter.GenerationManager;
using Xunit;

namespace SytaTor.Tests.Documenter
{
	/// <summary>
	/// The generation the "document" verb runs once the catalog is loaded (DocumentationRunner
	/// over GenerationProcessor), in the command-line host, for each output format.
	/// </summary>
	[Collection("ServiceManager")]
	public class DocumenterGenerationTests
	{
		/// <summary>
		/// Builds GenerationOptions from the format, the folder (Path) and the output name, and
		/// collects the progress messages in a RecordingOutput that it returns for assertions.
		/// </summary>
		private static RecordingOutput Generate(IIocContainer container, DocModel root, FileFormat format, string folder, string output)
		{
			var recording = new RecordingOutput();
			var options = new GenerationOptions { FileFormat = format, Path = folder, Output = output };
			// Wait blocks until generation ends, so every file exists when Generate returns; a
			// failed task throws AggregateException here and fails the test.
			new DocumentationRunner(container).RunAsync(root, options, new ProgressProvider("Generating", recording)).Wait();
			return recording;
		}

		[Fact]
		public void HtmlWritesMainTreeStartAndObjectPages()
		{
			DocumenterHost.Run((container, folder) =>
			{
				RecordingOutput output = Generate(container, DocumenterTestTree.Create(), FileFormat.Html, folder, "Docs");

				string docs = Path.Combine(folder, "Docs");
				// The message lists the progress lines and every file under the folder, so a
				// failure shows what was written instead of main.html.
				Assert.True(File.Exists(Path.Combine(docs, "main.html")), string.Join("\n", output.Lines) + string.Join("\n", Directory.GetFiles(folder, "*", SearchOption.AllDirectories)));
				Assert.True(File.Exists(Path.Combine(docs, "treeview.html")), "treeview.html");
				Assert.True(File.Exists(Path.Combine(docs, "startpage.html")), "startpage.html");
				Assert.True(File.Exists(Path.Combine(docs, "main.css")), "main.css");
				// One page per model, in the folders of its owners.
				string tablePage = Path.Combine(docs, "Servers", "standin", "Databases", "Shop", "Tables", "dbo.Orders.html");
				Assert.True(File.Exists(tablePage), string.Join("\n", Directory.GetFiles(docs, "*", SearchOption.AllDirectories)));
				string table = File.ReadAllText(tablePage);
				Assert.Contains("customer", table);
				Assert.Contains("nvarchar(50)", table);
				Assert.Contains("The orders of the shop.", table);
				Assert.Contains("<font color=\"#0000ff\">CREATE</font>", table);
				Assert.Contains(DocumenterSR.PropertyNamePermissions, table);
				Assert.Contains("Example Ltd", table);
				string view = File.ReadAllText(Path.Combine(docs, "Servers", "standin", "Databases", "Shop", "Views", "dbo.OrderTotals.html"));
				// The view page sits in Docs/Servers/standin/Databases/Shop/Views, so five "../"
				// steps climb back to Docs before descending to the table page.
				Assert.Contains("href=\"../../../../../Servers/standin/Databases/Shop/Tables/dbo.Orders.html\"", view);
				// The view's string literal starts where its line is full; it goes whole onto the next line.
				Assert.Contains("'test%'", SqlDocumenterCommandLineTests.Text(view));
				Assert.Contains("dbo.Orders.html", File.ReadAllText(Path.Combine(docs, "treeview.html")));
				Assert.Contains("startpage.html", File.ReadAllText(Path.Combine(docs, "main.html")));
				Assert.Contains("Shop documentation", File.ReadAllText(Path.Combine(docs, "startpage.html")));
				// A progress line ending in "100.00%" shows that the run reported completion
				// through the ProgressProvider.
				Assert.Contains(output.Lines, l => l.EndsWith("100.00%"));
			});
		}

		[Fact]
		public void MarkdownWritesLinkedPages()
		{
			DocumenterHost.Run((container, folder) =>
			{
				Generate(container, DocumenterTestTree.Create(), FileFormat.Markdown, folder, "Md");

				string docs = Path.Combine(folder, "Md");
				string tablePage = Path.Combine(docs, "Servers", "standin", "Databases", "Shop", "Tables", "dbo.Orders.md");
				Assert.True(File.Exists(tablePage), string.Join("\n", Directory.GetFiles(docs, "*", SearchOption.AllDirectories)));
				string table = File.ReadAllText(tablePage);
				Assert.Contains("|customer|nvarchar(50)|", table);
				Assert.Contains("```SQL", table);
				Assert.Contains("> The orders of the shop.", table);
				string view = File.ReadAllText(Path.Combine(docs, "Servers", "standin", "Databases", "Shop", "Views", "dbo.OrderTotals.md"));
				// Markdown links are relative to the page's own folder; Views and Tables are
				// siblings under Shop, so one "../" is enough.
				Assert.Contains("(../Tables/dbo.Orders.md)", view);
				// Every relative link of every page names a file that was written.
				foreach (string page in Directory.GetFiles(docs, "*.md", SearchOption.AllDirectories))
				{
					// The pattern takes only targets ending in ".md" with no "#", so links with
					// fragments are skipped; "%20" is turned back into a space to match the name
					// on disk.
					foreach (System.Text.RegularExpressions.Match link in System.Text.RegularExpressions.Regex.Matches(File.ReadAllText(page), @"\]\(([^)#]+\.md)\)"))
						Assert.True(File.Exists(Path.GetFullPath(Path.Combine(Path.GetDirectoryName(page), link.Groups[1].Value.Replace("%20", " ")))), page + " -> " + link.Groups[1].Value);
				}
				Assert.Contains("standin", File.ReadAllText(Path.Combine(docs, "main.md")));
			});
		}

		[Fact]
		public void MarkdownTablesKeepEachCellUnderItsHeader()
		{
			DocumenterHost.Run((container, folder) =>
			{
				DocModel root = DocumenterTestTree.Create();
				// Reaches the first database of the first server: the Servers collection, then
				// that server's Databases member value.
				var database = (DocModel)((DocModelCollection)root.GetMemberValue<DocModelCollection>("Servers")[0].GetMember("Databases").Value)[0];
				// A table that has no description yet.
				var customers = new DocModel("Table") { Name = "dbo.Customers" };
				// The description has a null value, which is the case behind the empty cell
				// checked in Tables.md.
				customers.AddMember(new IncludableProperty("Description", null, PresentationType.Rtf, "Description"));
				// A column whose first value is a block of text, which a table leaves out.
				var column = new DocModel("Column") { Name = "name" };
				// The Name property is made visible so that it becomes the first grid column.
				column.GetProperty("Name").Visible = true;
				column.AddProperty(new IncludableProperty("Note", "the full name", PresentationType.Text, "Note"));
				column.AddProperty(new IncludableProperty("DataType", "nvarchar(100)", PresentationType.String, "Data Type"));
				customers.AddMember(new IncludableProperty("Columns", new IncludableList<IDocModel> { column }, PresentationType.Grid, true, DocumenterSR.PropertyNameColumns));
				database.GetMemberValue<DocModelCollection>("Tables").Add(customers);

				Generate(container, root, FileFormat.Markdown, folder, "Md");

				string tables = File.ReadAllText(Path.Combine(folder, "Md", "Servers", "standin", "Databases", "Shop", "Tables", "Tables.md"));
				// The trailing "||" is the empty description cell, so the row keeps as many cells
				// as the header.
				Assert.Contains("|[dbo.Customers](dbo.Customers.md)||", tables);
				string page = File.ReadAllText(Path.Combine(folder, "Md", "Servers", "standin", "Databases", "Shop", "Tables", "dbo.Customers.md"));
				// The Note value is Text and stays out of the grid, so the grid has two columns,
				// Name and Data Type, and the row's cells line up under them.
				Assert.Contains(string.Join(System.Environment.NewLine, "|Name|Data Type|", "|---|---|", "|name|nvarchar(100)|"), page);
			});
		}

		[Fact]
		public void PdfWritesOneFileNamingTheObjects()
		{
			DocumenterHost.Run((container, folder) =>
			{
				Generate(container, DocumenterTestTree.Create(), FileFormat.Pdf, folder, "Shop");

				string[] files = Directory.GetFiles(folder, "*", SearchOption.AllDirectories);
				// PDF output is one file named from Output ("Shop" becomes Shop.pdf), with no page
				// folders.
				Assert.Single(files);
				Assert.Equal("Shop.pdf", Path.GetFileName(files[0]));
				byte[] bytes = File.ReadAllBytes(files[0]);
				// ISO-8859-1 maps each byte to exactly one char, so the binary file becomes a
				// string that regular expressions can search byte for byte.
				string text = Encoding.GetEncoding("ISO-8859-1").GetString(bytes);
				Assert.StartsWith("%PDF", text);
				// Each model's page is a bookmark; PDF writes bookmark titles as UTF-16 hex.
				var titles = System.Text.RegularExpressions.Regex.Matches(text, @"/Title<FEFF([0-9A-F]*)>").Cast<System.Text.RegularExpressions.Match>()
					.Select(m => Encoding.BigEndianUnicode.GetString(Enumerable.Range(0, m.Groups[1].Value.Length / 2).Select(i => System.Convert.ToByte(m.Groups[1].Value.Substring(i * 2, 2), 16)).ToArray()))
					.ToList();
				// The titles come from hex pairs read as big-endian UTF-16; the FEFF marker lies
				// outside the captured group.
				Assert.Contains("dbo.Orders", titles);
				Assert.Contains("dbo.OrderTotals", titles);
				// The document title is matched as a plain literal string in the raw text, not in
				// hex.
				Assert.Contains("/Title(Shop documentation)", text);
			});
		}
	}
}

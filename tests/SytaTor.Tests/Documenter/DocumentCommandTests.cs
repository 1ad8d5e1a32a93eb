/*
 * Runs the document verb end to end through SqlDocumenterCommandLineTests.Run and
 * CommandLineRun.Run, then checks the files written to disk and the process exit code. The
 * Markdown and PDF tests pass only a format switch and inspect the Docs folder or the single PDF
 * file. The project test copies the standin data file and writes a .ddoc whose STANDIN text is
 * replaced by that copy's path, then reads the data file's query log. The last two tests check the
 * exit codes for a connection that cannot be opened and for no connection at all.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using SytaTor.Tests.Data;
using SytaTor.Tests.Shell;
using Xunit;

namespace SytaTor.Tests.Documenter
{
	/// <summary>
	/// The other outputs of the "document" verb through the command-line host on the SQL Server
	/// stand-in (shopcatalog.standin), read by the SQL Server add-in's readers: Markdown, PDF, a
	/// .ddoc project, and the exit codes of a missing or unreachable connection.
	/// </summary>
	[Collection("ServiceManager")]
	public class DocumentCommandTests
	{
		[Fact]
		public void MarkdownWritesLinkedPagesOfTheTableAndView()
		{
			string folder, dataFile, output;

			// Run hands back the working folder, the copied data file and the host's console text;
			// only the folder and output are used here.
			int exitCode = SqlDocumenterCommandLineTests.Run(out folder, out dataFile, out output, "/format:Markdown");

			// Passing output as the message puts the host's console text into the failure report
			// whenever the exit code is not zero.
			Assert.True(exitCode == 0, output);
			string docs = Path.Combine(folder, "Docs");
			string table = File.ReadAllText(Directory.GetFiles(docs, "Orders.md", SearchOption.AllDirectories).Single());
			Assert.Contains("|customer|", table);
			Assert.Contains("nvarchar(50)", table);
			Assert.Contains("```SQL", table);
			// The link to the view may be on main.md or on any other page, so all pages are joined
			// and searched as one string.
			Assert.Contains("OrderTotals.md", File.ReadAllText(Path.Combine(docs, "main.md")) + string.Join("", Directory.GetFiles(docs, "*.md", SearchOption.AllDirectories).Select(File.ReadAllText)));
			foreach (string page in Directory.GetFiles(docs, "*.md", SearchOption.AllDirectories))
			{
				// The pattern captures the target of each Markdown link ending in .md, skipping
				// anchors (#) and stopping at the closing parenthesis:
				// "](../Tables/dbo.Orders.md)" gives "../Tables/dbo.Orders.md", which is unescaped
				// (%20 and the like) and resolved against the page's own folder.
				foreach (Match link in Regex.Matches(File.ReadAllText(page), @"\]\(([^)#]+\.md)\)"))
					Assert.True(File.Exists(Path.GetFullPath(Path.Combine(Path.GetDirectoryName(page), Uri.UnescapeDataString(link.Groups[1].Value)))), page + " -> " + link.Groups[1].Value);
			}
		}

		[Fact]
		public void PdfWritesOneFileNamingTheTableAndView()
		{
			string folder, dataFile, output;

			int exitCode = SqlDocumenterCommandLineTests.Run(out folder, out dataFile, out output, "/format:Pdf");

			Assert.True(exitCode == 0, output);
			string pdf = Directory.GetFiles(folder, "*.pdf", SearchOption.AllDirectories).Single();
			// ISO-8859-1 maps every byte to one char, so the binary PDF becomes a string of the
			// same length that the regexes can scan without decoding errors.
			string text = Encoding.GetEncoding("ISO-8859-1").GetString(File.ReadAllBytes(pdf));
			Assert.StartsWith("%PDF", text);
			// Bookmark titles appear as /Title<FEFF...> hex; the digits after the FEFF byte-order
			// mark are split into byte pairs, so "004F" becomes bytes 0x00 and 0x4F, and decoded
			// as big-endian UTF-16 to "O".
			var titles = Regex.Matches(text, @"/Title<FEFF([0-9A-F]*)>").Cast<Match>()
				.Select(m => Encoding.BigEndianUnicode.GetString(Enumerable.Range(0, m.Groups[1].Value.Length / 2).Select(i => Convert.ToByte(m.Groups[1].Value.Substring(i * 2, 2), 16)).ToArray()))
				.ToList();
			Assert.Contains("Orders", titles);
			Assert.Contains("OrderTotals", titles);
		}

		[Fact]
		public void ProjectFileSelectsTheConnectionFormatAndOutput()
		{
			string dataFile = StandInFiles.Copy("shopcatalog.standin", "Documenter");
			string folder = Path.GetDirectoryName(dataFile);
			string project = Path.Combine(folder, "shop.ddoc");
			// Every occurrence of STANDIN in the shipped shopcatalog.ddoc is replaced by the
			// copy's path, so the project reads this test's own data file.
			File.WriteAllText(project, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Documenter", "shopcatalog.ddoc")).Replace("STANDIN", dataFile));
			string output, error;

			int exitCode = CommandLineRun.Run(new[] { "/document", "/projfile:" + project }, out output, out error);

			Assert.True(exitCode == 0, output + error);
			// The folder checked here is the one the project file selects, taken relative to the
			// project's own folder.
			string docs = Path.Combine(folder, "out", "ShopDocs");
			string table = File.ReadAllText(Directory.GetFiles(docs, "Orders.md", SearchOption.AllDirectories).Single());
			Assert.Contains("|customer|", table);
			// The data file's query log shows the catalog was really read over the project's
			// connection, not only that pages exist.
			Assert.Contains("FROM sys.tables o WITH(NOLOCK)", string.Join("\n", StandInFiles.ReadLog(dataFile)));
		}

		[Fact]
		public void ConnectionThatCannotBeOpenedEndsWithExitCode40()
		{
			string folder = Path.GetDirectoryName(StandInFiles.Copy("shopcatalog.standin", "Documenter"));
			string output, error;

			// The connection names none.standin, a file that Copy never created, so opening it
			// fails.
			int exitCode = CommandLineRun.Run(new[] { "/document", "/connection:Data Source=standin:" + Path.Combine(folder, "none.standin"), "/path:" + folder }, out output, out error);

			Assert.Equal(40, exitCode);
		}

		[Fact]
		public void NoConnectionEndsWithExitCode15()
		{
			string folder = Path.GetDirectoryName(StandInFiles.Copy("shopcatalog.standin", "Documenter"));
			string output, error;

			// Neither /connection nor /projfile is given, only the output path.
			int exitCode = CommandLineRun.Run(new[] { "/document", "/path:" + folder }, out output, out error);

			Assert.Equal(15, exitCode);
		}
	}
}

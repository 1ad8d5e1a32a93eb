/*
 * Tests VaultLib's merge and diff code on small LF files written by Make. _test_merge and
 * _do_merge take the original, mine and theirs files and return an SGD_MergeResult, along with a
 * conflict count or a merged file. The marker test calls the private three-way diff through
 * reflection and passes its result to svn_diff3_file_output. DiffList writes a normal diff, and
 * FileOfLines rewrites a file with a chosen line ending.
 */
using System;
using System.IO;
using VaultLib;
using Xunit;

namespace SytaTor.Tests.Vault
{
	/// <summary>
	/// Three-way merge and two-way diff of VaultLib, on small files made here.
	/// </summary>
	public class VaultMergeDiffTests : IDisposable
	{
		private readonly string _dir;

		public VaultMergeDiffTests()
		{
			_dir = Path.Combine(Path.GetTempPath(), "vaultmerge_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(_dir);
		}

		public void Dispose()
		{
			try { Directory.Delete(_dir, true); } catch { }
		}

		private string Make(string name, params string[] lines)
		{
			string path = Path.Combine(_dir, name);
			// Every line, including the last, ends in \n.
			File.WriteAllText(path, string.Join("\n", lines) + "\n");
			return path;
		}

		[Fact]
		public void DoMerge_TwoSidesChangingDifferentLines_GivesBothChanges()
		{
			string orig = Make("o.txt", "a", "b", "c", "d");
			string mine = Make("m.txt", "a", "B", "c", "d");
			string theirs = Make("l.txt", "a", "b", "c", "D");
			string result = Path.Combine(_dir, "r.txt");

			SGD_MergeResult res = libsgdcore_lite._do_merge(orig, mine, theirs, result, FileOfLines.EOL_LF);

			Assert.Equal(SGD_MergeResult.SGD_MergeResult_Ok_With_Changes, res);
			// Changes on separate lines combine: B comes from mine, D from theirs.
			Assert.Equal(new[] { "a", "B", "c", "D" }, File.ReadAllText(result).TrimEnd('\n').Split('\n'));
		}

		[Fact]
		public void TestMerge_SameLineChangedTwice_CountsOneConflict()
		{
			string orig = Make("o.txt", "a", "X0", "c");
			string mine = Make("m.txt", "a", "X", "c");
			string theirs = Make("l.txt", "a", "Y", "c");

			int n;
			SGD_MergeResult res = libsgdcore_lite._test_merge(orig, mine, theirs, out n);

			Assert.Equal(SGD_MergeResult.SGD_MergeResult_Conflicts, res);
			// X against Y on the same line is one conflict; _do_merge returns the same result.
			Assert.Equal(1, n);
			Assert.Equal(SGD_MergeResult.SGD_MergeResult_Conflicts, libsgdcore_lite._do_merge(orig, mine, theirs, Path.Combine(_dir, "r.txt"), FileOfLines.EOL_LF));
		}

		[Fact]
		public void TestMerge_NoChanges_IsSameAsOriginal()
		{
			string orig = Make("o.txt", "a", "b");
			int n;
			Assert.Equal(SGD_MergeResult.SGD_MergeResult_Ok_Same_As_Original, libsgdcore_lite._test_merge(orig, Make("m.txt", "a", "b"), Make("l.txt", "a", "b"), out n));
			Assert.Equal(0, n);
		}

		[Fact]
		public void FileOutput_Conflict_WritesMarkersOnTheirOwnLines()
		{
			string orig = Make("o.txt", "P");
			string mine = Make("m.txt", "P", "X");
			string theirs = Make("l.txt", "P", "Y");
			// The three-way diff that _do_merge runs first (libsgdcore_lite keeps it private).
			object[] args = { null, orig, mine, theirs, null };
			// Element 0 of args receives the diff through the out parameter and is read back from
			// the array after Invoke.
			typeof(libsgdcore_lite).GetMethod("svn_diff3_file", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, args);
			svn_diff_t diff = (svn_diff_t)args[0];

			string text;
			string outPath = Path.Combine(_dir, "out.txt");
			using (StreamWriter sw = new StreamWriter(outPath))
			{
				// Only the mine and theirs markers are passed in; the ======= separator comes from
				// the output routine.
				libsgdcore_lite.svn_diff3_file_output(sw, ref diff, FileOfLines.EOL_LF, orig, mine, theirs, null, "<<<<<<< m", ">>>>>>> l", null, false, false);
			}
			text = File.ReadAllText(outPath);

			Assert.Equal(new[] { "P", "<<<<<<< m", "X", "=======", "Y", ">>>>>>> l" }, text.TrimEnd('\n').Split('\n'));
		}

		[Fact]
		public void DiffList_OneChangedLine_WritesNormalDiff()
		{
			string left = Make("left.txt", "a", "b", "c");
			string right = Make("right.txt", "a", "B", "c");
			StringWriter sw = new StringWriter();
			sw.NewLine = "\n";

			new DiffList(left, right).Write(sw);

			Assert.Equal(new[] { "2c2", "< b", "---", "> B" }, sw.ToString().Replace("\r", "").TrimEnd('\n').Split('\n'));
		}

		[Fact]
		public void FileOfLines_SaveToFile_UsesTheChosenEol()
		{
			string src = Make("src.txt", "a", "b");
			string dst = Path.Combine(_dir, "dst.txt");
			new FileOfLines(src).SaveToFile(dst, FileOfLines.EOL_CRLF);
			// With EOL_CRLF, the LF lines are written back ending in CRLF.
			Assert.Contains("a\r\nb", File.ReadAllText(dst));
		}
	}
}

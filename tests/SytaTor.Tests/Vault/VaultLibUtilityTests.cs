/*
 * Checks VaultLib helpers without a server. They cover CRC-32 over bytes, files and streams, in
 * one pass and incrementally; disk path helpers; name validation and a path collection that skips
 * duplicates; and binary round trips of deleted-object and label-promotion records, plus user
 * options. Each instance works in its own temp directory, which is deleted on Dispose.
 */
using System;
using System.IO;
using System.Text;
using VaultLib;
using Xunit;

namespace SytaTor.Tests.Vault
{
	/// <summary>
	/// CRC-32, disk paths and names, and the binary records of VaultLib.
	/// </summary>
	public class VaultLibUtilityTests : IDisposable
	{
		private readonly string _dir;

		public VaultLibUtilityTests()
		{
			_dir = Path.Combine(Path.GetTempPath(), "vaultlib_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(_dir);
		}

		public void Dispose()
		{
			try { Directory.Delete(_dir, true); } catch { }
		}

		[Fact]
		public void Crc32_CheckString_GivesStandardValue()
		{
			byte[] data = Encoding.ASCII.GetBytes("123456789");
			string path = Path.Combine(_dir, "crc.txt");
			File.WriteAllBytes(path, data);
			FileCRC32 crc = new FileCRC32();

			// 0xCBF43926 is the standard CRC-32 check value for ASCII "123456789"; every method
			// below must produce it.
			Assert.Equal(0xCBF43926u, crc.GetCRC(data));
			Assert.Equal(0xCBF43926u, crc.GetCRC(path));
			long len;
			Assert.Equal(0xCBF43926u, crc.GetCRCAndFileLength(path, out len));
			Assert.Equal(9L, len);
			using (FileStream fs = File.OpenRead(path))
			{
				Assert.Equal(0xCBF43926u, crc.GetCRC(fs));
			}

			uint running = 0;
			RunningCRC32 r = new RunningCRC32();
			// Begin, then Compute over 4 and then 5 bytes, then End gives the same value as a
			// single pass over all 9 bytes.
			r.Begin(ref running);
			r.Compute(data, 0, 4, ref running);
			r.Compute(data, 4, 5, ref running);
			r.End(ref running);
			Assert.Equal(0xCBF43926u, running);
		}

		[Fact]
		public void FilePathUtil_RelativeAndCommonPaths()
		{
			string root = Path.Combine(_dir, "w");
			string item = Path.Combine(root, "sub", "a.txt");

			Assert.Equal(Path.Combine("sub", "a.txt"), FilePathUtil.GetRelativeDiskPath(root, item));
			Assert.True(FilePathUtil.IsAncestorOf(root, item));
			Assert.False(FilePathUtil.IsAncestorOf(item, root));
			// Joining sub with ..\x.txt resolves to x.txt directly in root.
			Assert.Equal(Path.Combine(root, "x.txt"), FilePathUtil.CombineWithParentPaths(Path.Combine(root, "sub"), ".." + Path.DirectorySeparatorChar + "x.txt"));
			// A relative base path throws FilePathUtilException.
			Assert.Throws<FilePathUtil.FilePathUtilException>(() => FilePathUtil.CombineWithParentPaths("relative", "x.txt"));
			// 1024 bytes are formatted as "1 KB"; a missing file gives a fixed message instead of
			// throwing.
			Assert.Equal("1 KB", FilePathUtil.GetFilePropertiesString(1024));
			Assert.Equal("The file's properties cannot be read.", FilePathUtil.GetFilePropertiesString(Path.Combine(_dir, "missing.txt")));
		}

		[Fact]
		public void FilePathUtil_RenameIfExists_MovesTheFileAside()
		{
			string path = Path.Combine(_dir, "keep.txt");
			File.WriteAllText(path, "x");

			// With false, the file is moved aside under another name, so exactly one file remains
			// in the directory.
			FilePathUtil.RenameIfExists(path, false);

			Assert.False(File.Exists(path));
			Assert.Single(Directory.GetFiles(_dir));
		}

		[Fact]
		public void Names_AndPathCollection()
		{
			Assert.True(AllowedCharacters.IsValidFileOrFolderName("a.txt"));
			Assert.False(AllowedCharacters.IsValidFileOrFolderName("a?b"));
			Assert.True(AllowedCharacters.IsValidLabelName("Release 1"));

			FilePathColl coll = new FilePathColl();
			Assert.True(coll.AddWithoutDuplicating(Path.Combine(_dir, "a.txt")));
			// Adding the same path again returns false and stores nothing new.
			Assert.False(coll.AddWithoutDuplicating(Path.Combine(_dir, "a.txt")));
			Assert.True(coll.Contains(Path.Combine(_dir, "a.txt")));
		}

		[Fact]
		public void Records_WriteThenRead_GiveEqualValues()
		{
			// Assertions compare Ticks, so the round trip must keep the exact time of the local
			// DateTime.
			DateTime when = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Local);
			VaultDeletedObject del = new VaultDeletedObject(1, 42, "a.txt", "$/f/a.txt", new VaultDateTime(when), 7, 9, new VaultDateTime(when.AddHours(1)));
			VaultLabelPromotion promo = new VaultLabelPromotion(5, 3, "admin", new VaultDateTime(when), "L2", "L1");
			promo.PromotionItems = new[] { new VaultLabelPromotionItem("$/f/a.txt", 42, 3, 99, 1, "a.txt") };

			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);
			// Both records are written into one stream in order and must be read back in that
			// order, using the matching Version2 read.
			del.WriteVersion2(bw);
			promo.Write(bw);
			bw.Flush();
			ms.Position = 0;
			BinaryReader br = new BinaryReader(ms);
			VaultDeletedObject del2 = new VaultDeletedObject();
			del2.ReadVersion2(br);
			VaultLabelPromotion promo2 = new VaultLabelPromotion();
			promo2.Read(br);

			Assert.Equal("$/f/a.txt", del2.FullPath);
			Assert.Equal(42L, del2.ID);
			Assert.Equal(when.Ticks, del2.DeletionDate.Ticks);
			Assert.Equal(when.AddHours(1).Ticks, del2.TxBegin.Ticks);
			Assert.Equal("L2", promo2.Label);
			Assert.Equal("admin", promo2.UserLogin);
			Assert.Equal(when.Ticks, promo2.ModDate.Ticks);
			Assert.Equal(99L, promo2.PromotionItems[0].ObjVerID);

			VaultUserOptions opts = new VaultUserOptions();
			opts.SetOption("DiffProgram", "diff");
			opts.SetOption("Retries", "3");
			// Options are stored as strings; GetOptionAsInt parses "3".
			Assert.Equal(3, opts.GetOptionAsInt("Retries"));
			Assert.Equal("diff", opts.GetOption("DiffProgram"));
		}
	}
}

using System;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;

namespace VaultLib
{
	/// <summary>
	/// Class for Path parsing.
	/// Since Path is static we can't expose our own Parent directory.
	/// These routines are case insensitive.
	/// </summary>
	public class FilePathUtil
	{
		/// <summary>
		/// Used only for File system exceptions.
		/// </summary>
		public class FilePathUtilException : ApplicationException
		{
			public FilePathUtilException(string message)
				: base(message)
			{
			}
		}

		/// <summary>
		/// Compares two disk paths, ignoring case.
		/// </summary>
		public static bool AreEqual(string path1, string path2)
		{
			// Ordinal comparison ignoring case; two nulls compare equal.
			return (path1 == path2 || String.Compare(path1, path2, true) == 0);
		}

		public static string NormalizeFolder(string folder)
		{
			string s = null;
			if (folder != null)
			{
				int i = folder.Length-1;
				if (i >= 0)
				{
					// Only one trailing separator is stripped, and the result is lower-cased, e.g.
					// "C:\\Temp\\" gives "c:\\temp"; an empty string comes back as is.
					if (folder[i] == Path.DirectorySeparatorChar)
					{
						s = folder.Substring(0, i).ToLower();
					}
					else
					{
						s = folder.ToLower();
					}
				}
				else
				{
					s = folder;
				}
			}
			return s;
		}

		public static string NormalizeFolderLeaveCase(string folder)
		{
			string s = null;
			if (folder != null)
			{
				int i = folder.Length-1;
				if (i >= 0 && folder[i] == Path.DirectorySeparatorChar)
				{
					s = folder.Substring(0, i);
				}
				else
				{
					s = folder;
				}
			}
			return s;
		}

		/// <summary>
		/// Determines if p1 is an ancestor of p2.
		/// </summary>
		public static bool IsAncestorOf(string p1, string p2)
		{
			bool b = false;
			if (!String.IsNullOrEmpty(p1) && !String.IsNullOrEmpty(p2))
			{
				p1 = NormalizeFolderLeaveCase(p1);
				int l = p1.Length;
				if (p2.Length > l)
				{
					// The separator check stops "c:\\foo" from counting as an ancestor of
					// "c:\\foobar".
					b = (AreEqual(p1, p2.Substring(0, l)) && p2[l] == System.IO.Path.DirectorySeparatorChar);
				}
			}
			return b;
		}

		/// <summary>
		/// For a given path that is not relative, and for a non-relative path for a folder, return
		/// the relative path for the given path.
		/// ex:
		///		RelativeDiskPath( "c:\\", "c:\\temp" ) returns "temp"
		///		RelativeDiskPath( "c:\\temp", "c:\\temp\\temp1" ) returns "temp1"
		/// </summary>
		public static string GetRelativeDiskPath(string folder, string item, bool useParentPaths)
		{
			if (item == null)
			{
				throw new ArgumentNullException("item");
			}

			if (folder == null)
			{
				throw new ArgumentNullException("folder");
			}

			folder = NormalizeFolderLeaveCase(folder);

			string[] dSplit = folder.Split(new char[] { System.IO.Path.DirectorySeparatorChar });
			string[] iSplit = item.Split(new char[] { System.IO.Path.DirectorySeparatorChar });
			int minLength = (int)Math.Min(dSplit.Length, iSplit.Length);

			// How many common entries do they have on the path.
			int commonLength = 0;
			for (int i = 0; i != minLength; ++i)
			{
				if (!AreEqual(dSplit[i], iSplit[i]))
				{
					break;
				}
				++commonLength;
			}

			// If not, the path is unaligned.
			if (commonLength == 0 || (!useParentPaths && commonLength != dSplit.Length))
			{
				throw new FilePathUtilException(item + " cannot be expressed relative to " + folder);
			}

			// Create our string builder.
			StringBuilder relPath = new StringBuilder(item.Length);

			// If we are relative to ourselves, we don't have to add anything.
			if (commonLength != dSplit.Length)
			{
				// How many parent folders up do we have to go.
				int parentCount = dSplit.Length - commonLength;
				// One ".." per folder component beyond the common part, e.g. folder "c:\\a\\b" and
				// item "c:\\a\\c" give "..\\c".
				for (int i = 0; i != parentCount; ++i)
				{
					relPath.Append("..");
					relPath.Append(Path.DirectorySeparatorChar);
				}
			}

			// Append the rest 
			for (int i = commonLength; i < iSplit.Length; ++i)
			{
				relPath.Append(iSplit[i]);
				if (i+1 < iSplit.Length)
				{
					relPath.Append(Path.DirectorySeparatorChar);
				}
			}

			// An item equal to the folder gives an empty string.
			return relPath.ToString();
		}

		public static string GetRelativeDiskPath(string folder, string item)
		{
			return GetRelativeDiskPath(folder, item, false);
		}

		/// <summary>
		/// Implement old stuff required.
		/// </summary>
		public static string GetDirectoryName(string path)
		{
			int folderEnd, fileNameStart;
			FindFileNameIndex(path, out folderEnd, out fileNameStart);
			return (folderEnd < 0) ? String.Empty : path.Substring(0, folderEnd);
		}

		/// <summary>
		/// For example,
		/// C:\x\y\z and C:\x\y\a would yield C:\x\y
		/// </summary>
		public static string GetCommonRoot(string path1, string path2)
		{
			string[] split1 = path1.Split(new char[] { System.IO.Path.DirectorySeparatorChar });
			string[] split2 = path2.Split(new char[] { System.IO.Path.DirectorySeparatorChar });
			int minLength = (int)Math.Min(split1.Length, split2.Length);

			StringBuilder mixedRoot = new StringBuilder();
			// Components come from path1, so the result keeps path1's casing.
			for (int i = 0; i != minLength; ++i)
			{
				if (!AreEqual(split1[i], split2[i]))
				{
					break;
				}
				if (i > 0)
				{
					mixedRoot.Append(System.IO.Path.DirectorySeparatorChar);
				}
				mixedRoot.Append(split1[i]);
			}
			return mixedRoot.ToString();
		}

		public static string GetExtension(string fileName)
		{
			// Searches the whole string, so a dot in a folder name counts when the file name has
			// none; a trailing dot gives an empty string.
			int dot = fileName.LastIndexOf('.');
			if (dot < 0)
			{
				return null;
			}
			return fileName.Substring(dot+1);
		}

		private static void FindFileNameIndex(string path, out int folderEnd, out int fileNameStart)
		{
			folderEnd = path.LastIndexOf(Path.DirectorySeparatorChar);

			// Fixup the GetDirectoryPath so that //foo/bar returns //foo/ and not //
			// Note that if we have a single backslash at the front "/bar", we return ""
			if (folderEnd > 0 && !Misc.stringIsBlank(path) && (path[0] == Path.DirectorySeparatorChar))
			{
				// For a leading-separator path, a previous separator before index 2 means only a
				// UNC share or root remains, so the whole path is kept as the folder.
				int prevSlash = path.LastIndexOf(Path.DirectorySeparatorChar, folderEnd-1);
				if (prevSlash < 2)
				{
					folderEnd = path.Length;
				}
			}

			fileNameStart = Math.Min(path.Length, folderEnd+1);
			if ((folderEnd == 2) && (path[1] == System.IO.Path.VolumeSeparatorChar))
			{
				// "c:\\x" gives "c:\\" instead of "c:".
				folderEnd = 3;		// the system APIs clearly want "c:\" to have a trailing '\'
			}
		}

		public static string CombineWithParentPaths(string folder, string item)
		{
			if (Misc.stringIsBlank(folder) || !Path.IsPathRooted(folder))
			{
				throw new FilePathUtilException("Invalid disk path: " + folder);
			}
			if (Misc.stringIsBlank(item) || (item[0] == Path.DirectorySeparatorChar))
			{
				throw new FilePathUtilException("Invalid relative disk path: " + item);
			}

			// NormalizeFolder lower-cases both parts, so the combined path loses its original
			// casing.
			folder = NormalizeFolder(folder);

			string[] fparts = folder.Split(new char[] { System.IO.Path.DirectorySeparatorChar });
			string[] sparts = NormalizeFolder(item).Split(new char[] { System.IO.Path.DirectorySeparatorChar });

			int parentCount = 0;
			// Only leading ".." parts climb; e.g. folder "c:\\a\\b" and item "..\\c" give
			// "c:\\a\\c".
			for (int i = 0; (i < sparts.Length && sparts[i] == ".."); ++i)
			{
				++parentCount;
			}

			// Copy our trunk, leaving out what we are going to splice.
			StringBuilder tempPath = new StringBuilder();
			for (int i = 0; (i < fparts.Length - parentCount); ++i)
			{
				if (i > 0)
				{
					tempPath.Append(Path.DirectorySeparatorChar);
				}
				tempPath.Append(fparts[i]);
			}

			// We are inserting from the parentCount index (ignoring the .. since we are combining paths)
			for (int i = parentCount; i < sparts.Length; ++i)
			{
				// A ".." after ordinary components is rejected rather than resolved.
				if (sparts[i] == "..")
				{
					throw new FilePathUtilException("Invalid relative disk path: " + item);
				}
				tempPath.Append(Path.DirectorySeparatorChar);
				tempPath.Append(sparts[i]);
			}

			return tempPath.ToString();
		}

		/// <summary>
		/// Renames a given file or folder (indicated by isFolder) if the file/folder exists.
		/// Resulting name will be path - Renamed by Vault(N) where N is an optional index to
		/// prevent name collisions within the parent directory.
		/// </summary>
		public static void RenameIfExists(string path, bool isFolder)
		{
			uint index = 0;
			if (isFolder)
			{
				if (!Directory.Exists(path))
				{
					return;
				}

				string renamedPath;
				do
				{
					++index;
					// Folders get "(N)" from 1 upward, e.g. "src" becomes "src(1)" and then
					// "src(2)".
					renamedPath = string.Format("{0}({1})", path, index);
				} while (Directory.Exists(renamedPath));

				// This should never throw because of our checks above.
				Directory.Move(path, renamedPath);
			}
			else
			{
				if (!File.Exists(path))
				{
					return;
				}

				string parent = System.IO.Path.GetDirectoryName(path);
				string name = System.IO.Path.GetFileNameWithoutExtension(path);
				string extension = System.IO.Path.GetExtension(path);
				
				string renamedPath;
				do
				{
					// Generate the new name.
					if (index == 0)
					{
						// The first try has no index; later tries use 1, 2 and so on, before the
						// extension.
						renamedPath = Path.Combine(parent, String.Format("{0} - Renamed by {1}{2}", name, Brander.ProductName, extension));
					}
					else
					{
						renamedPath = Path.Combine(parent, String.Format("{0} - Renamed by {1} ({2}){3}", name, Brander.ProductName, index, extension));
					}
					++index;
				} while (File.Exists(renamedPath));

				// This should never throw because of our checks above.
				File.Move(path, renamedPath);
			}
		}

		public static string GetFilePropertiesString(long fileLength)
		{
			return Misc.GetPrettyFileSize(fileLength);
		}

		public static string GetFilePropertiesString(string filePath)
		{
			string fileProperties = string.Empty;

			if (!String.IsNullOrEmpty(filePath))
			{
				try
				{
					FileInfo info = new FileInfo(filePath);
					fileProperties = VaultLib.Misc.GetPrettyFileSize(info.Length);
				}
				catch
				{
					// Any failure, missing file included, yields the localised "unreadable" text;
					// a null or empty path yields an empty string.
					System.Resources.ResourceManager resources = new System.Resources.ResourceManager("VaultLib.StringResources.VaultLib", System.Reflection.Assembly.GetExecutingAssembly());
                    fileProperties = resources.GetString("FilePropertiesUnreadable");
				}
			}

			return fileProperties;
		}

		/// <summary>
		/// To check whether a file or folder has a system name.
		/// </summary>
		public static bool IsReservedVaultSystemFolderName(string strName)
		{
			// Names are compared ignoring case, so "_SGVAULT" also counts.
			return !String.IsNullOrEmpty(strName) && (AreEqual(strName, "_sgvault") || AreEqual(strName, "_sgbak") || AreEqual(strName, ".sgvault") || AreEqual(strName, ".sgbak"));
		}
	}
}

/*
 * Pairs a file extension with the comment start and end markers used for it; the three-argument
 * constructor turns null arguments into empty strings.
 */
using System;

namespace VaultLib
{
	/// <summary>
	/// Summary description for KeywordFile.
	/// </summary>
	[Serializable]
	public class KeywordFile
	{
		public string Extension = "";
		public string CommentStart = "";
		public string CommentEnd = "";

		public KeywordFile()
		{
			Extension = "";
			CommentStart= "";
			CommentEnd = "";
		}
		public KeywordFile(string ext,string start,string end)
		{
			// A null extension keeps the empty initializer value.
			if(ext!=null)
				Extension = ext;

			if(start!=null)
				CommentStart= start;
			else
				CommentStart="";
			
			if(end!=null)
				CommentEnd = end;
			else
				CommentEnd="";
		}
	}
}

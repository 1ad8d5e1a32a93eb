using System.Collections.Generic;
using Devart.SytaTor.SqlComplete.Core.Contexts;

namespace Devart.SytaTor.SqlComplete.Core.Features.MemberList
{
	/// <summary>
	/// The suggestions for the caret's place and the part of the text a chosen one replaces.
	/// </summary>
	internal class MemberList
	{
		public MemberList(ICodeContext codeContext, IList<MemberListItem> items, int start, int length)
		{
			CodeContext = codeContext;
			Items = items;
			Start = start;
			Length = length;
		}

		public ICodeContext CodeContext { get; private set; }

		public IList<MemberListItem> Items { get; private set; }

		/// <summary>
		/// The offset of the text a chosen item replaces (the part of the name being written).
		/// </summary>
		public int Start { get; private set; }

		public int Length { get; private set; }
	}
}

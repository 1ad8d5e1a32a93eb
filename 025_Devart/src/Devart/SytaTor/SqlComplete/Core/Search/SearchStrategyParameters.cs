using System.Drawing;
using Devart.Shell.Common;
using Devart.SytaTor.SqlComplete.Core.Contexts;

namespace Devart.SytaTor.SqlComplete.Core.Search
{
	/// <summary>
	/// A search for the declarations to offer at the caret: the place, the name written there and
	/// the owners a name without them resolves in.
	/// </summary>
	internal class SearchStrategyParameters : IDeclarationSearchCriteria
	{
		public SearchStrategyParameters(ICodeContext codeContext, SearchTreeNode searchTree, string prefix, IDefaultNameMap defaultOwners, Point location)
		{
			CodeContext = codeContext;
			SearchTree = searchTree;
			Prefix = prefix ?? string.Empty;
			DefaultOwners = defaultOwners;
			Location = location;
		}

		public ICodeContext CodeContext { get; private set; }

		/// <summary>
		/// The leaf node of the name written at the caret.
		/// </summary>
		public SearchTreeNode SearchTree { get; private set; }

		public string Prefix { get; private set; }

		public IDefaultNameMap DefaultOwners { get; private set; }

		/// <summary>
		/// The caret (X = column, Y = line).
		/// </summary>
		public Point Location { get; private set; }

		public BitSet Types
		{
			get { return CodeContext.Types; }
		}
	}
}

using System.Collections.Generic;

namespace Devart.SytaTor.SqlComplete.Core.Search
{
	/// <summary>
	/// One part of the name written at the caret: "Db.dbo.Or" gives the nodes Db, dbo and the
	/// part being written, which matches any object of the place's kinds.
	/// </summary>
	internal class SearchTreeNode
	{
		public SearchTreeNode(string name, SearchTreeNode owner)
		{
			Name = name;
			Owner = owner;
		}

		/// <summary>
		/// The name of the part; null for the part being written.
		/// </summary>
		public string Name { get; private set; }

		/// <summary>
		/// The part before this one; null for the first part.
		/// </summary>
		public SearchTreeNode Owner { get; private set; }

		/// <summary>
		/// True for the part being written: any object of the place's kinds matches it.
		/// </summary>
		public bool IsAnyObjectOfType
		{
			get { return Name == null; }
		}

		/// <summary>
		/// The leaf node of a name written as its qualifier parts ("Db", "dbo") and the part being
		/// written.
		/// </summary>
		public static SearchTreeNode Build(IEnumerable<string> qualifier)
		{
			SearchTreeNode node = null;
			if (qualifier != null)
			{
				foreach (string part in qualifier)
				{
					node = new SearchTreeNode(part, node);
				}
			}
			return new SearchTreeNode(null, node);
		}
	}
}

/*
 * Keeps declarations in a list in the order added, with no duplicate check, plus a separate list
 * of queued update infos that callers read back through Updates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Devart.Shell.Common;
using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Search
{
	/// <summary>
	/// The declarations read from a database's catalogue, in the order read.
	/// </summary>
	internal class IncompletesStorage : IIncompletesStorage
	{
		private readonly List<IDeclaration> declarations = new List<IDeclaration>();

		private readonly List<DeclarationUpdateInfo> updates = new List<DeclarationUpdateInfo>();

		public IEnumerable<IDeclaration> Declarations
		{
			get { return declarations; }
		}

		/// <summary>
		/// The updates queued so far.
		/// </summary>
		public IList<DeclarationUpdateInfo> Updates
		{
			get { return updates; }
		}

		public void Add(IDeclaration declaration)
		{
			declarations.Add(declaration);
		}

		public IList<IDeclaration> Find(BitSet types, string name, IDeclaration owner)
		{
			// A linear scan that matches when the type shares a bit with types, the name equals
			// name ignoring case, and, if owner is given, Parent is that same object; it returns
			// an empty list when nothing matches.
			return declarations.Where(d => d.Type.Intersects(types)
				&& string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase)
				&& (owner == null || d.Parent == owner)).ToList();
		}

		public void AddUpdateInfo(DeclarationUpdateInfo updateInfo)
		{
			updates.Add(updateInfo);
		}
	}
}

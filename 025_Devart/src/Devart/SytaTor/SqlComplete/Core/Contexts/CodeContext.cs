using System;
using System.Collections.Generic;
using Devart.Shell.Common;
using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// A place in a script; its settings (e.g. "CreateOrAlter", "PlaceKeywordsFirst") are
	/// properties that are false/null until set. The kinds it offers are those it was made with
	/// and added, changed by the defaults set for its class and its base classes
	/// (AdjustDefaults).
	/// </summary>
	internal class CodeContext : ICodeContext
	{
		private static readonly Dictionary<Type, Adjustment> defaults = new Dictionary<Type, Adjustment>();

		private static readonly TypesTree typesTree = new TypesTree();

		private readonly Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.Ordinal);

		private BitSet types;

		private BitSet ownerTypes;

		private BitSet directOwnerTypes;

		private BitSet localTypes;

		public CodeContext(CodeContexts id)
			: this(id, null, null, null)
		{
		}

		public CodeContext(CodeContexts id, BitSet types)
			: this(id, types, null, null)
		{
		}

		public CodeContext(CodeContexts id, BitSet types, BitSet ownerTypes)
			: this(id, types, ownerTypes, null)
		{
		}

		/// <summary>
		/// directOwnerTypes restricts the owner written right before the name (a table or view
		/// before an index); the other owner kinds stay allowed further up the name.
		/// </summary>
		public CodeContext(CodeContexts id, BitSet types, BitSet ownerTypes, BitSet directOwnerTypes)
		{
			Id = id;
			this.types = types ?? new BitSet();
			this.ownerTypes = ownerTypes ?? GetDefaultOwnerTypes(this.types);
			this.directOwnerTypes = directOwnerTypes;
			localTypes = new BitSet();
		}

		public CodeContext(CodeContexts id, BitSet types, KeywordFilter keywordFilter)
			: this(id, types, null, null)
		{
			KeywordFilter = keywordFilter;
		}

		/// <summary>
		/// The relations of the declaration kinds the places use.
		/// </summary>
		public static TypesTree TypesTree
		{
			get { return typesTree; }
		}

		public CodeContexts Id { get; private set; }

		public BitSet Types
		{
			get { return Adjust(types, a => a.Types, a => a.RemovedTypes); }
		}

		public BitSet OwnersTypeFilter
		{
			get { return Adjust(ownerTypes, a => a.OwnerTypes, a => a.RemovedOwnerTypes); }
		}

		public BitSet DirectOwnersTypeFilter
		{
			get { return directOwnerTypes == null ? null : Adjust(directOwnerTypes, a => a.DirectOwnerTypes, a => null); }
		}

		/// <summary>
		/// The kinds of the script's own declarations (aliases, CTEs) the place offers.
		/// </summary>
		public BitSet LocalTypes
		{
			get { return Adjust(localTypes, a => a.LocalTypes, a => a.RemovedLocalTypes); }
		}

		public KeywordFilter KeywordFilter { get; private set; }

		public void AddType(BitSet types, BitSet ownerTypes = null)
		{
			this.types |= types;
			this.ownerTypes |= ownerTypes;
		}

		/// <summary>
		/// Offers the script's own declarations of the kinds as well.
		/// </summary>
		protected void AddLocalType(BitSet types)
		{
			localTypes |= types;
		}

		public object GetProperty(string propertyId, params object[] args)
		{
			object value;
			return propertyId != null && properties.TryGetValue(propertyId, out value) ? value : null;
		}

		public bool IsPropertySupported(string propertyId)
		{
			return propertyId != null && properties.ContainsKey(propertyId);
		}

		public void SetProperty(string propertyId, object value)
		{
			properties[propertyId] = value;
		}

		/// <summary>
		/// Changes the kinds every place of the class (and of the classes derived from it) offers;
		/// a null set changes nothing. Additions of a class are made before its removals.
		/// </summary>
		internal static void AdjustDefaults(Type contextType, bool add, BitSet types, BitSet ownerTypes, BitSet directOwnerTypes, BitSet localTypes)
		{
			lock (defaults)
			{
				Adjustment adjustment;
				if (!defaults.TryGetValue(contextType, out adjustment))
				{
					defaults.Add(contextType, adjustment = new Adjustment());
				}
				if (add)
				{
					adjustment.Types |= types;
					adjustment.OwnerTypes |= ownerTypes;
					adjustment.DirectOwnerTypes |= directOwnerTypes;
					adjustment.LocalTypes |= localTypes;
				}
				else
				{
					adjustment.RemovedTypes |= types;
					adjustment.RemovedOwnerTypes |= ownerTypes;
					adjustment.RemovedLocalTypes |= localTypes;
				}
			}
		}

		/// <summary>
		/// Schema-level objects may be qualified by a schema and a database, schemas by a database.
		/// </summary>
		private static BitSet GetDefaultOwnerTypes(BitSet types)
		{
			BitSet result = new BitSet();
			if (types.Intersects(DeclarationType.SchemaLevelObjects))
			{
				result |= DeclarationType.Schema | DeclarationType.Database;
			}
			if (types.Intersects(DeclarationType.Schema))
			{
				result |= DeclarationType.Database;
			}
			return result;
		}

		private BitSet Adjust(BitSet value, Func<Adjustment, BitSet> added, Func<Adjustment, BitSet> removed)
		{
			var hierarchy = new List<Type>();
			for (Type type = GetType(); type != null && typeof(ICodeContext).IsAssignableFrom(type); type = type.BaseType)
			{
				hierarchy.Insert(0, type);
			}
			lock (defaults)
			{
				foreach (Type type in hierarchy)
				{
					Adjustment adjustment;
					if (defaults.TryGetValue(type, out adjustment))
					{
						value = (value | added(adjustment)).Except(removed(adjustment));
					}
				}
			}
			return value;
		}

		private sealed class Adjustment
		{
			public BitSet Types;
			public BitSet OwnerTypes;
			public BitSet DirectOwnerTypes;
			public BitSet LocalTypes;
			public BitSet RemovedTypes;
			public BitSet RemovedOwnerTypes;
			public BitSet RemovedLocalTypes;
		}
	}
}

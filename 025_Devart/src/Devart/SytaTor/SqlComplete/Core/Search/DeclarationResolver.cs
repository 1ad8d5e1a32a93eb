using System;
using System.Collections.Generic;
using System.Linq;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Contexts;

namespace Devart.SytaTor.SqlComplete.Core.Search
{
	/// <summary>
	/// Resolves a reference (a synonym) to the declaration it names: the name's parts missing
	/// from it (schema, database) are the current owners of the default name map.
	/// </summary>
	internal class DeclarationResolver : IDeclarationResolver
	{
		public DeclarationResolver(IIocContainer container, ISqlCompleteEnvironmentDescriptor environment)
		{
			Container = container;
			Environment = environment;
		}

		protected IIocContainer Container { get; private set; }

		protected ISqlCompleteEnvironmentDescriptor Environment { get; private set; }

		/// <summary>
		/// The relations of the declaration kinds.
		/// </summary>
		protected TypesTree TypesTree
		{
			get { return CodeContext.TypesTree; }
		}

		public bool Resolve(IDeclaration declaration, IDefaultNameMap defaultOwners, IIncompletesStorage loader, bool force = false)
		{
			var reference = declaration as IDeclarationReference;
			if (reference != null && reference.ReferencedDeclaration != null && !force)
			{
				return true;
			}
			return ResolveInternal(declaration, defaultOwners, loader, force);
		}

		protected virtual bool ResolveInternal(IDeclaration declaration, IDefaultNameMap defaultOwners, IIncompletesStorage loader, bool force)
		{
			var reference = declaration as IDeclarationReference;
			return reference != null && FillReference(reference, defaultOwners, loader);
		}

		/// <summary>
		/// Looks the referenced name up, its missing parts taken from the default owners, and sets
		/// the declaration referred to; false when nothing fits.
		/// </summary>
		protected bool FillReference(IDeclarationReference declaration, IDefaultNameMap defaultOwners, IIncompletesStorage loader)
		{
			IList<string> parts = SplitName(declaration.ReferencedName);
			if (parts.Count == 0)
			{
				return false;
			}
			string name = parts[parts.Count - 1];
			string schemaName = parts.Count > 1 ? parts[parts.Count - 2] : defaultOwners.GetCurrentOwner(DeclarationType.Schema);
			string databaseName = parts.Count > 2 ? parts[parts.Count - 3] : defaultOwners.GetCurrentOwner(DeclarationType.Database);
			BitSet referencedType = GetReferencedType(declaration);
			BitSet sourceTypes = GetSourceTypes(referencedType);
			var candidates = new List<IDeclaration>();
			foreach (IDeclaration candidate in loader.Find(referencedType, name, null))
			{
				IDeclaration schema = candidate.Parent;
				if (schema == null || !schema.Type.Intersects(sourceTypes) || !string.Equals(schema.Name, schemaName, StringComparison.OrdinalIgnoreCase))
				{
					continue;
				}
				IDeclaration database = schema.Parent;
				if (database != null && databaseName != null && !string.Equals(database.Name, databaseName, StringComparison.OrdinalIgnoreCase))
				{
					continue;
				}
				candidates.Add(candidate);
			}
			IDeclaration result = candidates.Count == 0 ? null : GetFitDeclaration(declaration, candidates);
			if (result == null || result == declaration)
			{
				return false;
			}
			declaration.ReferencedDeclaration = result;
			return true;
		}

		/// <summary>
		/// The kinds the declaration referred to may be.
		/// </summary>
		protected virtual BitSet GetReferencedType(IDeclarationReference declaration)
		{
			return declaration.ReferencedType ?? TypesTree.TableSourceTypes | DeclarationType.Routine;
		}

		/// <summary>
		/// The candidate the reference resolves to: the first.
		/// </summary>
		protected virtual IDeclaration GetFitDeclaration(IDeclarationReference declaration, IList<IDeclaration> candidates)
		{
			return candidates.FirstOrDefault();
		}

		/// <summary>
		/// The kinds a declaration of the kinds is looked up under.
		/// </summary>
		protected virtual BitSet GetSourceTypes(BitSet type)
		{
			return TypesTree.GetSourceTypes(type);
		}

		protected static bool IntersectionMasks(BitSet first, BitSet second)
		{
			return first != null && first.Intersects(second);
		}

		/// <summary>
		/// The parts of a name written with dots, brackets or double quotes taken off.
		/// </summary>
		protected static IList<string> SplitName(string name)
		{
			var parts = new List<string>();
			if (string.IsNullOrEmpty(name))
			{
				return parts;
			}
			var part = new System.Text.StringBuilder();
			char closing = '\0';
			foreach (char c in name)
			{
				if (closing != '\0')
				{
					if (c == closing)
					{
						closing = '\0';
					}
					else
					{
						part.Append(c);
					}
				}
				else if (c == '[')
				{
					closing = ']';
				}
				else if (c == '"')
				{
					closing = '"';
				}
				else if (c == '.')
				{
					parts.Add(part.ToString());
					part.Clear();
				}
				else if (!char.IsWhiteSpace(c))
				{
					part.Append(c);
				}
			}
			parts.Add(part.ToString());
			return parts;
		}
	}
}

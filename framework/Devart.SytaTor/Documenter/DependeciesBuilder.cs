using System;
using System.Collections.Generic;
using System.Linq;
using Devart.Shell;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// Resolves the dependencies of the models of a database: a "DependsOn" member holding
	/// DocModelIdentifier items gets the models they name (or the identifier itself when none
	/// is found), and each model named gets the dependent model in its "UsedBy" member. Only
	/// the kinds listed in groupNames take part; a provider's subclass lists them.
	/// </summary>
	public class DependeciesBuilder
	{
		public const string DependsOnMember = "DependsOn";
		public const string UsedByMember = "UsedBy";

		/// <summary>
		/// The kinds (ObjectType names) whose models are looked up and resolved.
		/// </summary>
		protected readonly List<string> groupNames = new List<string>();

		private readonly IIocContainer container;

		public DependeciesBuilder(IIocContainer container)
		{
			this.container = container;
		}

		/// <summary>
		/// Resolves the dependencies of the models below the given model (e.g. a database).
		/// </summary>
		public void Build(IDocModel owner)
		{
			IDictionary<string, IList<IDocModel>> items = CollectItems(owner);
			foreach (IDocModel model in items.Values.SelectMany(list => list).ToList())
			{
				IProperty dependsOn = model.GetMember(DependsOnMember);
				var identifiers = dependsOn == null ? null : dependsOn.Value as IEnumerable<object>;
				if (identifiers == null)
					continue;
				List<DocModelIdentifier> pending = identifiers.OfType<DocModelIdentifier>().ToList();
				if (pending.Count == 0)
					continue;
				List<object> resolved = identifiers.Where(i => !(i is DocModelIdentifier)).ToList();
				resolved.AddRange(GetListOfDependencies(pending, items));
				dependsOn.Value = resolved;
				foreach (IDocModel used in resolved.OfType<IDocModel>())
					AddUsedBy(used, model);
			}
		}

		/// <summary>
		/// The model the identifier names, or null.
		/// </summary>
		protected virtual IDocModel GetDocModelFromIdentifier(DocModelIdentifier itemIdentifier, IDictionary<string, IList<IDocModel>> docModelItems)
		{
			return FindModel(itemIdentifier, docModelItems);
		}

		/// <summary>
		/// One entry per dependency: the model found or the identifier itself.
		/// </summary>
		protected virtual List<object> GetListOfDependencies(IEnumerable<DocModelIdentifier> dependencies, IDictionary<string, IList<IDocModel>> docModelItems)
		{
			var result = new List<object>();
			foreach (DocModelIdentifier identifier in dependencies)
			{
				IDocModel model = GetDocModelFromIdentifier(identifier, docModelItems);
				result.Add(model ?? (object)identifier);
			}
			return result;
		}

		/// <summary>
		/// The model the identifier names, or the identifier itself when none is found.
		/// </summary>
		public static object GetItemOfDependency(DocModelIdentifier itemIdentifier, IDictionary<string, IList<IDocModel>> docModelItems)
		{
			return FindModel(itemIdentifier, docModelItems) ?? (object)itemIdentifier;
		}

		private static IDocModel FindModel(DocModelIdentifier identifier, IDictionary<string, IList<IDocModel>> docModelItems)
		{
			IList<IDocModel> models;
			if (identifier == null || identifier.ObjectType == null || !docModelItems.TryGetValue(identifier.ObjectType, out models))
				return null;
			return models.FirstOrDefault(m => string.Equals(m.Name, identifier.Name, StringComparison.OrdinalIgnoreCase));
		}

		private IDictionary<string, IList<IDocModel>> CollectItems(IDocModel owner)
		{
			var items = new Dictionary<string, IList<IDocModel>>(StringComparer.Ordinal);
			Collect(owner, items, new HashSet<IDocModel>());
			return items;
		}

		private void Collect(IDocModel model, Dictionary<string, IList<IDocModel>> items, HashSet<IDocModel> visited)
		{
			if (model == null || !visited.Add(model))
				return;
			if (groupNames.Contains(model.ObjectType))
			{
				IList<IDocModel> list;
				if (!items.TryGetValue(model.ObjectType, out list))
					items[model.ObjectType] = list = new List<IDocModel>();
				list.Add(model);
			}
			var collection = model as DocModelCollection;
			if (collection != null)
			{
				foreach (IDocModel item in collection)
					Collect(item, items, visited);
			}
			foreach (IProperty member in model.Members)
			{
				var child = member.Value as DocModelCollection;
				if (child != null && child.Owner == model)
					Collect(child, items, visited);
			}
		}

		private static void AddUsedBy(IDocModel used, IDocModel user)
		{
			IProperty usedBy = used.GetMember(UsedByMember);
			if (usedBy == null)
				return;
			var list = usedBy.Value as IList<IDocModel>;
			if (list == null)
			{
				list = new List<IDocModel>();
				usedBy.Value = list;
			}
			if (!list.Contains(user))
				list.Add(user);
		}
	}
}

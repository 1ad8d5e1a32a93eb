using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// A documentation node that groups models of one kind, e.g. the tables of a database; it has a
	/// page of its own listing them.
	/// </summary>
	public class DocModelCollection : DocModel, IDocModelCollection
	{
		private readonly List<IDocModel> items = new List<IDocModel>();

		public DocModelCollection(string objectType)
			: base(objectType)
		{
		}

		public DocModelCollection(string objectType, string name)
			: base(objectType)
		{
			Name = name;
		}

		public int ObjectsCount
		{
			get { return items.Count; }
		}

		public IDocModel this[int index]
		{
			get { return items[index]; }
		}

		/// <summary>
		/// Adds a model, which gets this collection as its owner.
		/// </summary>
		public void Add(IDocModel model)
		{
			var docModel = model as DocModel;
			if (docModel != null)
				docModel.Owner = this;
			items.Add(model);
		}

		public void AddRange(IEnumerable<IDocModel> models)
		{
			foreach (IDocModel model in models)
				Add(model);
		}

		public void Clear()
		{
			items.Clear();
		}

		/// <summary>
		/// True when the collection holds at least one included model.
		/// </summary>
		public bool HasObjects()
		{
			return items.OfType<IIncludable>().Any(i => i.Included);
		}

		public IEnumerator<IDocModel> GetEnumerator()
		{
			return items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}

using System.Data;

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// Base of the readers of details of objects read before them (options, sizes, storage,
	/// index and key columns, definitions, memberships, ...) that the documentation's builders
	/// of this add-in do not show: the query runs (when the server has it) and its rows are
	/// passed over. A reader with no query for the server does not run.
	/// </summary>
	internal abstract class CatalogDetailsReader : ServerReaderBase
	{
		private readonly DbObjectType objectKind;

		/// <param name="objectKind">The kind of the objects whose details are read: its sys.objects
		/// type codes fill the query's {0}.</param>
		protected CatalogDetailsReader(string name, DbObjectType objectKind = null)
			: base(name)
		{
			this.objectKind = objectKind;
		}

		/// <summary>
		/// The query of Queries for the server's version; null when there is none.
		/// </summary>
		protected abstract string SelectQuery();

		public override void BeforeFetch()
		{
			if (SelectQuery() != null)
				base.BeforeFetch();
		}

		public override string GetQuery(string contextDB)
		{
			return CatalogQuery.Prepare(SelectQuery(), GetServerController(), objectKind);
		}

		public override void Read(IDataReader reader)
		{
		}
	}
}

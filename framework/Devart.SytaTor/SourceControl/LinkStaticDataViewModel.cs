using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Devart.ComponentModel.MVVM;

namespace Devart.SytaTor.SourceControl
{
	/// <summary>
	/// The static-data page of a database link: the tables of the linked database, read by the
	/// provider's GetTables, from which the user chooses those whose rows go under source control.
	/// </summary>
	public abstract class LinkStaticDataViewModel : ViewModelBase
	{
		private IDatabase database;

		private IList<StaticDataTableItem> tables = new List<StaticDataTableItem>();

		/// <summary>
		/// The linked database; setting another one clears the table list.
		/// </summary>
		public IDatabase Database
		{
			get
			{
				return this.database;
			}
			set
			{
				this.SetPropertyValue(ref this.database, value, () => this.Tables = new List<StaticDataTableItem>(), "Database");
			}
		}

		public IList<StaticDataTableItem> Tables
		{
			get
			{
				return this.tables;
			}
			private set
			{
				this.SetPropertyValue(ref this.tables, value, null, "Tables");
			}
		}

		/// <summary>
		/// Reads the tables of the database off the calling thread; the list is replaced only when
		/// the reading completes.
		/// </summary>
		public async Task LoadTablesAsync(CancellationToken cancellationToken)
		{
			List<StaticDataTableItem> list = await Task.Run(() => new List<StaticDataTableItem>(this.GetTables(cancellationToken)), cancellationToken).ConfigureAwait(false);
			this.Tables = list;
		}

		protected abstract IEnumerable<StaticDataTableItem> GetTables(CancellationToken cancellationToken);
	}
}

/*
 * Shared state of an index manager session: the fragmented and healthy index lists, the options
 * and the connection info. The constructor starts with empty lists and default options, but the
 * connection info stays null until SetConnectionInfo is called, so any reader must run after that.
 */
namespace Devart.SytaTor.IndexManager.SqlServer
{
	using System.Collections.Generic;
	using Devart.SytaTor.IndexManager;
	using Devart.Shell;

	/// <summary>
	/// Defines context.
	/// </summary>
	internal class IndexManagerContext
	{
		private IList<IndexInfo> fragmentedIndexes;
		private IList<IndexInfo> healthyIndexes;
		private IndexManagerOptions options;
		private IConnectionInfo connectionInfo;

		public IndexManagerContext()
		{
			this.SetFragmentedIndexes(new List<IndexInfo>());
			this.SetHealthyIndexes(new List<IndexInfo>());
			this.SetOptions(new IndexManagerOptions());
		}

		public IList<IndexInfo> GetFragmentedIndexes()
		{
			return this.fragmentedIndexes;
		}

		/// <summary>
		/// Setters replace the list reference, so a caller still holding a list from an earlier
		/// getter does not see the new one.
		/// </summary>
		public void SetFragmentedIndexes(IList<IndexInfo> value)
		{
			this.fragmentedIndexes = value;
			return;
		}

		public IList<IndexInfo> GetHealthyIndexes()
		{
			return this.healthyIndexes;
		}

		public void SetHealthyIndexes(IList<IndexInfo> value)
		{
			this.healthyIndexes = value;
			return;
		}

		public IndexManagerOptions GetOptions()
		{
			return this.options;
		}

		public void SetOptions(IndexManagerOptions value)
		{
			this.options = value;
			return;
		}

		public IConnectionInfo GetConnectionInfo()
		{
			return this.connectionInfo;
		}

		public void SetConnectionInfo(IConnectionInfo value)
		{
			this.connectionInfo = value;
			return;
		}
	}
}

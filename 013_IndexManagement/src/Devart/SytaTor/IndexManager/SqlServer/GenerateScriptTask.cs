/*
 * Builds one T-SQL script for the given indexes: a connection header, a USE/GO line for the
 * context database, then an alter-index script per index. The text is stored for GetScript, and
 * cancellation is checked before each index and again before storing.
 */
namespace Devart.SytaTor.IndexManager.SqlServer
{
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;
	using Devart.SytaTor;
	using Devart.SytaTor.IndexManager;
	using Devart.Shell;
	using IndexManagement;

	internal class GenerateScriptTask : IndexManagerTask
	{
		private IList<IndexInfo> indexes;
		private string script;

		public GenerateScriptTask(IndexManagerService service, IList<IndexInfo> indexes) : base(service)
		{
			this.indexes = indexes;
			return;
		}

		private IList<IndexInfo> GetIndexes()
		{
			return this.indexes;
		}

		private void SetIndexes(IList<IndexInfo> value)
		{
			this.indexes = value;
			return;
		}

		public string GetScript()
		{
			return this.script;
		}

		private void SetScript(string value)
		{
			this.script = value;
			return;
		}

		protected override void ExecuteCore(System.Threading.CancellationToken token)
		{
			// A null or empty list yields an empty string, with no header at all.
			if (this.GetIndexes() == null || this.GetIndexes().Count == 0)
			{
				this.SetScript(string.Empty);
				return;
			}
			StringBuilder stringBuilder = new StringBuilder();
			
			ISchemaObjectNameConverter converter = ((IIocContainer)this.GetService().GetServiceContainer()).Resolve<ISchemaObjectNameConverter>();
			stringBuilder.AppendLine(SytaTorUtils.GenerateScriptHeader(this.GetService().GetTaskContext().GetConnectionInfo().GetConnection(), false));
			// The database name goes through the name converter with reserved-word and
			// square-brace checks before it is placed after USE.
			stringBuilder.AppendFormat("USE {0}\r\nGO", converter.Validate(this.GetService().GetTaskContext().GetConnectionInfo().DatabaseName, ValidateOptions.CheckForReserved | ValidateOptions.CheckSquareBraces));
			foreach (var index in GetIndexes())
			{
				token.ThrowIfCancellationRequested();
				// The first AppendLine ends the previous line (the GO or the last script), and the
				// second leaves a blank line between blocks.
				stringBuilder.AppendLine();
				stringBuilder.AppendLine();
				// The first true flag here is false in UpdateDatabaseTask's otherwise matching
				// call.
				stringBuilder.Append(IndexScriptBuilder.BuildAlterIndexScript(index.ToIndexItem(), this.GetService().GetTaskContext().GetConnectionInfo().GetConnection().ServerInformation, converter, this.GetService().GetTaskContext().GetOptions(), true, true));
			}
			token.ThrowIfCancellationRequested();
			this.SetScript(stringBuilder.ToString());
		}
	}
}

/*
 * Adapts the data-source export dialog for SQL Server. The sources and destinations it offers grow
 * with the SchemaComparerSnapshot and ComparerScriptsFolder features, and decryption is reported
 * as supported. Once base validation passes, it rejects a single-user database or a server below a
 * version threshold and clears the rejected selection.
 */
using System;
using System.Windows.Forms;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.Report;
using Devart.SytaTor.SqlServer;
using Devart.Shell;
using Devart.Shell.Common;

namespace App.SqlCompare
{
	internal class SqlDataExportViewModel : DataSourceExportViewModel
	{
		/// <summary>
		/// Initializes a new instance of the SqlDataExportViewModel class. 
		/// </summary>
		public SqlDataExportViewModel(DataSourceExportModel model, DataSourceExportForm form, IIocContainer container)
			: base(model, form, container)
		{
			// Without the scripts-folder feature the dialog is captioned as a snapshot export.
			if (!ServiceManager.Features.IsAvailable("ComparerScriptsFolder"))
			{
				this.Caption = Devart.SytaTor.CompareSR.DataSourceExportForm_Snapshot_Text;
			}
		}

		#region properties
		public override StorageTypes SupportedSources
		{
			get
			{
				// A server is always a valid source; with only SchemaComparerSnapshot available,
				// for example, the result is Server | SchemaFd.
				var st = StorageTypes.Server;
				if (ServiceManager.Features.IsAvailable("SchemaComparerSnapshot"))
					st |= StorageTypes.SchemaFd;

				if (ServiceManager.Features.IsAvailable("ComparerScriptsFolder"))
					st |= StorageTypes.SqlScript;

				return st;
			}
		}

		public override StorageTypes SupportedDestinations
		{
			get
			{
				// Starts from None, so with neither feature available no destination is offered.
				var st = StorageTypes.None;

				if (ServiceManager.Features.IsAvailable("SchemaComparerSnapshot"))
					st |= StorageTypes.SchemaFd;

				if (ServiceManager.Features.IsAvailable("ComparerScriptsFolder"))
					st |= StorageTypes.SqlScript;

				return st;
			}
		}

		protected override string GetOperationDescription(ProcessType actionType)
        {
            if (actionType == ProcessType.Undecryption)
                return SqlCompareSR.ComparisonOperation_Decrypting;

            return base.GetOperationDescription(actionType);
		}

		public override bool IsDecriptionSupported
		{
			// The getter returns true whatever was set; the setter still passes the value to the
			// base.
			get { return true; }
			set
			{
				base.IsDecriptionSupported = value;
			}
		}

		#endregion properties

		#region method overrides

		protected override bool IsValidViewModel(out string message)
		{
			if (!base.IsValidViewModel(out message))
				return false;

			return IsValidViewModelInternal(out message);
		}


		#endregion method overrides

		#region utils
		private bool SingleUserConnection
		{
			get
			{
				// False unless the source is a server with a connection and a named database; only
				// then is the database looked up in the object cache and its UserAccess compared
				// with SINGLE_USER.
				return SourceType == StorageTypes.Server &&
					this.Connection != null &&
					!string.IsNullOrEmpty(Database) &&
					((Devart.SytaTor.DbObjects.SqlServer.SqlDatabase)Container.Resolve<IDbObjectCache>().GetManager(this.Connection).
						FindDatabase(Database)).UserAccess == 
							Devart.SytaTor.DbObjectModels.SqlServer.RestrictAccess.SINGLE_USER;
			}
		}

		private bool IsOldVersion(IDataConnectionSupport connection)
		{
			if (SourceType == StorageTypes.Server && connection != null)
			{
				// A version number of 0 makes the connection open before the version is read again
				// through its DataConnection.
				if(connection.ServerInformation.ServerVersionNumber == 0)
					connection.Open();
				return connection.DataConnection.ConnectionSupport.ServerInformation.ServerVersionNumber <
					   9 * 1000000;
			}
			return false;
		}

		private bool IsValidViewModelInternal(out string message)
		{
			try
			{
				if (SingleUserConnection)
				{
					message = MsSqlSR.CannotCreateScriptsFolderOnSingleUserDatabase;
					Database = null;
					return false;
				}

				if (IsOldVersion(this.Connection))
				{
					message = MsSqlSR.UnsupportedSqlServerVersionForScriptFolder;
					this.Connection = null;
					return false;
				}
			}
			catch (Exception ex)
			{
				// Errors from the database lookup or from opening the connection become the
				// validation message.
				message = ex.Message;
				return false;
			}
			message = string.Empty;
			return true;
		}
		#endregion utils

	}
}

using System.Collections.Generic;
using System.Data;
using Devart.Data.SqlServer;
using Devart.SytaTor.Data;

namespace Devart.SytaTor.SqlServer
{
	/// <summary>
	/// The provider connection a SqlDataConnectionSupport lends out: a Devart.Data.SqlServer
	/// connection (so callers may cast it to SqlConnection) that remembers its lockers.
	/// </summary>
	public class SqlDbConnectionExtension : SqlConnection, IDbConnectionExtension
	{
		private readonly SqlDataConnectionSupport owner;
		private readonly List<IConnectionLocker> lockers = new List<IConnectionLocker>();

		internal SqlDbConnectionExtension(SqlDataConnectionSupport owner, string connectionString)
			: base(connectionString)
		{
			this.owner = owner;
		}

		/// <summary>
		/// The lockers applied while the connection is locked.
		/// </summary>
		internal IList<IConnectionLocker> Lockers => lockers;

		/// <summary>
		/// Opens the connection; one that is already open stays as it is.
		/// </summary>
		public override void Open()
		{
			if (State == ConnectionState.Open)
			{
				return;
			}
			base.Open();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				owner?.Forget(this);
			}
			base.Dispose(disposing);
		}
	}
}

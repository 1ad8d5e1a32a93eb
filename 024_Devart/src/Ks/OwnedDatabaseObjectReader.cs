using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Ks
{
	/// <summary>
	/// Database-level reader that also sets the owner on models implementing ISqlAuthorizableModel.
	/// </summary>
	internal abstract class OwnedDatabaseObjectReader : DatabaseObjectReader
	{
		public OwnedDatabaseObjectReader(string reader) : base(reader)
		{
		}

		protected override void Read(IDbObjectModel model, IDataReader d)
		{
			base.Read(model, d);
			// The owner column is read only when Is2005OrGreater() is true; queries built for the other case
			// may leave it out.
			if (this.Is2005OrGreater())
			{
				((ISqlAuthorizableModel)model).Owner = this.CreateReferenceAt(d.GetString(d.GetOrdinal("owner")), DbObjectType.User | DbObjectType.DatabaseRole | DbObjectType.ApplicationRole, null);
			}
		}
	}
}

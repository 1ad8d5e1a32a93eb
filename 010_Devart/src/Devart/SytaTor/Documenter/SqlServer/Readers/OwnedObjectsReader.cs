using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.Documenter.SqlServer.Readers
{
	/// <summary>
	/// Base of the readers of database-level objects that a principal owns (Service Broker
	/// contracts, ...): the row's name and owner columns; the model hangs under the database.
	/// </summary>
	internal abstract class OwnedObjectsReader : BaseObjectType
	{
		protected OwnedObjectsReader(string name)
			: base(name)
		{
		}

		/// <summary>
		/// The location of the models read.
		/// </summary>
		protected ILocation CreateModelContext()
		{
			return GetModelOwner();
		}

		/// <summary>
		/// Names the contract after the row, sets its owner and adds it under the context's
		/// database.
		/// </summary>
		protected void Read(SqlContractModel model, IDataReader reader)
		{
			model.Name = reader.GetString(reader.GetOrdinal("name"));
			string owner = reader.GetValue<string>("owner", null);
			if (!string.IsNullOrEmpty(owner))
				model.Owner = new DbObjectReference { Name = owner, ObjectType = DbObjectType.User };
			model.Parent = new DbObjectReference { Name = Context.GetDatabaseName(), ObjectType = DbObjectType.Database };
			Context.AddModel(model);
		}
	}
}

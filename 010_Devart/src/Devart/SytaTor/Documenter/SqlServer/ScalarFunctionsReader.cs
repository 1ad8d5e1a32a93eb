using System.Data;

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The scalar functions of the database.
	/// </summary>
	internal class ScalarFunctionsReader : CatalogObjectsReader
	{
		public ScalarFunctionsReader()
			: base("Scalar Functions", DbObjectType.ScalarFunction)
		{
		}

		/// <summary>
		/// The functions query reads every kind of function; its type column keeps this kind's.
		/// </summary>
		protected override bool Accepts(IDataReader reader)
		{
			return Readers.BaseObjectType.ParseTypeCode(reader.GetValue<string>("type", null), false) == DbObjectType.ScalarFunction;
		}

		protected override string SelectQuery()
		{
			return IsAzure() ? Queries.Functions2005Azure : IsSql2005() ? Queries.Functions2005 : Queries.Functions2000;
		}
	}
}

/*
 * Reads extended properties of the parameters of procedures and functions.
 */
namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The extended properties of the parameters (class 2).
	/// </summary>
	internal class ParameterExtendedPropertiesReader : CatalogExtendedPropertiesReader
	{
		/// <summary>
		/// The owner flags cover procedures and both function kinds; the members are parameters.
		/// </summary>
		public ParameterExtendedPropertiesReader()
			: base("Parameter Extended Properties", DbObjectType.Procedure | DbObjectType.ScalarFunction | DbObjectType.TableValuedFunction, DbObjectType.Parameter)
		{
		}

		protected override string SelectQuery()
		{
			// There is no version test: every server uses one query.
			return Queries.ExtendedPropertiesForParameter2005;
		}
	}
}

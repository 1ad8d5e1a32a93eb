/*
 * Adapts the base object provider to SQL Server find results by overriding two decisions keyed on
 * the result's object type string: the type name to report, and whether the result needs
 * describing.
 */
using Devart.SytaTor;
using Devart.SytaTor.SqlSearch.Provider;

namespace Devart.SytaTor.SqlSearch.SqlServer
{
	public class SqlDbObjectProvider : DbObjectProvider
	{
		protected override string GetObjectType(IFindObjectResult findObjectResult)
		{
			switch (findObjectResult.ObjectType)
			{
				case "AggregateFunction":
				case "TableValuedFunction":
				case "ScalarFunction":
					// Aggregate, table-valued and scalar functions all report one shared type
					// name.
					return "Function";
			}
			return base.GetObjectType(findObjectResult);
		}

		protected override bool NeedDesribe(IFindObjectResult findObjectResult)
		{
			switch (findObjectResult.ObjectType)
			{
				case "DefaultConstraint":
				case "CheckConstraint":
				case "ColumnMasterKey":
				case "ForeignKey":
				case "UniqueKey":
				case "Primary":
				case "Column":
				case "Index":
				case "ColumnEncryptionKey":
					return true;
			}
			// Any other object type string keeps the base class's answer.
			return base.NeedDesribe(findObjectResult);
		}
	}
}

/*
 * Contract for one listed database object: display fields and a settable Position, an identity
 * check against another item, and actions to navigate, edit or drop it, or fetch its full name,
 * underlying object and details table.
 */
using Devart.SytaTor;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.UI;
using System.Data;

namespace phch8RPCUNCST1OPvMP
{
	internal interface IDatabaseObjectItem
	{
		ImagedValue Name
		{
			get;
		}

		string Schema
		{
			get;
		}

		string Database
		{
			get;
		}

		string DisplayObjectType
		{
			get;
		}

		string ObjectType
		{
			get;
		}

		int Position
		{
			get;
			set;
		}

		bool IsSameObject(IDatabaseObjectItem item);

		void Navigate();

		void NavigateToSource();

		void Edit();

		bool Drop();

		string GetFullName();

		IDbObject GetDbObject();

		DataTable GetDetailsTable();
	}
}

using System.Data;

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// Base of the readers of the check constraints of the objects of one kind (tables, table
	/// types): each row is a check constraint named by name under its parent_name.
	/// </summary>
	internal abstract class CheckConstraintsReaderBase : ChildObjectsReaderBase
	{
		protected CheckConstraintsReaderBase(DbObjectType ownerType)
			: base(ownerType, "Check Constraints of " + ownerType, false, true)
		{
		}

		public override void Read(IDataReader reader)
		{
			AddMember(reader, DbObjectType.CheckConstraint);
		}
	}
}

namespace Devart.SytaTor.SqlServer.Profiler.Models
{
	/// <summary>
	/// Visits the statements of a plan; each statement type calls the overload for itself
	/// (BaseStmtInfoType.Accept).
	/// </summary>
	internal interface IStatementVisitor
	{
		void Visit(StmtSimpleType item);

		void Visit(StmtCondType item);

		void Visit(StmtCursorType item);

		void Visit(StmtReceiveType item);
	}
}

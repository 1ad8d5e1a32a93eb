namespace Devart.SytaTor.SqlComplete
{
	/// <summary>
	/// The places in a script where names are looked up.
	/// </summary>
	public enum CodeContexts
	{
		Table,

		View,

		Ddl,

		Routine,

		Function,

		RoutineParameters,

		Trigger,

		Sequence
	}
}

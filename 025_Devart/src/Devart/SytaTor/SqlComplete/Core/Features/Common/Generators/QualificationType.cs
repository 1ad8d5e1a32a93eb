namespace Devart.SytaTor.SqlComplete.Core.Features.Common.Generators
{
	/// <summary>
	/// Whether a generated name carries its owner (table.column, schema.object).
	/// </summary>
	internal enum QualificationType
	{
		Unqualified,

		Qualified
	}
}

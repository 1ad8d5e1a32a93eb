using System;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// What a schema comparison run again has to do afresh.
	/// </summary>
	[Flags]
	public enum CompareOperationType
	{
		None = 0,

		/// <summary>
		/// Read the source (and the target) again.
		/// </summary>
		Source = 1,

		/// <summary>
		/// Pair and compare the objects again.
		/// </summary>
		SchemaObjects = 2,

		/// <summary>
		/// Run the reading queries again.
		/// </summary>
		ExecuteQueries = 4,

		/// <summary>
		/// Compare the objects found equal again.
		/// </summary>
		Equal = 8,

		/// <summary>
		/// Work out the compared columns and the row conditions of the data comparison again.
		/// </summary>
		GetConditions = 16,

		/// <summary>
		/// Compare the rows of the data comparison again.
		/// </summary>
		Compare = 32,

		/// <summary>
		/// Pair the tables of the data comparison again (the sides or their places changed).
		/// </summary>
		GenerateXmlMappings = 64,

		/// <summary>
		/// The schema mapping dialog was shown: the tables are paired again under its mapping.
		/// </summary>
		ShowSchemaMappingDialog = 128
	}
}

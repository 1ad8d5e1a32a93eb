/*
 * Maps object-type strings, such as the values a chat tool receives, to DbObjectType. ObjectTypes
 * is keyed by each member's ToString name and compares keys case-insensitively under the invariant
 * culture. For example, "table", "TABLE" and "Table" all resolve to DbObjectType.Table.
 * CopilotToolsProvider also uses the same keys as the allowed values of its object-type parameter.
 */
using System;
using System.Collections.Generic;
using Devart.SytaTor.Copilot.Metadata;

namespace Devart.SytaTor.Copilot.SqlServer
{
	internal class DbObjectTypeConverter : IDbObjectTypeConverter
	{
		/// <summary>
		/// Nine entries. Unknown is not a key, so it never appears among the allowed values and is
		/// only returned by FromString as the fallback.
		/// </summary>
		public static readonly IDictionary<string, DbObjectType> ObjectTypes = new Dictionary<string, DbObjectType>(StringComparer.InvariantCultureIgnoreCase)
			                                                                       {
				                                                                       {DbObjectType.Database.ToString(), DbObjectType.Database},
				                                                                       {DbObjectType.Table.ToString(), DbObjectType.Table},
				                                                                       {DbObjectType.View.ToString(), DbObjectType.View},
				                                                                       {DbObjectType.Procedure.ToString(), DbObjectType.Procedure},
				                                                                       {DbObjectType.Function.ToString(), DbObjectType.Function},
				                                                                       {DbObjectType.Trigger.ToString(), DbObjectType.Trigger},
				                                                                       {DbObjectType.DdlTrigger.ToString(), DbObjectType.DdlTrigger},
				                                                                       {DbObjectType.Synonym.ToString(), DbObjectType.Synonym},
				                                                                       {DbObjectType.Sequence.ToString(), DbObjectType.Sequence},
			                                                                       };

		public DbObjectType FromString(string value)
		{
			DbObjectType result;
			// A string that is not a key, such as "Index", yields DbObjectType.Unknown instead of
			// an exception. A null value makes the dictionary throw ArgumentNullException.
			if (!ObjectTypes.TryGetValue(value, out result))
			{
				return DbObjectType.Unknown;
			}
			return result;
		}
	}
}

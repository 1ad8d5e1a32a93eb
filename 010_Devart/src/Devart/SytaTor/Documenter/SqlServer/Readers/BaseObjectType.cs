using System;
using System.Collections.Generic;
using Devart.SytaTor;

namespace Devart.SytaTor.Documenter.SqlServer.Readers
{
	/// <summary>
	/// Base of the readers of database-level objects; GetTypeCodes gives the sys.objects type
	/// codes of a kind for the readers' IN (...) filters.
	/// </summary>
	internal abstract class BaseObjectType : ObjectsReaderBase
	{
		protected BaseObjectType(string name)
			: base(name)
		{
		}

		/// <summary>
		/// The quoted sys.objects.type codes of the kinds (a kind or a set of kinds), e.g. 'U'
		/// for tables, 'V' for views.
		/// </summary>
		public static string GetTypeCodes(DbObjectType objectType)
		{
			var codes = new List<string>();
			foreach (DbObjectType kind in objectType.Kinds)
			{
				foreach (KeyValuePair<string, DbObjectType> code in TypeCodes)
				{
					if (code.Value == kind)
						codes.Add("'" + code.Key + "'");
				}
			}
			return string.Join(", ", codes);
		}

		/// <summary>
		/// The kind of a sys.objects.type code (trailing blanks allowed); with throwOnUnknown
		/// false an unknown code gives null.
		/// </summary>
		public static DbObjectType ParseTypeCode(string code, bool throwOnUnknown)
		{
			DbObjectType kind;
			if (code != null && TypeCodes.TryGetValue(code.Trim(), out kind))
				return kind;
			if (throwOnUnknown)
				throw new ArgumentException("Unknown object type code " + code);
			return null;
		}

		private static readonly Dictionary<string, DbObjectType> TypeCodes = new Dictionary<string, DbObjectType>(StringComparer.OrdinalIgnoreCase)
		{
			{ "U", DbObjectType.Table },
			{ "V", DbObjectType.View },
			{ "TF", DbObjectType.TableValuedFunction },
			{ "IF", DbObjectType.TableValuedFunction },
			{ "FT", DbObjectType.TableValuedFunction },
			{ "FN", DbObjectType.ScalarFunction },
			{ "FS", DbObjectType.ScalarFunction },
			{ "AF", DbObjectType.ScalarFunction },
			{ "P", DbObjectType.Procedure },
			{ "PC", DbObjectType.Procedure },
			{ "X", DbObjectType.Procedure },
			{ "TR", DbObjectType.Trigger },
			{ "TA", DbObjectType.Trigger },
			{ "SQ", DbObjectType.Queue },
			{ "TT", DbObjectType.UserTableType },
			{ "SN", DbObjectType.Synonym },
			{ "SO", DbObjectType.Sequence },
			{ "R", DbObjectType.Rule },
			{ "D", DbObjectType.DefaultConstraint },
			{ "C", DbObjectType.CheckConstraint },
			{ "F", DbObjectType.ForeignKey },
			{ "PK", DbObjectType.UniqueKey },
			{ "UQ", DbObjectType.UniqueKey },
		};
	}
}

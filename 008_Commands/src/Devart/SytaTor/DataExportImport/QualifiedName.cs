using System.Collections.Generic;
using System.Text;

namespace Devart.SytaTor.DataExportImport
{
	/// <summary>
	/// Quotes a table or column name given on the command line ("dbo.Orders", "[Order Details]")
	/// as a SQL Server identifier, so that it can be put into a statement.
	/// </summary>
	internal static class QualifiedName
	{
		/// <summary>
		/// "dbo.Orders" gives "[dbo].[Orders]"; a part already in brackets keeps its dots, and a
		/// closing bracket inside a part is doubled.
		/// </summary>
		public static string Quote(string name)
		{
			List<string> parts = new List<string>();
			StringBuilder part = new StringBuilder();
			bool bracketed = false;
			for (int i = 0; i < name.Length; i++)
			{
				char c = name[i];
				if (bracketed)
				{
					if (c == ']' && i + 1 < name.Length && name[i + 1] == ']')
					{
						part.Append(']');
						i++;
					}
					else if (c == ']')
					{
						bracketed = false;
					}
					else
					{
						part.Append(c);
					}
				}
				else if (c == '[')
				{
					bracketed = true;
				}
				else if (c == '.')
				{
					parts.Add(part.ToString());
					part.Clear();
				}
				else
				{
					part.Append(c);
				}
			}
			parts.Add(part.ToString());
			for (int i = 0; i < parts.Count; i++)
			{
				parts[i] = "[" + parts[i].Trim().Replace("]", "]]") + "]";
			}
			return string.Join(".", parts);
		}
	}
}

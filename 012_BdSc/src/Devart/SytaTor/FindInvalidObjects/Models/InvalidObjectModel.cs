using System.Collections.Generic;
using System.Collections.Specialized;

namespace Devart.SytaTor.FindInvalidObjects.Models
{
	/// <summary>
	/// An object found by a search: its name (FullName and the parts "database", "schema",
	/// "object"), full type name, source text (kept in the search's TextCache), its errors and,
	/// once resolved, the object's model for navigation.
	/// </summary>
	public class InvalidObjectModel
	{
		private readonly TextCache cache;
		private readonly NameValueCollection fullNameParts = new NameValueCollection();
		private int sourceTextKey = -1;

		public InvalidObjectModel(TextCache cache)
		{
			this.cache = cache ?? new TextCache();
			Errors = new List<InvalidObjectError>();
		}

		/// <summary>
		/// The object's id in its database.
		/// </summary>
		public int Id { get; set; }

		/// <summary>
		/// The quoted three-part name, e.g. [Db].[dbo].[vBroken].
		/// </summary>
		public string FullName { get; set; }

		/// <summary>
		/// The full type name, e.g. "View".
		/// </summary>
		public string Type { get; set; }

		public IList<InvalidObjectError> Errors { get; set; }

		public NameValueCollection FullNameParts
		{
			get { return fullNameParts; }
		}

		public string SourceText
		{
			get { return sourceTextKey < 0 ? null : cache.Get(sourceTextKey); }
			set
			{
				if (sourceTextKey < 0)
				{
					sourceTextKey = cache.Add(value);
				}
				else
				{
					cache.Set(sourceTextKey, value);
				}
			}
		}

		/// <summary>
		/// The object's model, to navigate to it; null until resolved.
		/// </summary>
		public IDbObjectModel DbObjectModel { get; set; }

		public override string ToString()
		{
			return FullName;
		}
	}
}

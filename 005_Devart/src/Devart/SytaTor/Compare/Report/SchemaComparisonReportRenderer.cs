using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Devart.SytaTor.Compare.Report
{
	/// <summary>
	/// The rows of a schema comparison report: for each pair its kind, the source object, the
	/// state and the target object; a format writes them out.
	/// </summary>
	public abstract class SchemaComparisonReportRenderer : IReportRenderer
	{
		protected SchemaComparisonReportRenderer(ComparisonReportOptionGroup reportOption, SchemaComparison comparison)
		{
			ReportOption = reportOption;
			Comparison = comparison;
		}

		protected ComparisonReportOptionGroup ReportOption { get; private set; }

		protected SchemaComparison Comparison { get; private set; }

		/// <summary>
		/// The column captions of the rows.
		/// </summary>
		protected static readonly string[] Captions = { "Type", "Source", "State", "Target" };

		/// <summary>
		/// A row for each pair of the comparison's result.
		/// </summary>
		protected IEnumerable<string[]> GetRows()
		{
			foreach (SchemaComparisonObject pair in Comparison.Result)
			{
				yield return new[]
				{
					pair.ObjectType,
					pair.Source != null ? pair.Source.FullName : string.Empty,
					pair.State.ToString(),
					pair.Target != null ? pair.Target.FullName : string.Empty
				};
			}
		}

		/// <summary>
		/// The names of the two sides.
		/// </summary>
		protected string SourceName
		{
			get { return UI.ComparisonControlTopPanel<SchemaComparisonObject>.Describe(Comparison.SourceProvider); }
		}

		protected string TargetName
		{
			get { return UI.ComparisonControlTopPanel<SchemaComparisonObject>.Describe(Comparison.TargetProvider); }
		}

		public void Render(string fileName)
		{
			using (StreamWriter writer = new StreamWriter(fileName, false, new UTF8Encoding(false)))
			{
				Write(writer);
			}
		}

		protected abstract void Write(TextWriter writer);

		protected static string Html(string text)
		{
			return System.Net.WebUtility.HtmlEncode(text ?? string.Empty);
		}
	}
}

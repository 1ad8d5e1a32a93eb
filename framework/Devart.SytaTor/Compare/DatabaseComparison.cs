using Devart.Shell;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// A comparison between two databases (or their stand-ins) whose pairs are of one kind: its
	/// sides, its options, its result and whether it runs.
	/// </summary>
	/// <typeparam name="TComparisonObject">The type of the pairs.</typeparam>
	public abstract class DatabaseComparison<TComparisonObject>
		where TComparisonObject : class, IComparisonObject
	{
		private readonly ComparisonResult<TComparisonObject> result = new ComparisonResult<TComparisonObject>();

		public abstract IMetadataProvider SourceProvider { get; set; }

		public abstract IMetadataProvider TargetProvider { get; set; }

		/// <summary>
		/// The options the pairs are compared and synchronized under.
		/// </summary>
		public IOptionGroup Options
		{
			get { return GetOptions(); }
		}

		/// <summary>
		/// The pairs of the last run.
		/// </summary>
		public ComparisonResult<TComparisonObject> Result
		{
			get { return result; }
		}

		/// <summary>
		/// True while the comparison runs.
		/// </summary>
		public bool IsRunning { get; protected set; }

		/// <summary>
		/// True once Cancel was asked for; the next run clears it.
		/// </summary>
		public bool IsCancelRequested { get; protected set; }

		/// <summary>
		/// Asks a running comparison to stop.
		/// </summary>
		public void Cancel()
		{
			IsCancelRequested = true;
		}

		protected abstract IOptionGroup GetOptions();

		/// <summary>
		/// Copies the sides, the options and the mapping of this comparison to another one (so it
		/// can be set up again without changing this one).
		/// </summary>
		public abstract void CopyTo(DatabaseComparison<TComparisonObject> comparison);
	}
}

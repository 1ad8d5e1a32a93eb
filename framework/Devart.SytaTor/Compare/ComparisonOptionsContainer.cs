using System.ComponentModel;
using Devart.Shell;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// Synchronization options that also carry the options of the comparison they synchronize
	/// (so that a command line can give both).
	/// </summary>
	public abstract class ComparisonOptionsContainer : OptionGroup
	{
		private IOptionGroup comparisonOptions;

		/// <summary>
		/// The options of the comparison; null before SetComparisonOptions.
		/// </summary>
		[Browsable(false)]
		public IOptionGroup ComparisonOptions
		{
			get { return comparisonOptions; }
		}

		/// <summary>
		/// The synchronization options: this group.
		/// </summary>
		[Browsable(false)]
		public IOptionGroup SynchronizationOptions
		{
			get { return this; }
		}

		public void SetComparisonOptions(IOptionGroup options)
		{
			comparisonOptions = options;
		}
	}
}

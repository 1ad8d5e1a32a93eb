using Devart.Shell;
using Devart.SytaTor.Compare.Report;

namespace Devart.SytaTor.Compare.CommandLineSettingsEditor
{
	/// <summary>
	/// The values of a comparison or synchronization that its command line carries.
	/// </summary>
	public class CompareCommandLineParameters : BaseCommandLineParameters
	{
		public ComparisonType ComparisonType { get; set; }

		/// <summary>
		/// The options the saved comparison document was made with (the command line gives only
		/// what differs); null for a comparison that was not saved.
		/// </summary>
		public IOptionGroup DefaultComparisonOptions { get; set; }

		public IOptionGroup DefaultSynchronizationOptions { get; set; }

		public IOptionGroup ComparisonOptions { get; set; }

		public IOptionGroup SynchronizationOptions { get; set; }

		/// <summary>
		/// The synchronization script written; null when it is executed.
		/// </summary>
		public string SyncFile { get; set; }

		public SynchronizeType SynchronizeType { get; set; }

		/// <summary>
		/// The comparison document compared again; null for none.
		/// </summary>
		public string CompFile { get; set; }

		public ComparisonReportOptionGroup ReportOptionGroup { get; set; }

		public IMetadataProvider SourceProvider { get; set; }

		public IMetadataProvider TargetProvider { get; set; }
	}
}

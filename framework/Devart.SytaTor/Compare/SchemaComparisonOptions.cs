using System.ComponentModel;
using Devart.Shell;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The comparison options the comparison service reads.
	/// </summary>
	public class SchemaComparisonOptions : OptionGroup, ISchemaComparisonOptions
	{
		/// <summary>
		/// Permissions of the compared principals are compared and scripted.
		/// </summary>
		[DefaultValue(true)]
		public bool CompareSecurityObjectPrivileges { get; set; }

		/// <summary>
		/// The script starts with a comment naming what it synchronizes.
		/// </summary>
		[DefaultValue(true)]
		public bool GenerateScriptHeader { get; set; }

		/// <summary>
		/// The script starts with SET TRANSACTION ISOLATION LEVEL TransactionIsolationLevel.
		/// </summary>
		[DefaultValue(false)]
		public bool AddTransactionIsolationLevel { get; set; }

		[DefaultValue(TransactionIsolationLevel.Serializable)]
		public TransactionIsolationLevel TransactionIsolationLevel { get; set; }

		/// <summary>
		/// The header leaves out the ignore options.
		/// </summary>
		[DefaultValue(false)]
		public bool OmitIgnoreOptions { get; set; }
	}
}

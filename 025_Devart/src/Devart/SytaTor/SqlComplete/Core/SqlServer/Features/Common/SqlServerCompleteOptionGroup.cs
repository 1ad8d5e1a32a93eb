/*
 * Adds SQL Server completion options to the shared option group: one persisted flag for including
 * the default schema and one for decrypting encrypted objects. The decrypt flag's default depends
 * on whether the "ConvertExecToScript" feature is available, and both SetDefaults and
 * GetDefaultValue read it from one property so they agree.
 */
using System.ComponentModel;
using Devart.SytaTor.SqlComplete.Core.Features.Common.Options;
using Devart.SytaTor.SqlComplete.Core.SqlServer;
using Devart.Shell;
using Devart.Shell.Common.OptionGroup;
using Devart.Shell.Integration;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Features.Common
{
	/// <summary>
	/// OptionGroup для SqlServer provider'а
	/// </summary>
	[OptionGroup(Name = "SqlCompleteOptions")]
	[ObsoleteOptionGroupName(Name = "SqlCompleteSqlServer")]
	public class SqlServerCompleteOptionGroup : SqlCompleteOptionGroup
	{
		public SqlServerCompleteOptionGroup(IIocContainer container) : base(container)
		{
		}

		[DefaultValue(false)]
		[Persistent]
		public bool IncludeDefaultSchema { get; set; }

		/// <summary>
		/// No DefaultValue attribute here, because its default is computed at runtime by
		/// DecryptOptionDefaultValue.
		/// </summary>
		[Persistent]
		public bool DecryptEncryptedObjects { get; set; }

		public override void SetDefaults()
		{
			base.SetDefaults();
			// Set after the base reset so the feature-dependent value is the one left in place.
			DecryptEncryptedObjects = DecryptOptionDefaultValue;
		}

		public override object GetDefaultValue(string optionName)
		{
			switch (optionName)
			{
				case "DecryptEncryptedObjects":
					return DecryptOptionDefaultValue;

				default:
					// Any other name, IncludeDefaultSchema included, is resolved by the base
					// class.
					return base.GetDefaultValue(optionName);
			}
		}

		protected virtual bool DecryptOptionDefaultValue
		{
			get { return ServiceManager.Features.IsAvailable("ConvertExecToScript"); }
		}

		protected override IgnoreDatabasesGroup CreateIgnoreDatabaseGroup()
		{
			// Hands the shared container to the SQL Server-specific ignore-database group.
			return new SqlServerIgnoreDatabaseGroup(Container);
		}
	}
}

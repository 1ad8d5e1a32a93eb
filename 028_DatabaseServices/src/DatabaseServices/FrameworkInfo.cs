using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using System;

namespace DatabaseServices
{
	/// <summary>
	/// Keeps both framework versions in the inherited property store, under separate keys 254 and
	/// 255.
	/// </summary>
	internal class FrameworkInfo : SqlDatabaseModel
	{
		public FrameworkInfo(ObjectModelName objectModelName, ILocation location) : base(objectModelName, location)
		{
		}

		/// <summary>
		/// The version of tSQLt installed in the database (tSQLt.Info().Version).
		/// </summary>
		public Version TsqltVersion
		{
			// Primary and secondary must keep different keys, or setting one would overwrite the
			// other.
			get { return base.Properties.GetProperty<Version>(254, null); }
			set { base.Properties.SetProperty<Version>(254, value); }
		}

		/// <summary>
		/// The version of tSQLt's CLR assembly (tSQLt.Info().ClrVersion).
		/// </summary>
		public Version ClrVersion
		{
			get { return base.Properties.GetProperty<Version>(255, null); }
			set { base.Properties.SetProperty<Version>(255, value); }
		}
	}
}

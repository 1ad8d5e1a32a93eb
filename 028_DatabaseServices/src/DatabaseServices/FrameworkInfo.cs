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

		[System.Runtime.CompilerServices.SpecialName]
		public Version GetPrimaryVersion()
		{
			// Primary and secondary must keep different keys, or setting one would overwrite the
			// other.
			return base.Properties.GetProperty<Version>(254, null);
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void SetPrimaryVersion(Version value)
		{
			base.Properties.SetProperty<Version>(254, value);
		}

		[System.Runtime.CompilerServices.SpecialName]
		public Version GetSecondaryVersion()
		{
			return base.Properties.GetProperty<Version>(255, null);
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void SetSecondaryVersion(Version value)
		{
			base.Properties.SetProperty<Version>(255, value);
		}
	}
}

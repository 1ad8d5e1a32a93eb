namespace Devart.SytaTor.DbObjectModels.SqlServer
{
	/// <summary>
	/// The model of an object that has an owner principal (AUTHORIZATION).
	/// </summary>
	public interface ISqlAuthorizableModel
	{
		/// <summary>
		/// The principal that owns the object; null for the default owner.
		/// </summary>
		IDbObjectReference Owner { get; set; }
	}
}

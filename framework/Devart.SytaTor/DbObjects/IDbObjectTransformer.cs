namespace Devart.SytaTor.DbObjects
{
	/// <summary>
	/// Makes the object of the object explorer that an object model stands for.
	/// </summary>
	public interface IDbObjectTransformer
	{
		IDbObject ToDbObjectFromModel(IDbObjectModel model, IServerInformation serverInformation);
	}
}

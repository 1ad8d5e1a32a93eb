namespace Devart.SytaTor
{
	/// <summary>
	/// Makes the id of an object model from its kind, name and owners.
	/// </summary>
	public interface IDbObjectUIDGenerator
	{
		/// <param name="model">The model; its Parent chain must be set.</param>
		/// <param name="name">The name to use in place of the model's; null for the model's.</param>
		string Generate(IDbObjectModel model, string name);
	}
}

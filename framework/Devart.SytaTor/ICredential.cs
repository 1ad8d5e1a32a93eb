namespace Devart.SytaTor
{
	/// <summary>
	/// A named credential value (for example "Password") of a connection.
	/// </summary>
	public interface ICredential
	{
		string Name { get; }

		string GetValue();
	}
}

namespace Devart.SytaTor.UI
{
	/// <summary>
	/// Makes a connection model from a connection string and parameters (e.g. its Name), starting
	/// empty or from a given model.
	/// </summary>
	public interface IConnectionModelBuilder
	{
		/// <returns>The builder, so that calls can be chained.</returns>
		IConnectionModelBuilder SetConnectionString(string connectionString);

		void SetParameter(string name, string value);

		void SetParameter(string name, object value);

		IDataConnectionModel Build();
	}
}

using Devart.Shell.Common.ObjectSerializer;

namespace Devart.SytaTor
{
	/// <summary>
	/// Writes and reads connection models (provider, connection string, name) in a storage.
	/// </summary>
	public interface IDataConnectionModelSerializer
	{
		/// <param name="storage">The storage written to.</param>
		/// <param name="model">The connection model.</param>
		/// <param name="fullSerialization">True to write the password too; otherwise it is left out.</param>
		void Serialize(XmlStorageGeneral storage, IDataConnectionModel model, bool fullSerialization);

		IDataConnectionModel Deserialize(XmlStorageGeneral storage);
	}
}

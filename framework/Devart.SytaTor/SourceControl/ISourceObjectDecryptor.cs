using System.Collections.Generic;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.SourceControl
{
	/// <summary>
	/// Gives the encrypted objects of a database their text, where a module offers it.
	/// </summary>
	public interface ISourceObjectDecryptor
	{
		void DecryptObjects(string database, IList<IDbObject> objects, IDataConnectionSupport connectionSupport);
	}
}

using System.Collections.Generic;

namespace Devart.SytaTor.Controls
{
	/// <summary>
	/// Supplies the database names a <see cref="DatabaseComboBox"/> lists for a connection.
	/// </summary>
	internal interface IDatabaseComboBoxPresenter
	{
		IEnumerable<string> GetDatabaseNames(IDataConnectionSupport connection);
	}
}

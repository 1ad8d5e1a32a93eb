using System.Collections;
using Devart.Shell.Controls;
using Devart.SytaTor.FindInvalidObjects.Models;

namespace Devart.SytaTor.FindInvalidObjects.Interfaces
{
	/// <summary>
	/// The results of the Find Invalid Objects operation as rows (ResultViewModelItem).
	/// </summary>
	public interface IInvalidObjectResultViewModel
	{
		/// <summary>
		/// The rows.
		/// </summary>
		IList Items { get; }

		/// <summary>
		/// Adds the rows of an object found.
		/// </summary>
		void AddResult(InvalidObjectModel result);

		/// <summary>
		/// Removes every row.
		/// </summary>
		void Clear();

		/// <summary>
		/// Shows the rows in the grid view: columns, editors, grouping.
		/// </summary>
		void SetupGridView(CheckColumnGridView gridView);
	}
}

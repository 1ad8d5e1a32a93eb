using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Devart.Shell.Core.Interfaces.Attributes;
using Devart.SytaTor.FindInvalidObjects.Models;

namespace Devart.SytaTor.FindInvalidObjects.ViewModel
{
	/// <summary>
	/// A row of the results: one error of an invalid object. The public properties are the grid's
	/// columns, in their Display order.
	/// </summary>
	public class ResultViewModelItem
	{
		private readonly InvalidObjectModel model;
		private readonly InvalidObjectError error;

		public ResultViewModelItem(InvalidObjectModel invalidObjectModel, InvalidObjectError error)
		{
			model = invalidObjectModel;
			this.error = error;
		}

		/// <summary>
		/// The check box of the row: the checked rows get the fix scripts.
		/// </summary>
		[Display(Order = 0)]
		public bool Checked { get; set; }

		[ResourceDisplayName(typeof(Devart.SytaTor.FindInvalidObjectsSR), "InvalidObjectsColumnName")]
		[Display(Order = 1)]
		public string Name => GetNamePart("object");

		[ResourceDisplayName(typeof(Devart.SytaTor.FindInvalidObjectsSR), "InvalidObjectsColumnType")]
		[Display(Order = 2)]
		public string Type => model.Type;

		[ResourceDisplayName(typeof(Devart.SytaTor.FindInvalidObjectsSR), "InvalidObjectsColumnDatabase")]
		[Display(Order = 3)]
		public string Database => GetNamePart("database");

		[ResourceDisplayName(typeof(Devart.SytaTor.FindInvalidObjectsSR), "InvalidObjectsColumnInvalidReason")]
		[Display(Order = 10)]
		public string InvalidReason => error.Message;

		/// <summary>
		/// The object the row belongs to.
		/// </summary>
		[Browsable(false)]
		public InvalidObjectModel Model => model;

		[Browsable(false)]
		public InvalidObjectError Error => error;

		/// <summary>
		/// A part of the object's name ("database", "schema", "object"), or null.
		/// </summary>
		protected string GetNamePart(string part)
		{
			return model.FullNameParts[part];
		}
	}
}

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The kinds of schema objects a comparison reads, as SchemaObject.ObjectType names them.
	/// </summary>
	public static class SchemaObjectTypes
	{
		public const string Table = "Table";
		public const string View = "View";
		public const string Procedure = "Procedure";
		public const string Function = "Function";
		public const string Trigger = "Trigger";

		/// <summary>
		/// The kind of a sys.objects type code; null for a kind the comparison does not read.
		/// </summary>
		public static string FromTypeCode(string code)
		{
			switch ((code ?? string.Empty).Trim().ToUpperInvariant())
			{
				case "U":
					return Table;
				case "V":
					return View;
				case "P":
					return Procedure;
				case "FN":
				case "IF":
				case "TF":
					return Function;
				case "TR":
					return Trigger;
				default:
					return null;
			}
		}

		/// <summary>
		/// The order in which a synchronization creates the kinds (tables first, triggers last).
		/// </summary>
		public static int CreateOrder(string objectType)
		{
			switch (objectType)
			{
				case Table:
					return 0;
				case Function:
					return 1;
				case View:
					return 2;
				case Procedure:
					return 3;
				case Trigger:
					return 4;
				default:
					return 5;
			}
		}
	}
}

namespace Devart.SytaTor.Copilot.Data.Chat
{
	/// <summary>
	/// A parameter of a tool offered to the assistant.
	/// </summary>
	public class ChatToolParameter
	{
		public string Name { get; set; }

		public string Description { get; set; }

		public bool IsRequired { get; set; }

		/// <summary>
		/// The values the parameter may take (null: any string).
		/// </summary>
		public string[] Enum { get; set; }
	}
}

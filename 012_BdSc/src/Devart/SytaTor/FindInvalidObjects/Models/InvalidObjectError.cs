using System.Collections.Specialized;
using Devart.Shell;

namespace Devart.SytaTor.FindInvalidObjects.Models
{
	/// <summary>
	/// One fault of an invalid object: the message, the name that does not resolve (with its parts
	/// "database", "schema", "name") and where that name stands in the object's source text
	/// (Position) and in a generated fix script (ScriptPosition).
	/// </summary>
	public class InvalidObjectError
	{
		private readonly NameValueCollection brokenObjectNameParts = new NameValueCollection();

		public string Message { get; set; }

		public string BrokenObjectName { get; set; }

		public NameValueCollection BrokenObjectNameParts
		{
			get { return brokenObjectNameParts; }
		}

		/// <summary>
		/// The broken name's place in the source text; TextSpan.Empty until it is looked up or when
		/// it could not be found.
		/// </summary>
		public TextSpan Position { get; set; }

		/// <summary>
		/// The broken name's place in the fix script that was generated last.
		/// </summary>
		public TextSpan ScriptPosition { get; set; }

		/// <summary>
		/// The message.
		/// </summary>
		public override string ToString()
		{
			return Message;
		}
	}
}

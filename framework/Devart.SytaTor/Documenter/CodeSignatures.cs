using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// The signatures of a CLR assembly (its references and types), or the messages of the errors
	/// that kept them from being read. ToString and FromString carry it as XML text in a model.
	/// </summary>
	public class CodeSignatures
	{
		private static readonly XmlSerializer serializer = new XmlSerializer(typeof(CodeSignatures));

		public CodeSignatures()
		{
			ReferenceAssemblies = new List<string>();
			TypeSignatureList = new List<TypeSignature>();
		}

		public List<string> ReferenceAssemblies { get; set; }

		public List<TypeSignature> TypeSignatureList { get; set; }

		public List<string> ExceptionMessages { get; set; }

		/// <summary>
		/// Reads signatures written by ToString; an empty text gives empty signatures.
		/// </summary>
		public static CodeSignatures FromString(string text)
		{
			if (string.IsNullOrEmpty(text))
				return new CodeSignatures();
			using (var reader = new StringReader(text))
				return (CodeSignatures)serializer.Deserialize(reader);
		}

		public override string ToString()
		{
			using (var writer = new StringWriter())
			{
				serializer.Serialize(writer, this);
				return writer.ToString();
			}
		}
	}
}

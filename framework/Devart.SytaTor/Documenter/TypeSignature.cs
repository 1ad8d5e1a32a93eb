using System.Collections.Generic;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// The signature of a type of a CLR assembly: kind ("class", "struct"), full name, what it
	/// inherits and its public methods and properties, each as one line of text.
	/// </summary>
	public class TypeSignature
	{
		public TypeSignature()
		{
			InheritInterfaces = new List<string>();
			InheritObjects = new List<string>();
			Methods = new List<string>();
			Properties = new List<string>();
		}

		public string TypeName { get; set; }

		public string Name { get; set; }

		public List<string> InheritInterfaces { get; set; }

		public List<string> InheritObjects { get; set; }

		public List<string> Methods { get; set; }

		public List<string> Properties { get; set; }
	}
}

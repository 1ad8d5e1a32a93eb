using System.Collections.Generic;
using System.Linq;

namespace Devart.SytaTor.Documenter.Model
{
	/// <summary>
	/// What a documentation run works on: its connections and generation options.
	/// </summary>
	internal class DocumenterProject
	{
		public DocumenterProject(IEnumerable<IDataConnection> connections, GenerationOptions options)
		{
			Connections = connections.ToArray();
			Options = options;
		}

		public IDataConnection[] Connections { get; set; }

		public GenerationOptions Options { get; private set; }
	}
}

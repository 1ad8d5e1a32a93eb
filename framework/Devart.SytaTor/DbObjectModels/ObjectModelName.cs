namespace Devart.SytaTor.DbObjectModels
{
	/// <summary>
	/// The name of an object model, with the converter that quotes and compares it for the
	/// model's server.
	/// </summary>
	public class ObjectModelName
	{
		public ObjectModelName(ISchemaObjectNameConverter nameConverter)
		{
			NameConverter = nameConverter;
		}

		/// <summary>
		/// A name set later, for the server the information describes (null for any server).
		/// </summary>
		public ObjectModelName(ISchemaObjectNameConverter nameConverter, IServerInformation serverInformation)
		{
			NameConverter = nameConverter;
			ServerInformation = serverInformation;
		}

		public ISchemaObjectNameConverter NameConverter { get; private set; }

		public IServerInformation ServerInformation { get; private set; }

		public string Name { get; set; }

		/// <summary>
		/// The name as the documentation shows it: the object's own name (its owners are shown
		/// by the tree it stands in).
		/// </summary>
		public string FullName
		{
			get { return Name; }
		}

		public override string ToString()
		{
			return Name;
		}
	}
}

namespace Devart.SytaTor.SqlServer.Trace
{
    using System.Xml;
    using Devart.Shell.Common.ObjectSerializer;
    using Devart.SytaTor;

    /// <summary>
    /// Writes the connection of a profiler document into its "connection" element and reads it
    /// back; the password is written only when SaveSecurity is set.
    /// </summary>
    public class ConnectionSerializer
    {
        private readonly DataConnectionModelSerializer serializer = new DataConnectionModelSerializer();

        public ConnectionSerializer()
        {
        }

        public ConnectionSerializer(IDataConnectionModel connection)
        {
            this.Connection = connection;
        }

        /// <summary>
        /// The connection model; null until one is given or read.
        /// </summary>
        public IDataConnectionModel Connection { get; private set; }

        public bool SaveSecurity { get; set; }

        /// <summary>
        /// Writes the connection values into the writer's open element.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            if (this.Connection == null)
                return;
            using (XmlStorageGeneral storage = new XmlStorageGeneral(null, writer))
            {
                this.serializer.Serialize(storage, this.Connection, this.SaveSecurity);
            }
        }

        /// <summary>
        /// Reads the connection from the element the reader stands on and moves past it.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            reader.MoveToContent();
            if (reader.IsEmptyElement)
            {
                reader.Read();
                return;
            }
            reader.ReadStartElement();
            using (XmlStorageGeneral storage = new XmlStorageGeneral(reader, null))
            {
                this.Connection = this.serializer.Deserialize(storage);
            }
            reader.ReadEndElement();
        }
    }
}

/*
 * Writes a document's data connections into an XML "Servers" element and reads connection models
 * back from XML. SerializeConnections writes one "ConnectionModel" element per connection, with
 * the server identity as its "Name" attribute. It passes the model body to the container's
 * IDataConnectionModelSerializer through an XmlStorageGeneral that wraps the writer.
 * LoadConnections reads the same layout from a file and deserializes each model; when a name was
 * stored, it rebuilds the model through IConnectionModelBuilder so that the name is applied.
 * ReadServers reads a different layout, "Server" elements with "ConnectionString" and
 * "ConnectionName" children, and builds a model from those two values.
 */
using System.IO;
using System.Collections.Generic;
using System.Xml;
using Devart.Shell;
using Devart.Shell.Common.ObjectSerializer;
using Devart.SytaTor.Documenter.Integration;
using mK;
using Devart.SytaTor.UI;

namespace Devart.SytaTor.Documenter.Serialization {
	public class DocConnectionSerializer {

        /// <summary>
        /// Writes one complete "Servers" element and leaves the writer after its end tag; the
        /// caller owns the writer and the surrounding document. fullSerialization is passed
        /// unchanged to the model serializer.
        /// </summary>
        internal static void SerializeConnections(XmlTextWriter writer, DocumentControl document, bool fullSerialization)
        {
            writer.WriteStartElement("Servers");
            foreach(IDataConnection connection in document.Properties.Connections) {
                writer.WriteStartElement("ConnectionModel");
                writer.WriteAttributeString("Name", connection.ConnectionSupport.ServerIdentity);
                // The using block closes the storage before WriteEndElement, so everything the
                // model serializer writes ends up inside this ConnectionModel element.
                using (var storage = new XmlStorageGeneral(null, writer))
                {
                    document.Container.Resolve<IDataConnectionModelSerializer>().Serialize(storage, connection.ConnectionSupport.DataConnectionModel, fullSerialization);
                }

                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Returns an empty list when the file has no Servers element; otherwise it returns one
        /// model for each ConnectionModel that has a PropertyValue, in document order.
        /// </summary>
        internal static List<IDataConnectionModel> LoadConnections(IIocContainer container, string fileName)
        {
            var result = new List<IDataConnectionModel>();
            using (var reader = new XmlTextReader(fileName, new StreamReader(fileName)))
            {
                // With a null XmlResolver the reader does not fetch external entities or DTDs
                // referenced by the file.
                reader.XmlResolver = null;
                reader.MoveToContent();
                if (reader.ReadToDescendant("Servers"))
                {
                    // ReadToFollowing is not limited to the Servers subtree, so it also picks up
                    // ConnectionModel elements that appear later anywhere in the file.
                    while (reader.ReadToFollowing("ConnectionModel"))
                    {
                        string name = null;
                        // The Name attribute is optional; without it the deserialized model is
                        // added as it is. MoveToAttribute leaves the reader on the attribute node,
                        // which is why MoveToElement follows.
                        if (reader.MoveToAttribute("Name"))
                        {
                            name = reader.Value;
                        }
                        // ReadToDescendant searches only inside the current ConnectionModel, so a
                        // connection lacking a PropertyValue is skipped.
                        reader.MoveToElement();
                        if (reader.ReadToDescendant("PropertyValue"))
                        {
                            // This storage wraps only the reader, which is positioned on the first
                            // PropertyValue that the model serializer consumes.
                            using (var storage = new XmlStorageGeneral(reader, null))
                            {
                                var model = container.Resolve<IDataConnectionModelSerializer>().Deserialize(storage);
                                // With a stored name, the container supplies a builder for the
                                // deserialized model, the "Name" parameter is set, and the built
                                // model is added instead of the original. The continue skips the
                                // plain Add below.
                                if (name != null)
                                {
                                    var builder = container.Resolve<IConnectionModelBuilder>(model);
                                    builder.SetParameter("Name", name);
                                    result.Add(builder.Build());
                                    continue;
                                }
                                result.Add(model);
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Reads consecutive Server elements from the reader's current position to the end of
        /// input. Every Server produces a model even when both children are missing, in which case
        /// the builder receives a null connection string.
        /// </summary>
        internal List<IDataConnectionModel> ReadServers(IIocContainer container, XmlTextReader reader)
        {
            var result = new List<IDataConnectionModel>();
            while (reader.ReadToFollowing("Server"))
            {
                string connectionString = null;
                string connectionName = null;
                // Scans the Server's child elements until its own end tag; ReadString returns the
                // text content of the current child element.
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "Server")
                        break;

                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "ConnectionString":
                                connectionString = reader.ReadString();
                                break;

                            case "ConnectionName":
                                connectionName = reader.ReadString();
                                break;
                        }
                    }
                }

                // A name is derived from the connection string only when no ConnectionName was
                // given. The base hook returns null, which leaves the model unnamed.
                if (connectionName == null && connectionString != null)
                {
                    connectionName = GetConnectionNameFromConnectionString(connectionString) ?? connectionName;
                }

                var builder = container.Resolve<IConnectionModelBuilder>();
                builder.SetConnectionString(connectionString);
                if (connectionName != null)
                {
                    builder.SetParameter("Name", connectionName);
                }

                result.Add(builder.Build());
            }

            return result;
        }

        /// <summary>
        /// Override point for subclasses; a null return means no name could be derived.
        /// </summary>
        protected virtual string GetConnectionNameFromConnectionString(string connectionString)
        {
            return null;
        }
    }
}

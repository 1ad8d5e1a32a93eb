/*
 * Reads one captured event, given as an XML string, into an XEventInstance with its attributes,
 * data items and action items. Parse checks that the first node is an event element and copies its
 * attributes. Unless told to skip content, it then walks the rest of the input with one
 * forward-only reader, handing that reader to ReadDataItem or ReadActionItem at each data or
 * action element. Those helpers advance the same reader to the matching end tag and read the type,
 * value and text children. They record an XmlException from a value or text on the item instead of
 * throwing it.
 */
using GDzv;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;
using Devart.Shell.Common;

namespace Devart.SytaTor.SqlServer.Trace
{
    /// <summary>
    /// Describes an error that occurred while a value of a captured event was read.
    /// </summary>
    internal class XEventErrorInfo
    {
        public string ExceptionType { get; set; }

        public string Message { get; set; }

        /// <summary>
        /// Joins type and message with a colon, for example System.Xml.XmlException:message.
        /// </summary>
        public override string ToString()
        {
            return this.ExceptionType + ":" + this.Message;
        }
    }

    /// <summary>
    /// Represents a data item of a captured event.
    /// </summary>
    [DebuggerDisplay("{Name}")]
    internal class XEventDataItem
    {
        public string Name { get; set; }

        public string Type { get; set; }

        public string Value { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// Set when reading the value or text failed; a later failure on the same item replaces an
        /// earlier one.
        /// </summary>
        public XEventErrorInfo Error { get; set; }
    }

    /// <summary>
    /// Represents an action value of a captured event.
    /// </summary>
    [DebuggerDisplay("{Package}.{Name}")]
    internal class XEventActionItem
    {
        public string Name { get; set; }

        public string Package { get; set; }

        public string Type { get; set; }

        public string Value { get; set; }

        public string Text { get; set; }

        public XEventErrorInfo Error { get; set; }
    }

    /// <summary>
    /// Represents a captured event read from its XML representation.
    /// </summary>
    [DebuggerDisplay("{Package}.{Name}")]
    internal class XEventInstance
    {
        /// <summary>
        /// Instances come only from Parse.
        /// </summary>
        private XEventInstance()
        {
        }

        public string Id { get; private set; }

        public string Name { get; private set; }

        public string Package { get; private set; }

        public string Version { get; private set; }

        /// <summary>
        /// Kept as the raw text of the timestamp attribute, with no parsing.
        /// </summary>
        public string Timestamp { get; private set; }

        /// <summary>
        /// Gets the source XML when the content of the event was not read.
        /// </summary>
        public string RawXml { get; private set; }

        /// <summary>
        /// Items are kept in document order; the list is empty, not null, when content is skipped.
        /// </summary>
        public IEnumerable<XEventDataItem> Data { get; private set; }

        public IEnumerable<XEventActionItem> Actions { get; private set; }

        public static XEventInstance Parse(string xml, bool readContent = true)
        {
            XmlReaderSettings settings = new XmlReaderSettings() { IgnoreWhitespace = true };
            XmlReader reader = XmlReader.Create(new StringReader(xml), settings);
            // The event element must be the very first node. A leading XML declaration or comment
            // becomes the current node instead, its name is not event, and Parse throws.
            if (!reader.Read())
            {
                throw new XEventException("Can not deserialize the data of event. There is no xml nodes.");
            }
            if (!string.Equals(reader.Name, "event", StringComparison.Ordinal))
            {
                throw new XEventException("Can not deserialize the data of event. There is no xml element 'event'.");
            }

            XEventInstance result = new XEventInstance();
            List<XEventDataItem> data = new List<XEventDataItem>();
            List<XEventActionItem> actions = new List<XEventActionItem>();
            result.Data = data;
            result.Actions = actions;

            // Unknown attributes are ignored and a missing one leaves its property null. The loop
            // ends with the reader on an attribute, and the next Read from there moves into the
            // element's content.
            while (reader.MoveToNextAttribute())
            {
                switch (reader.Name)
                {
                    case "name":
                        result.Name = reader.Value;
                        break;
                    case "package":
                        result.Package = reader.Value;
                        break;
                    case "id":
                        result.Id = reader.Value;
                        break;
                    case "version":
                        result.Version = reader.Value;
                        break;
                    case "timestamp":
                        result.Timestamp = reader.Value;
                        break;
                }
            }

            // Without content reading, the whole input is kept in RawXml and Data and Actions stay
            // empty.
            if (!readContent)
            {
                result.RawXml = xml;
                return result;
            }

            // Each item is added to its list before its children are read. The helpers stop with
            // the reader on the item's end tag, so the next Read here resumes after it.
            while (reader.Read())
            {
                if (string.Equals(reader.Name, "data", StringComparison.Ordinal))
                {
                    XEventDataItem item = new XEventDataItem();
                    // The first attribute is taken as the name whatever it is called, so a data
                    // element whose first attribute is not name gets that attribute's value as its
                    // Name.
                    if (reader.MoveToFirstAttribute())
                    {
                        item.Name = reader.Value;
                    }
                    data.Add(item);
                    ReadDataItem(reader, item);
                }
                else if (string.Equals(reader.Name, "action", StringComparison.Ordinal))
                {
                    XEventActionItem item = new XEventActionItem();
                    // Unlike data attributes, action attributes are matched by name in any order,
                    // and a missing package leaves Package null.
                    while (reader.MoveToNextAttribute())
                    {
                        if (string.Equals(reader.Name, "name", StringComparison.Ordinal))
                        {
                            item.Name = reader.Value;
                        }
                        else if (string.Equals(reader.Name, "package", StringComparison.Ordinal))
                        {
                            item.Package = reader.Value;
                        }
                    }
                    actions.Add(item);
                    ReadActionItem(reader, item);
                }
            }
            return result;
        }

        /// <summary>
        /// Reads the children of one data element until its end tag. End tags of inner elements are
        /// skipped, and only type, value and text children are used.
        /// </summary>
        private static void ReadDataItem(XmlReader reader, XEventDataItem item)
        {
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement)
                {
                    if (reader.Name == "data")
                    {
                        break;
                    }
                    continue;
                }
                // A type child is read from its attributes only, and outside the try, so an error
                // there is not caught here.
                if (string.Equals(reader.Name, "type", StringComparison.Ordinal))
                {
                    item.Type = ReadTypeName(reader);
                    continue;
                }
                try
                {
                    if (string.Equals(reader.Name, "value", StringComparison.Ordinal))
                    {
                        item.Value = ReadElementValue(reader);
                    }
                    else if (string.Equals(reader.Name, "text", StringComparison.Ordinal))
                    {
                        item.Text = ReadElementValue(reader);
                    }
                }
                catch (XmlException ex)
                {
                    // A malformed value or text is logged and recorded on the item, and reading
                    // goes on with the next node instead of failing the whole event.
                    Tracer.WriteException(ex);
                    item.Error = CreateErrorInfo(ex);
                }
            }
        }

        /// <summary>
        /// Works like ReadDataItem but for an action element, stopping at the action end tag.
        /// </summary>
        private static void ReadActionItem(XmlReader reader, XEventActionItem item)
        {
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement)
                {
                    if (reader.Name == "action")
                    {
                        break;
                    }
                    continue;
                }
                if (string.Equals(reader.Name, "type", StringComparison.Ordinal))
                {
                    item.Type = ReadTypeName(reader);
                    continue;
                }
                try
                {
                    if (string.Equals(reader.Name, "value", StringComparison.Ordinal))
                    {
                        item.Value = ReadElementValue(reader);
                    }
                    else if (string.Equals(reader.Name, "text", StringComparison.Ordinal))
                    {
                        item.Text = ReadElementValue(reader);
                    }
                }
                catch (XmlException ex)
                {
                    Tracer.WriteException(ex);
                    item.Error = CreateErrorInfo(ex);
                }
            }
        }

        /// <summary>
        /// Builds a package-qualified type name from the attributes: package p and name t give p.t,
        /// and with no package the result is t alone. The reader is left on the last attribute.
        /// </summary>
        private static string ReadTypeName(XmlReader reader)
        {
            string name = null;
            string package = null;
            while (reader.MoveToNextAttribute())
            {
                if (string.Equals(reader.Name, "name", StringComparison.Ordinal))
                {
                    name = reader.Value;
                }
                else if (string.Equals(reader.Name, "package", StringComparison.Ordinal))
                {
                    package = reader.Value;
                }
            }
            if (package == null)
            {
                return name;
            }
            return string.Format("{0}.{1}", package, name);
        }

        private static XEventErrorInfo CreateErrorInfo(XmlException ex)
        {
            return new XEventErrorInfo()
            {
                ExceptionType = ex.GetType().FullName,
                Message = ex.Message
            };
        }

        /// <summary>
        /// Returns an empty string for an empty element such as &lt;value/&gt; or
        /// &lt;value&gt;&lt;/value&gt;, and the text for a text child. For any other child it
        /// returns that child's markup. When it returns text, the reader stays on the text node,
        /// and the caller's loop then skips the closing tag.
        /// </summary>
        private static string ReadElementValue(XmlReader reader)
        {
            if (reader.IsEmptyElement)
            {
                return string.Empty;
            }
            reader.ReadStartElement();
            if (reader.NodeType == XmlNodeType.EndElement)
            {
                return string.Empty;
            }
            if (reader.HasValue)
            {
                return reader.Value;
            }
            // ReadOuterXml returns only the first child node's markup and moves the reader past
            // it.
            return reader.ReadOuterXml();
        }
    }
}

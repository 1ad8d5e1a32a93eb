using GDzv;
using System;
using System.Xml.Serialization;

namespace Devart.SytaTor.SqlServer.Trace.Template
{
    /// <summary>
    /// Represents base type of complex structures like <see cref="XmlEvent"/> and <see cref="XmlAction"/>.
    /// </summary>
    [Serializable]
    public class XmlBase
    {
    }
}

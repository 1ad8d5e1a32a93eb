/*
 * Finds the hint layout for a plan element type and reads it from XML. Get first walks the type
 * and each of its base types through a static cache keyed by Type. On a miss, Load walks the same
 * chain looking for an embedded resource named after each type's simple name, and deserializes the
 * first one it finds into a PlanHint. The result is then cached under the type named by its Type
 * attribute. The other classes are the serializable shapes of that XML: a hint has a title
 * property and categories, each category holds properties, and a property may carry a font.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using Devart.SytaTor.SqlServer.Profiler.Models;

namespace Devart.SytaTor.SqlServer.Profiler.Hints
{
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.schemas.devart.com/sytaTor/sqlstudio/planhint")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.schemas.devart.com/sytaTor/sqlstudio/planhint", IsNullable=false)]
    public partial class PlanHint
    {
        private HintProperty titleField;

        /// <summary>
        /// Backing array for Categories; XmlSerializer reads and writes it as a Categories element
        /// wrapping one Category element per entry.
        /// </summary>
        private HintCategory[] categoriesField;

        /// <summary>
        /// Holds a type name that Get resolves in the entity type's assembly to choose the cache
        /// key; it is read from the Type attribute of the root element.
        /// </summary>
        private string typeField;

        /// <remarks/>
        public HintProperty Title
        {
            get
            {
                return this.titleField;
            }
            set
            {
                this.titleField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlArrayItemAttribute("Category", IsNullable=false)]
        public HintCategory[] Categories
        {
            get
            {
                return this.categoriesField;
            }
            set
            {
                this.categoriesField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        /// <summary>
        /// Gets plan element hint for specified <see cref="Type"/>.
        /// </summary>
        /// <param name="entityType">The <see cref="Type"/> to get hints.</param>
        /// <returns>plan element hint.</returns>
        public static PlanHint Get(Type entityType)
        {
            // Both the cache walk and Load dereference the type, so a null argument is rejected up
            // front.
            if (entityType == null)
                throw new ArgumentNullException("entityType");

            PlanHint result;
            // Checks the given type first, then each base type up to System.Object. If a hint is
            // cached under base class B and the caller asks for D deriving from B, the loop
            // returns B's hint without loading anything.
            Type pType = entityType;
            do
            {
                if(planHints.TryGetValue(pType, out result))
                    return result;
                pType = pType.BaseType;
            } while (pType != null);

            // Reached only when no type in the chain is cached yet.
            result = Load(entityType);
            // Nothing is cached for a null result, so the next call for the same type searches the
            // resources again.
            if (result == null)
                return null;

            // The cache key is the type named in the XML, not entityType. Passing true makes
            // GetType throw when that name does not resolve in the assembly. Later lookups for
            // entityType hit the cache only when the named type is entityType or one of its base
            // types.
            pType = entityType.Assembly.GetType(result.Type, true);
            planHints.Add(pType, result);

            return result;
        }

        private static PlanHint Load(Type entityType)
        {
            // Resources are searched only in the assembly that defines entityType.
            Assembly assemblyThis = entityType.Assembly;

            Type pType = entityType;
            do
            {
                // The name uses Type.Name, so the namespace is dropped. For class D deriving from
                // B, the loop tries the resource ending ".D.xml", then ".B.xml", and so on up to
                // ".Object.xml". Two types with the same simple name map to the same resource.
                string resName = "Devart.SytaTor.QueryProfiler.SqlServer.ProfilerDiagram.Hints.Metadata." + pType.Name + ".xml";
                // GetManifestResourceInfo returns null when no resource has this name, which sends
                // the loop on to the base type.
                ManifestResourceInfo info = assemblyThis.GetManifestResourceInfo(resName);
                if (info != null)
                {
                    Stream stHints = assemblyThis.GetManifestResourceStream(resName);
                    // The serializer expects a root PlanHint element in the planhint namespace
                    // declared on the class.
                    XmlSerializer serHint = new XmlSerializer(typeof (PlanHint));
                    return (PlanHint)serHint.Deserialize(stHints);
                }

                pType = pType.BaseType;
            }
            while (pType != null);

            // No type in the chain had a matching resource.
            return null;
        }

        /// <summary>
        /// A single static map shared by all callers and all entity types, filled only by Get.
        /// </summary>
        private static IDictionary<Type, PlanHint> planHints = new Dictionary<Type, PlanHint>();
    }

    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.schemas.devart.com/sytaTor/sqlstudio/planhint")]
    public partial class HintProperty
    {
        /// <summary>
        /// Nested Font element. It stays null when the XML has no such element.
        /// </summary>
        private FontType fontField;

        private string nameField;

        private string typeField;

        private string formatField;

        private string displayNameField;

        /// <summary>
        /// Read from the Required attribute. When the attribute is absent, the value stays false.
        /// </summary>
        private bool requiredField;

        /// <remarks/>
        public FontType Font
        {
            get
            {
                return this.fontField;
            }
            set
            {
                this.fontField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string Format
        {
            get
            {
                return this.formatField;
            }
            set
            {
                this.formatField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string DisplayName
        {
            get
            {
                return this.displayNameField;
            }
            set
            {
                this.displayNameField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Required
        {
            get
            {
                return this.requiredField;
            }
            set
            {
                this.requiredField = value;
            }
        }
    }

    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.schemas.devart.com/sytaTor/sqlstudio/planhint")]
    public partial class FontType
    {
        /// <summary>
        /// Both values are kept as raw attribute strings; nothing in this class parses them.
        /// </summary>
        private string nameField;

        private string fontStyleField;

        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string FontStyle
        {
            get
            {
                return this.fontStyleField;
            }
            set
            {
                this.fontStyleField = value;
            }
        }
    }

    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.schemas.devart.com/sytaTor/sqlstudio/planhint")]
    public partial class HintCategory
    {
        /// <summary>
        /// Serialized as a Properties element wrapping one Property element per entry.
        /// </summary>
        private HintProperty[] propertiesField;

        private string titleField;

        private string formatField;

        /// <summary>
        /// Kept as the raw attribute string; it is not parsed here.
        /// </summary>
        private string foreColorField;

        /// <summary>
        /// Sets the same value that the DefaultValue attribute on Format declares. A Category
        /// element with no Format attribute therefore deserializes to "{0}:{1}", and XmlSerializer
        /// leaves the attribute out when writing that value.
        /// </summary>
        public HintCategory()
        {
            this.formatField = "{0}:{1}";
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlArrayItemAttribute("Property", IsNullable=false)]
        public HintProperty[] Properties
        {
            get
            {
                return this.propertiesField;
            }
            set
            {
                this.propertiesField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string Title
        {
            get
            {
                return this.titleField;
            }
            set
            {
                this.titleField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        [global::System.ComponentModel.DefaultValueAttribute("{0}:{1}")]
        public string Format
        {
            get
            {
                return this.formatField;
            }
            set
            {
                this.formatField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string ForeColor
        {
            get
            {
                return this.foreColorField;
            }
            set
            {
                this.foreColorField = value;
            }
        }
    }
}

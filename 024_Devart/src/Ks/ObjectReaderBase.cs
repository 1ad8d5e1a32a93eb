using System;
using Devart.SytaTor;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.SourceControl.SqlServer;

namespace Ks
{
    /// <summary>
    /// The base of the older Ks readers over the clean reader base (ServerObjectReader), with its
    /// own forms of some of its members.
    /// </summary>
    internal abstract class ObjectReaderBase : ServerObjectReader
    {
        protected ObjectReaderBase(string name) : base(name)
        {
        }

        /// <summary>
        /// CreateReference.
        /// </summary>
        protected IDbObjectReference CreateReferenceAt(string name, DbObjectType type, ILocation location)
        {
            return this.CreateReference(name, type, DbObjectReferenceType.Default, location);
        }

        /// <summary>
        /// CreateObjectReference of a schema object.
        /// </summary>
        protected IDbObjectReference CreateSchemaObjectReference(string schema, string name, DbObjectType type, string kind)
        {
            return this.CreateObjectReference(schema, name, type);
        }

        /// <summary>
        /// Adds a model whose Parent is set.
        /// </summary>
        protected void AddParentedModel(IDbObjectModel model, DbObjectType type)
        {
            this.AddModel(model);
        }

        /// <summary>
        /// The kind of a type code of sys.objects (OBJECTPROPERTYEX BaseType); Unknown for a code
        /// of no kind.
        /// </summary>
        public static DbObjectType ParseObjectType(string code, bool throwOnUnknown)
        {
            string type = SqlDbObjectUtils.GetType(code);
            try
            {
                return DbObjectType.FromString(type);
            }
            catch (ArgumentException)
            {
                if (throwOnUnknown)
                    throw;
                return DbObjectType.Unknown;
            }
        }
    }
}

using System;
using Devart.SytaTor;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.SourceControl.SqlServer;

namespace Ks
{
    /// <summary>
    /// The older name of the clean reader base (ServerObjectReader) with the older names of its
    /// members.
    /// </summary>
    internal abstract class ObjectReaderBase : ServerObjectReader
    {
        protected ObjectReaderBase(string name) : base(name)
        {
        }

        /// <summary>
        /// CreateModelPath.
        /// </summary>
        protected ILocation wfX()
        {
            return this.CreateModelPath();
        }

        /// <summary>
        /// CreateReference.
        /// </summary>
        protected IDbObjectReference PfL(string name, DbObjectType type, ILocation location)
        {
            return this.CreateReference(name, type, DbObjectReferenceType.Default, location);
        }

        /// <summary>
        /// CreateObjectReference of a schema object.
        /// </summary>
        protected IDbObjectReference Ffz(string schema, string name, DbObjectType type, string kind)
        {
            return this.CreateObjectReference(schema, name, type);
        }

        /// <summary>
        /// Adds a model whose Parent is set.
        /// </summary>
        protected void Yfb(IDbObjectModel model, DbObjectType type)
        {
            this.AddModel(model);
        }

        /// <summary>
        /// AddModel of a model of the schema.
        /// </summary>
        protected void Ws3(IDbObjectModel model, string schema, DbObjectType ownerType)
        {
            this.AddModel(model, schema, ownerType);
        }

        /// <summary>
        /// Whether the server has owners of database objects (2005 and later).
        /// </summary>
        protected bool BOI()
        {
            return this.Is2005OrGreater();
        }

        /// <summary>
        /// The kind of a type code of sys.objects (OBJECTPROPERTYEX BaseType); Unknown for a code
        /// of no kind.
        /// </summary>
        public static DbObjectType OOQ(string code, bool throwOnUnknown)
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

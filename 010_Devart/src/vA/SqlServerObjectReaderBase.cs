using Devart.SytaTor;
using Devart.SytaTor.Repository;

namespace vA
{
    /// <summary>
    /// Subclasses must call BeforeFetch before any search runs.
    /// </summary>
    internal abstract class SqlServerObjectReaderBase : QAV 
    {
        private QAV.nqG lookupState;

        protected SqlServerObjectReaderBase(DbObjectType objectType, string typeName) :
            base(objectType, typeName)
        {
        }

        public override void BeforeFetch()
        {
            base.BeforeFetch();
            // The lookup state must be rebuilt after the base preparation, so each fetch searches
            // the current object collection and starts again from position 0.
            lookupState = new nqG(Context.GetCollection(this, this.iVv), 0);
        }

        /// <summary>
        /// Performs a search for a database object.
        /// </summary>
        /// <param name="name">A <see cref="string"/> that is the name of the database object.</param>
        /// <param name="schemaName">A <see cref="string"/> that is the schema name.</param>
        protected override Devart.SytaTor.IDbObjectModel bl1(string name, string schemaName = null)
        {
            // A null schema name means the search matches by name alone. The shared position is
            // passed by reference so later searches can carry on from it.
            if (schemaName != null)
                return yV.Ju(this.lookupState.xMM, schemaName, name, ref this.lookupState.FMi);
            else
                return yV.cK(this.lookupState.xMM, name, ref this.lookupState.FMi);
        }

        protected Devart.SytaTor.IDbObjectModel FindObject(string name, string schemaName, string dbName)
        {
            return yV.cR(this.lookupState.xMM, dbName, schemaName, name, ref this.lookupState.FMi);
        }
    }
}

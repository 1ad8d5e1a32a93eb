/*
 * Fetches the stored source text of one procedure and saves it as a declaration property of the
 * root procedure model. GetQuery switches to the database given in queryString and selects
 * syscomments text rows for the procedure and schema found among the context's root models.
 * BeforeFetch starts an empty buffer, Read appends each row's text in order, and AfterFetch writes
 * the joined text to each declaration criterion whose key maps to def. Read depends on BeforeFetch
 * having run first, since the buffer is created there.
 */
using System.Data;
using System.Linq;
using System.Text;
using Devart.SytaTor;
using Devart.SytaTor.Data.Interfaces;
using Devart.SytaTor.Repository;
using Devart.SytaTor.Repository.Describe;

namespace DatabaseServices
{
    internal class ProcedureDefinitionLoader : ServerReaderBase
    {
        /// <summary>
        /// Collects the definition across rows, since syscomments can split one long body over
        /// several rows.
        /// </summary>
        StringBuilder query;

        public ProcedureDefinitionLoader() : base("TestLoadUp") { }

        #region ServerReader Members

        public override string GetQuery(string queryString) {
            var procedureName = GetNameConverter().ValidateString(Context.GetRootModel(DbObjectType.Procedure).Name);
            var schemaName = GetNameConverter().ValidateString(Context.GetRootModel(DbObjectType.Schema).Name);
            // Placeholder 3 is the column alias def, the same key that Read and GetContentKey use.
            // The schema and procedure names pass through the converter's ValidateString before
            // they go into the SQL.
            return string.Format(@"USE {0};
SELECT
  text as {3}
FROM syscomments c
LEFT JOIN sys.objects o ON o.object_id = c.id
WHERE SCHEMA_NAME(o.schema_id) = {1} AND o.name = {2};",
                GetNameConverter().Validate(queryString, (IServerInformation)null),
                schemaName,
                procedureName,
                "def");
        }

        public override void BeforeFetch() {
            query = new StringBuilder();
            base.BeforeFetch();
        }

        public override void AfterFetch() {
            var procedure = Context.GetRootModel(DbObjectType.Procedure);
            var codeProperties = Context.Info.Criterias
                .Where(c => c.ContentType == ModelContentType.Declaration)
                .Select(c => (object)c.Content);

            // Each Content is boxed as object and unboxed to byte by the foreach cast, so a
            // Content that is not a boxed byte throws InvalidCastException here.
            foreach (byte p in codeProperties) {
                if (GetContentKey(p) == "def") {
                    procedure.Properties.SetProperty(p, query.ToString());
                }
            }
            base.AfterFetch();
        }

        public override void Read(IDataReader reader) {
            query.Append(reader.GetString(reader.GetOrdinal("def")));
        }

        #endregion

        /// <summary>
        /// Maps only property id 5 to the def key; every other id returns null, so AfterFetch skips
        /// it.
        /// </summary>
        public string GetContentKey(byte propertyId) {
            if (5 == propertyId) {
                return "def";
            }
            return null;
        }
    }
}

/*
 * Loads tSQLt test classes for the current database as schema models. Each query row becomes a
 * schema whose parent reference names the database returned by DB_NAME(), and each schema is
 * marked to load its procedures. After fetching, schema loading is removed from the parent's
 * load-up types.
 */
#region Using Directives

using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

#endregion Usings

namespace DatabaseServices
{
    internal class TestClassLoader : ServerReaderBase
    {
        public TestClassLoader()
            : base("TestClass")
        {
            Name = "TestClasses";
        }

        public override void AfterFetch()
        {
            Context.Parent.Members.RemoveLoadUpType(DbObjectType.Schema);
            base.AfterFetch();
        }

        public override string GetQuery(string parameters)
        {
            // The parameters argument is ignored, and the query always reads every test class.
            return @"SELECT tc.Name, DB_NAME() [database] FROM tSQLt.TestClasses tc;";
        }

        public override void Read(IDataReader reader)
        {
            SqlSchemaModel result = new SqlSchemaModel(Location)
            {
                Name = reader.GetString(reader.GetOrdinal("name")),
                Parent = new DbObjectReference
                {
                    Name = reader.GetString(reader.GetOrdinal("database")),
                    ObjectType = DbObjectType.Database
                }
            };
            result.Members.AddLoadUpType(DbObjectType.Procedure);

            Context.AddModel(result);
        }
    }
}

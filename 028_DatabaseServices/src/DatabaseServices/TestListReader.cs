/*
 * Lists the tSQLt tests in a database and turns each row into a procedure model. Each model sits
 * under a schema named after its test class and a database named after the current database.
 */
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using System;
using System.Data;

namespace DatabaseServices
{
    class TestListReader : ServerReaderBase
    {
        public TestListReader() : base("Test")
		{
		}

		public override void AfterFetch()
		{
			// Calls RemoveLoadUpType for procedures on each member of the object two levels above
			// this reader's parent.
			foreach (IDbObjectModel member in base.Context.Parent.Parent.Object.Members.GetMembers())
			{
				member.Members.RemoveLoadUpType(DbObjectType.Procedure);
			}
			base.AfterFetch();
		}

		public override string GetQuery(string databaseName)
		{
            // The column aliases must match the names looked up in Read. GetString throws if any
            // of those columns is NULL.
            return $@"SELECT t.Name name, t.TestClassName class, DB_NAME() [database] FROM tSQLt.Tests t;";
		}

		public override void Read(IDataReader reader)
		{
            var proc = new SqlProcedureModel(new ObjectModelName(GetNameConverter(), (IServerInformation)null), Location)
            {
                Name = reader.GetString(reader.GetOrdinal("name")),
                Parent = new DbObjectReference
                {
                    Name = reader.GetString(reader.GetOrdinal("class")),
                    ObjectType = DbObjectType.Schema,
                    Parent = new DbObjectReference
                    {
                        Name = reader.GetString(reader.GetOrdinal("database")),
                        ObjectType = DbObjectType.Database,
                    }
                }
            };
            Context.AddModel(proc);
        }
	}
}

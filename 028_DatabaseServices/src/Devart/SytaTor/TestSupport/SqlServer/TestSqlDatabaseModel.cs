/*
 * Adds two Version-valued properties to the SQL Server database model, kept in the inherited
 * property bag under keys 254 and 255 rather than in fields.
 */
using System;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.TestSupport.SqlServer
{
    internal class TestSqlDatabaseModel : SqlDatabaseModel
    {
        public TestSqlDatabaseModel(ObjectModelName c, ILocation e) : base(c, e) { }

        public Version ServerVersion
        {
            get
            {
                // Yields null when nothing has been stored under this key.
                return this.Properties.GetProperty<Version>(254, null);
            }
            set
            {
                this.Properties.SetProperty(254, value);
            }
        }

        public Version EngineVersion
        {
            get
            {
                // Uses a different key from ServerVersion, so the two values are stored
                // separately.
                return this.Properties.GetProperty<Version>(255, null);
            }
            set
            {
                this.Properties.SetProperty(255, value);
            }
        }
    }
}

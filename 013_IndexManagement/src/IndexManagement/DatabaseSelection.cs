/*
 * Describes what the index manager works on: a connection, a database name, a parent object name
 * and a list of selected object names, exposed through IConnectionContext. All four values are set
 * once in the constructor through private setters, and nulls are stored as given.
 */
using System.Collections.Generic;
using Devart.SytaTor;
using Devart.SytaTor.IndexManager;

namespace IndexManagement
{
    internal class DatabaseSelection : IConnectionContext
    {
        private IDataConnectionSupport dataConnection;
        string databaseName;

        private string connectionId;

        private IEnumerable<string> schemaNames;

        public DatabaseSelection(IDataConnectionSupport idataConnectionSupport, string databaseName, string parentFullName, IEnumerable<string> selectedObjects)
        {
            this.SetDataConnection(idataConnectionSupport);
            this.DatabaseName = databaseName;
            // The parent full name is stored as the connection id and the selected objects as the
            // schema names. Callers read them back under those names, so this parameter order is
            // the only mapping between the two.
            SetConnectionId(parentFullName);
            SetSchemaNames(selectedObjects);
        }

        public IDataConnectionSupport GetDataConnection()
        {
            return dataConnection;
        }

        private void SetDataConnection(IDataConnectionSupport value)
        {
            dataConnection = value;
        }

        public string DatabaseName
        {
            get { return databaseName; }
            private set { databaseName = value; }
        }

        public string GetConnectionId()
        {
            return connectionId;
        }

        private void SetConnectionId(string value)
        {
            connectionId = value;
        }

        public IEnumerable<string> GetSchemaNames()
        {
            return schemaNames;
        }

        private void SetSchemaNames(IEnumerable<string> value)
        {
            schemaNames = value;
        }
    }
}

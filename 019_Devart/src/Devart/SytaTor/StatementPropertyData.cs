/*
 * Holds a statement's property table together with its id and text. The setters are private and
 * are used only by the constructor, so the values do not change after construction. Only the table
 * is checked: null throws ArgumentNullException, while the id and the text are stored unchecked,
 * so the text may be null. GetPropertyTable in the properties control unwraps PropertyTable from
 * it.
 */
using System;
using System.Data;

namespace Devart.SytaTor
{
    internal class StatementPropertyData
    {
        private System.Data.DataTable propertyTable;

        private int statementId;

        private String statementText;

        public StatementPropertyData(DataTable propertyTable, int statementId, String statementText)
        {
            if (propertyTable == null)
            {
                throw new ArgumentNullException("propertyTable");
            }

            PropertyTable = propertyTable;
            StatementId = statementId;
            StatementText = statementText;
        }

        public DataTable PropertyTable
        {
            get { return propertyTable; }
            private set { propertyTable = value; }
        }

        public int StatementId
        {
            get { return statementId; }
            private set { statementId = value; }
        }

        public String StatementText
        {
            get { return statementText; }
            private set { statementText = value; }
        }
    }
}

/*
 * Adapts the shared WCF service base to SQL Server. It supplies the debugger, provider and
 * editor-factory ids and the compare command group that the base class asks for. It also builds
 * and reads SqlParameter objects, with the SqlType passed around as a plain int. A lazily created
 * static instance is offered next to the public constructor.
 */
using System;
using Devart.Data.SqlServer;
using Devart.SytaTor;
using Devart.SytaTor.Common.SqlServer;
using Devart.SytaTor.Wcf;
using Devart.SytaTor.DbObjects;
using System.Data;

using Constants = Devart.SytaTor.Constants;

namespace Devart.SytaTor.Wcf.SqlServer
{
    public class SqlServerWcfService : SytaTorWcfService
    {
        private static SqlServerWcfService _instance;

        public static SqlServerWcfService Instance
        {
            get 
            {
                // The instance is built on the first read of Instance, and later reads return that
                // same object. The public constructor can still make separate instances.
                if (_instance == null)
                    _instance = new SqlServerWcfService();
                return _instance;
            }
        }

        public SqlServerWcfService()
            : base()
        {
        }

        protected override Guid DebuggerId
        {
            get { return Constants.SqlServerDebugger; }
        }

        protected override Guid ProviderId
        {
            get { return Constants.SqlProviderId; }
        }

        protected override string CompareCommandGroup
        {
            get { return "SqlDatabaseCompare"; }
        }

        protected override Guid EditorFactoryId
        {
            get { return DocumentFactories.SqlServerCommonDocumentIdGuid; }
        }

        protected override IDataParameter CreateCommandParameter(string name, int sqlType, ParameterDirection direction, object value)
        {
            var obj = new SqlParameter();
            
            obj.ParameterName = name;
            // The int is the numeric value of a SqlType. GetParameterType does the reverse cast,
            // so the two conversions must stay matched.
            obj.SqlType = (SqlType)sqlType;
            obj.Direction = direction;
            obj.Value = value;

            return obj;
        }

        protected override int GetParameterType(IDbDataParameter parameter)
        {
            // Parameters that are not SqlParameter use the base class's type mapping instead.
            var connLoadedParam = parameter as SqlParameter;
            if (connLoadedParam == null)
                return base.GetParameterType(parameter);

            return (int)connLoadedParam.SqlType;
        }


        protected override void Compile(IDbObject obj, bool checkUndefined)
        {
        }
    }
}

/*
 * Fills the root SqlServerModel with server-wide facts from one batch of SQL that returns several
 * result sets in a fixed order. GetQuery builds that batch with the same Ww() condition that Read
 * stores as IsAzure. Read walks the result sets with NextResult in exactly that order, so a
 * statement added to or removed from the batch must be matched in Read. Some values come from the
 * context's ServerInfo and the model's connection rather than from the query.
 */
namespace vA
{
    using Devart.SytaTor;
    using Devart.SytaTor.DbObjectModels;
    using Devart.SytaTor.DbObjectModels.SqlServer;
    using Devart.SytaTor.Repository;
    using System.Data;
    using System.Text;
    internal class ServerPropertiesReader : xi
    {
        /// <summary>
        /// Fixed at construction time. Read uses it to decide whether to consume the last, optional
        /// result set.
        /// </summary>
        private bool readFullTextUpgrade;
        public ServerPropertiesReader(bool readFullTextUpgrade)
            : base("Server")
        {
            this.readFullTextUpgrade = readFullTextUpgrade;
        }
        public override string GetQuery(string name)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // The first result set is a single row of eight SERVERPROPERTY values. Read takes them
            // by position 0 to 7, so their order here must not change.
            stringBuilder.AppendLine("SELECT\r\nSERVERPROPERTY('ProductLevel'),\r\nSERVERPROPERTY('Edition'),\r\nSERVERPROPERTY('EngineEdition'),\r\nSERVERPROPERTY('IsClustered'), \r\nSERVERPROPERTY('Collation'),  \r\nSERVERPROPERTY('InstanceDefaultDataPath'), \r\nSERVERPROPERTY('InstanceDefaultLogPath'),\r\nSERVERPROPERTY('ProductVersion');");
            // The two branches yield different result sets. When Ww() is true there is one extra
            // set, the product name. Otherwise there are two: the data root folder read from the
            // registry, and the rows of xp_msver.
            if (this.Ww())
            {
                stringBuilder.AppendLine("SELECT LEFT(@@version, CHARINDEX(' (', @@version)) ProductName;");
            }
            else
            {
                stringBuilder.AppendLine("DECLARE @root_folder nvarchar(128);\r\nEXECUTE [master].[dbo].[xp_instance_regread]\r\n  @rootkey = N'HKEY_LOCAL_MACHINE',\r\n  @key = N'SOFTWARE\\Microsoft\\MSSQLSERVER\\Setup',\r\n  @value_name = N'SQLDataRoot',\r\n  @value = @root_folder OUTPUT;\r\nSELECT @root_folder;").AppendLine("EXEC xp_msver;");
            }
            // Both branches alias their columns the same way, an id first and a value second, and
            // end with two single-name lookups. Read can therefore use ordinals 0 and 1 whichever
            // catalog is queried. The second statement looks up id 124's value in
            // syslanguages.langid; the third looks up id 1126's value in syslanguages.lcid.
            if (this.M5())
            {
                stringBuilder.AppendLine("SELECT\r\n  configuration_id AS id\r\n ,value_in_use AS value\r\nFROM sys.configurations WITH (NOLOCK);").AppendLine("SELECT\r\n  s.name\r\nFROM sys.configurations c WITH (NOLOCK)\r\nINNER JOIN sys.syslanguages s WITH (NOLOCK)\r\n  ON c.value = s.langid\r\nWHERE configuration_id = 124;").AppendLine("SELECT\r\n  s.name\r\nFROM sys.configurations c WITH (NOLOCK)\r\nINNER JOIN sys.syslanguages s WITH (NOLOCK)\r\n  ON c.value = s.lcid\r\nWHERE configuration_id = 1126;");
            }
            else
            {
                stringBuilder.AppendLine("SELECT\r\n  config AS id\r\n  ,value AS value\r\nFROM sysconfigures WITH (NOLOCK);").AppendLine("SELECT\r\n  s.name\r\nFROM sysconfigures c WITH (NOLOCK)\r\nINNER JOIN syslanguages s WITH (NOLOCK)\r\n  ON c.value = s.langid\r\nWHERE c.config = 124;").AppendLine("SELECT\r\n  s.name\r\nFROM sysconfigures c WITH (NOLOCK)\r\nINNER JOIN syslanguages s WITH (NOLOCK)\r\n  ON c.value = s.lcid\r\nWHERE c.config = 1126;");
            }
            if (!this.Ww() && !this.sJ() && this.Pk())
            {
                // If full text is not installed, the IF skips the EXEC, no result set is produced,
                // and Read's final NextResult returns false.
                stringBuilder.AppendLine("if 1 = (SELECT FULLTEXTSERVICEPROPERTY('IsFullTextInstalled'))");
                stringBuilder.AppendLine("EXEC sp_fulltext_service 'upgrade_option'");
            }
            return stringBuilder.ToString();
        }
        public override void Read(IDataReader reader)
        {
            // The root server model already exists in the context; Read only fills in its
            // properties.
            SqlServerModel sqlServerModel = (SqlServerModel)base.Context.GetRootModel(DbObjectType.Server);
            IServerInformation serverInfo = base.Context.ServerInfo;
            // The version number comes from the context's server information, not from the query.
            sqlServerModel.ServerVersion = serverInfo.ServerVersionNumber;
            sqlServerModel.ProductLevel = reader.GetString(0);
            sqlServerModel.Edition = reader.GetString(1);
            sqlServerModel.EngineEdition = reader.GetInt32(2);
            // A null IsClustered stays null; 1 gives true and any other integer gives false.
            sqlServerModel.IsClustered = reader.IsDBNull(3) ? (bool?)null : reader.GetInt32(3) == 1;
            sqlServerModel.CollationName = reader.GetString(4);
            sqlServerModel.DefaultDataLocation = (reader.IsDBNull(5) ? null : reader.GetString(5));
            sqlServerModel.DefaultLogLocation = (reader.IsDBNull(6) ? null : reader.GetString(6));
            sqlServerModel.ProductVersion = reader.GetString(7);
            sqlServerModel.DefaultBackupLocation = (string)serverInfo.GetProperty("DefaultBackupPath", new object[0]);
            sqlServerModel.IsAzure = this.Ww();
            // Database and server name come from the model's own connection, not from the query.
            sqlServerModel.DefaultDatabase = ((IServerLocation)sqlServerModel.Location).Connection.Database;
            sqlServerModel.ServerName = ((IServerLocation)sqlServerModel.Location).Connection.ServerIdentity;
            if (this.Ww())
            {
                // When Ww() is true the second result set holds only the product name. Each step
                // checks NextResult and Read, so a missing set or empty row leaves the field
                // unset.
                if (reader.NextResult() && reader.Read())
                {
                    sqlServerModel.ProductName = reader.GetString(0);
                }
            }
            else
            {
                // The registry read yields one row with the root folder; it is stored only if a
                // row came back.
                if (reader.NextResult() && reader.Read())
                {
                    sqlServerModel.RootDirectory = reader.GetString(0);
                }
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        // Each xp_msver row has its index in column 0. The code takes text values
                        // from column 3 and integer values from column 2. Index 16, for example,
                        // sets ProcessorCount from column 2. Indexes not listed here are skipped.
                        int index = reader.GetInt32(0);
                        switch (index)
                        {
                            case 1:
                                sqlServerModel.ProductName = reader.GetString(3);
                                break;
                            case 3:
                                sqlServerModel.Language = reader.GetString(3);
                                break;
                            case 4:
                                sqlServerModel.Platform = reader.GetString(3);
                                break;
                            case 15:
                                sqlServerModel.WindowsVersion = reader.GetString(3);
                                break;
                            case 16:
                                sqlServerModel.ProcessorCount = new int?(reader.GetInt32(2));
                                break;
                            case 19:
                                sqlServerModel.PhysicalMemory = new int?(reader.GetInt32(2));
                                break;
                        }
                    }
                }
            }
            // This is the configuration set from either catalog: id in column 0, current value in
            // column 1. Ids without a case are ignored. Flags such as id 115 become true only when
            // the value is exactly 1.
            if (reader.NextResult())
            {
                while (reader.Read())
                {
                    int configId = reader.GetInt32(0);
                    switch (configId)
                    {
                        case 101:
                            sqlServerModel.MaxRecoveryInterval = reader.GetInt32(1);
                            break;
                        case 109:
                            sqlServerModel.DefaultFillFactor = reader.GetInt32(1);
                            break;
                        case 106:
                            sqlServerModel.NumberOfLocks = reader.GetInt32(1);
                            break;
                        case 115:
                            sqlServerModel.NestedTriggersEnabled = new bool?(reader.GetInt32(1) == 1);
                            break;
                        case 116:
                            sqlServerModel.RecursionTriggersEnabled = (reader.GetInt32(1) == 1);
                            break;
                        case 505:
                            sqlServerModel.NetworkPacketSize = reader.GetInt32(1);
                            break;
                        case 1126:
                            sqlServerModel.DefaultFulltextLanguageLCID = reader.GetInt32(1);
                            break;
                        case 1127:
                            sqlServerModel.TwoDigitYearCutoff = reader.GetInt32(1);
                            break;
                        case 1519:
                            sqlServerModel.RemoteLoginTimeout = reader.GetInt32(1);
                            break;
                        case 1531:
                            sqlServerModel.CursorThreshold = reader.GetInt32(1);
                            break;
                        case 1536:
                            sqlServerModel.MaxTextReplicationSize = reader.GetInt32(1);
                            break;
                        case 1537:
                            sqlServerModel.MediaRetention = reader.GetInt32(1);
                            break;
                        case 1538:
                            sqlServerModel.ParallelismCostThreshold = reader.GetInt32(1);
                            break;
                        case 1547:
                            sqlServerModel.ScanForStartupStoredProcedures = (reader.GetInt32(1) == 1);
                            break;
                        case 1555:
                            sqlServerModel.TransformNoiseWords = new bool?(reader.GetInt32(1) == 1);
                            break;
                        case 1569:
                            sqlServerModel.BlockedProcessThreshold = new int?(reader.GetInt32(1));
                            break;
                        case 16391:
                            sqlServerModel.AdHocDistributedQueriesEnabled = new bool?(reader.GetInt32(1) == 1);
                            break;
                        case 1579:
                            sqlServerModel.BackupCompressionEnabled = new bool?(reader.GetInt32(1) == 1);
                            break;
                        case 1580:
                            // The integer value is cast straight to the enum, with no range check.
                            sqlServerModel.FilestreamAccessLevel = new FilestreamAccessLevel?((FilestreamAccessLevel)reader.GetInt32(1));
                            break;
                    }
                }
            }
            // This set comes from the id 124 lookup and holds one language name.
            if (reader.NextResult() && reader.Read())
            {
                sqlServerModel.DefaultLanguage = reader.GetString(0);
            }
            // This set comes from the id 1126 lookup. Its name is stored separately from the
            // numeric value already set from config id 1126.
            if (reader.NextResult() && reader.Read())
            {
                sqlServerModel.DefaultFulltextLanguage = reader.GetString(0);
            }
            // This set is read only under the same Ww() and sJ() conditions that added the upgrade
            // statement to the batch, and only when readFullTextUpgrade is true. The option value
            // is taken from column 1.
            if (!this.Ww() && !this.sJ() && this.readFullTextUpgrade && reader.NextResult() && reader.Read())
            {
                sqlServerModel.FullTextUpgrade = new FullTextUpgrade?((FullTextUpgrade)reader.GetInt32(1));
            }
        }
    }
}

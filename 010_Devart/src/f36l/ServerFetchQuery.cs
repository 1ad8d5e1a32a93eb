/*
 * Fills the root server model from one multi-statement batch, reading its result sets strictly in
 * the order GetQuery appends them. The batch starts with server properties, then either a product
 * name or the root folder plus xp_msver output, then configuration values with the default and
 * full-text language names, and finally, under some conditions, the full-text upgrade option. Read
 * steps through them with NextResult, and the same P36f(), D361() and D3zr() tests are applied in
 * both methods so that each result set is read by the right code. Adding, removing or reordering a
 * statement in GetQuery requires the same change in Read.
 */
using System.Data;
using System.Text;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;
using Devart.Shell;

namespace f36l
{
  internal class ServerFetchQuery : U36I
  {
    /// <summary>
    /// Set only by the constructor; Read checks it before taking the full-text upgrade result set.
    /// </summary>
    private readonly bool getFullTextUpgrade;

    public ServerFetchQuery(bool getFullTextUpgrade)
      : base("Server")
    {
      this.getFullTextUpgrade = getFullTextUpgrade;
    }

    public override string GetQuery(string serverVersion)
    {
      StringBuilder stringBuilder = new StringBuilder();
      // Read takes these eight values by position 0 to 7 from the current row, so their order here
      // fixes the ordinals used there.
      stringBuilder.AppendLine("SELECT\r\nSERVERPROPERTY('ProductLevel'),\r\nSERVERPROPERTY('Edition'),\r\nSERVERPROPERTY('EngineEdition'),\r\nSERVERPROPERTY('IsClustered'), \r\nSERVERPROPERTY('Collation'),  \r\nSERVERPROPERTY('InstanceDefaultDataPath'), \r\nSERVERPROPERTY('InstanceDefaultLogPath'),\r\nSERVERPROPERTY('ProductVersion');");
      // This branch test must match the one in Read, which expects one result set here and two in
      // the else branch.
      if (this.P36f() || this.D361())
      {
        stringBuilder.AppendLine("SELECT LEFT(@@version, CHARINDEX(' (', @@version)) ProductName;");
      }
      else
      {
        // This branch adds two result sets: the SQLDataRoot registry value, then the xp_msver
        // rows.
        stringBuilder.AppendLine("DECLARE @root_folder nvarchar(128);\r\nEXECUTE [master].[dbo].[xp_instance_regread]\r\n  @rootkey = N'HKEY_LOCAL_MACHINE',\r\n  @key = N'SOFTWARE\\Microsoft\\MSSQLSERVER\\Setup',\r\n  @value_name = N'SQLDataRoot',\r\n  @value = @root_folder OUTPUT;\r\nSELECT @root_folder;").AppendLine("EXEC xp_msver;");
      }
      // The configuration and language statements are both omitted when IsAzureSynapse is true;
      // o366() chooses between sys.configurations and sysconfigures, and both return id and value
      // columns plus two single-name sets.
      if (!this.IsAzureSynapse)
      {
        if (this.o366())
        {
          stringBuilder.AppendLine("SELECT\r\n  configuration_id AS id\r\n ,value_in_use AS value\r\nFROM sys.configurations;").AppendLine("SELECT\r\n  s.name\r\nFROM sys.configurations c\r\nINNER JOIN sys.syslanguages s\r\n  ON c.value = s.langid\r\nWHERE configuration_id = 124;").AppendLine("SELECT\r\n  s.name\r\nFROM sys.configurations c\r\nINNER JOIN sys.syslanguages s\r\n  ON c.value = s.lcid\r\nWHERE configuration_id = 1126;");
        }
        else
        {
          stringBuilder.AppendLine("SELECT\r\n  config AS id\r\n  ,value AS value\r\nFROM sysconfigures;").AppendLine("SELECT\r\n  s.name\r\nFROM sysconfigures c\r\nINNER JOIN syslanguages s\r\n  ON c.value = s.langid\r\nWHERE c.config = 124;").AppendLine("SELECT\r\n  s.name\r\nFROM sysconfigures c\r\nINNER JOIN syslanguages s\r\n  ON c.value = s.lcid\r\nWHERE c.config = 1126;");
        }
      }
      // The IF guards only the EXEC that follows, so this result set exists only when full-text is
      // installed; Read checks NextResult and Read before using it.
      if (!this.P36f() && !this.D3zr() && this.B3zl())
      {
        stringBuilder.AppendLine("if 1 = (SELECT FULLTEXTSERVICEPROPERTY('IsFullTextInstalled'))");
        stringBuilder.AppendLine("EXEC sp_fulltext_service 'upgrade_option'");
      }
      return stringBuilder.ToString();
    }

    /// <summary>
    /// Reads the current row of the first result set without calling reader.Read itself, and only
    /// then moves to the later sets with NextResult.
    /// </summary>
    public override void Read(IDataReader reader)
    {
      SqlServerModel model = (SqlServerModel) this.Context.GetRootModel(DbObjectType.Server);
      IServerInformation serverInfo = this.Context.ServerInfo;
      ((ServerModel) model).ServerVersion = serverInfo.ServerVersionNumber;
      model.ProductLevel = reader.GetString(0);
      model.Edition = reader.GetString(1);
      model.EngineEdition = reader.GetInt32(2);
      bool? isClustered;
      // A NULL IsClustered gives null; otherwise 1 gives true and any other value gives false.
      if (!reader.IsDBNull(3))
      {
        isClustered = new bool?(reader.GetInt32(3) == 1);
      }
      else
      {
        isClustered = new bool?();
      }
      model.IsClustered = isClustered;
      ((ServerModel) model).CollationName = reader.GetString(4);
      ((ServerModel) model).DefaultDataLocation = reader.IsDBNull(5) ? (string) null : reader.GetString(5);
      ((ServerModel) model).DefaultLogLocation = reader.IsDBNull(6) ? (string) null : reader.GetString(6);
      model.ProductVersion = reader.GetString(7);
      ((ServerModel) model).DefaultBackupLocation = (string) ((IPropertyProvider) serverInfo).GetProperty("DefaultBackupPath");
      model.IsAzure = this.P36f();
      // The default database and server name come from the connection, not from the query; the
      // server name falls back to ServerIdentity when there is no data connection or it has a null
      // name.
      IDataConnectionSupport connectionSupport = ((DbObjectModel) model).Location.FindConnectionSupport();
      model.DefaultDatabase = connectionSupport.Database;
      ((ServerModel) model).ServerName = connectionSupport.DataConnection?.Name ?? connectionSupport.ServerIdentity;
      // Same test as in GetQuery, so the result sets read here are the ones that branch produced.
      if (this.P36f() || this.D361())
      {
        if (reader.NextResult() && reader.Read())
        {
          model.ProductName = reader.GetString(0);
        }
      }
      else
      {
        // Each NextResult and Read check lets a missing set or an empty set leave the property
        // unset instead of throwing.
        if (reader.NextResult() && reader.Read())
        {
          ((ServerModel) model).RootDirectory = reader.GetString(0);
        }
        if (reader.NextResult())
        {
          while (reader.Read())
          {
            // Column 0 of each xp_msver row holds the index that picks the property; string values
            // come from column 3 and integer values from column 2, and any index not listed is
            // skipped.
            switch (reader.GetInt32(0))
            {
              case 1:
                model.ProductName = reader.GetString(3);
                continue;
              case 3:
                model.Language = reader.GetString(3);
                continue;
              case 4:
                model.Platform = reader.GetString(3);
                continue;
              case 15:
                model.WindowsVersion = reader.GetString(3);
                continue;
              case 16:
                model.ProcessorCount = new int?(reader.GetInt32(2));
                continue;
              case 19:
                model.PhysicalMemory = new int?(reader.GetInt32(2));
                continue;
              default:
                continue;
            }
          }
        }
      }
      // Configuration rows are matched by id in column 0 and take their value from column 1; ids
      // not listed are ignored, so the order of the cases does not matter.
      if (reader.NextResult())
      {
        while (reader.Read())
        {
          switch (reader.GetInt32(0))
          {
            case 101:
              model.MaxRecoveryInterval = reader.GetInt32(1);
              continue;
            case 109:
              model.DefaultFillFactor = reader.GetInt32(1);
              continue;
            case 106:
              model.NumberOfLocks = reader.GetInt32(1);
              continue;
            case 115:
              model.NestedTriggersEnabled = new bool?(reader.GetInt32(1) == 1);
              continue;
            case 116:
              model.RecursionTriggersEnabled = reader.GetInt32(1) == 1;
              continue;
            case 505:
              model.NetworkPacketSize = reader.GetInt32(1);
              continue;
            case 1126:
              model.DefaultFulltextLanguageLCID = reader.GetInt32(1);
              continue;
            case 1127:
              model.TwoDigitYearCutoff = reader.GetInt32(1);
              continue;
            case 1519:
              model.RemoteLoginTimeout = reader.GetInt32(1);
              continue;
            case 1531:
              model.CursorThreshold = reader.GetInt32(1);
              continue;
            case 1536:
              model.MaxTextReplicationSize = reader.GetInt32(1);
              continue;
            case 1537:
              model.MediaRetention = reader.GetInt32(1);
              continue;
            case 1538:
              model.ParallelismCostThreshold = reader.GetInt32(1);
              continue;
            case 1547:
              model.ScanForStartupStoredProcedures = reader.GetInt32(1) == 1;
              continue;
            case 1555:
              model.TransformNoiseWords = new bool?(reader.GetInt32(1) == 1);
              continue;
            case 1569:
              model.BlockedProcessThreshold = new int?(reader.GetInt32(1));
              continue;
            case 16391:
              model.AdHocDistributedQueriesEnabled = new bool?(reader.GetInt32(1) == 1);
              continue;
            case 1579:
              model.BackupCompressionEnabled = new bool?(reader.GetInt32(1) == 1);
              continue;
            case 1580:
              // The raw integer is cast to the enum without a range check.
              model.FilestreamAccessLevel = new FilestreamAccessLevel?((FilestreamAccessLevel) reader.GetInt32(1));
              continue;
            default:
              continue;
          }
        }
      }
      // These two single-value sets follow the configuration set in the order GetQuery appends
      // them.
      if (reader.NextResult() && reader.Read())
      {
        model.DefaultLanguage = reader.GetString(0);
      }
      if (reader.NextResult() && reader.Read())
      {
        model.DefaultFulltextLanguage = reader.GetString(0);
      }
      // The upgrade option is read only when P36f() and D3zr() are false, getFullTextUpgrade is
      // true, and a further result set with a row exists; otherwise the method ends with the
      // property unset.
      if (this.P36f() || this.D3zr() || !this.getFullTextUpgrade || !reader.NextResult() || !reader.Read())
      {
        return;
      }
      // Column 1 of the sp_fulltext_service row is cast to FullTextUpgrade without a range check.
      model.FullTextUpgrade = new FullTextUpgrade?((FullTextUpgrade) reader.GetInt32(1));
    }
  }
}

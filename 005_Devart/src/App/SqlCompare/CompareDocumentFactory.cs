/*
 * Registers two document factories that open compare documents by file extension, and launches an
 * external editor on a script file, passing it server, database and login switches taken from a
 * metadata provider's connection string. LaunchEditor finds the executable by reading a
 * StubExePath value from a pair of local-machine registry subkeys for each editor version, native
 * view first and Wow6432Node second. It then builds the command line from GetSourceInfo's output,
 * with values quoted by QuoteArgument. The Is…Installed checks read the same subkeys and value, so
 * callers can test availability before launching.
 */
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.Shell;

using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace App.SqlCompare
{
    #region DataComparer

    /// <summary>
    /// Factory for .dcomp documents; the same GUID string is used in the DocumentFactory and Guid
    /// attributes.
    /// </summary>
    [DocumentFactoryFilter(Name = "DcompFileFilter", Resource = typeof(DbStringsRes), Order = 4104, Usage = FilterUsages.Open)]
    [DocumentFactoryExtension(Extension = "dcomp", Order = 450)]
    [DocumentFactory("F9BF897A-E1FF-47E1-A623-50A0420846A5", Feature = "DataComparerUI")]
    [Guid("F9BF897A-E1FF-47E1-A623-50A0420846A5")]
    class DataComparerDocumentFactory : CompareDocumentFactory
    {
        /// <summary>
        /// Only supplies the SQL provider id to the base factory; all other behaviour comes from
        /// CompareDocumentFactory.
        /// </summary>
        public DataComparerDocumentFactory()
            : base(Constants.SqlProviderId)
        {

        }
    }
    #endregion

    #region SchemaComparer
    /// <summary>
    /// Same pattern for .scomp files, with its own GUID and later filter and extension order
    /// values.
    /// </summary>
    [DocumentFactory("F9BF897A-E1FF-47E1-A623-50A0420846A6", Feature = "SchemaComparerUI")]
    [DocumentFactoryFilter(Name = "ScompFileFilter", Resource = typeof(DbStringsRes), Order = 4105, Usage = FilterUsages.Open)]
    [DocumentFactoryExtension(Extension = "scomp", Order = 460)]
    [Guid("F9BF897A-E1FF-47E1-A623-50A0420846A6")]
    class SchemaComparerDocumentFactory : CompareDocumentFactory
    {
        public SchemaComparerDocumentFactory()
            : base(Constants.SqlProviderId)
        {
        }
    }
    #endregion

    class SsmsEditorLauncher
    {
        /// <summary>
        /// Returns false without starting anything when no executable path is registered; otherwise
        /// starts the process and returns true without waiting for it. Example: file a.sql, data
        /// source srv, schema db and integrated security give the arguments "a.sql" -S "srv" -d
        /// "db" -E -Nosplash. Internal or unknown editor types throw from GetEditorFilePath first.
        /// </summary>
        public static bool LaunchEditor(EditorType editorType, string fileName, IMetadataProvider provider)
        {
            // The slots hold the quoted file name, then the server, database and login switches;
            // an empty slot leaves only extra spaces.
            const string arguments = "\"{0}\" {1} {2} {3} -Nosplash";

            string editorFilePath = GetEditorFilePath(editorType);

            if (string.IsNullOrEmpty(editorFilePath))
                return false;

            string data_source = string.Empty;
            string db_soruce = string.Empty;
            string user_info = string.Empty;

            GetSourceInfo(provider, out data_source, out db_soruce, out user_info);

            // Database and login switches are passed only together with a server; without a data
            // source both are blanked. user_info is not reformatted because GetSourceInfo already
            // returns it as a complete switch.
            if (!string.IsNullOrEmpty(data_source))
            {
                data_source = string.Format("-S {0}", QuoteArgument(data_source));
                if (!string.IsNullOrEmpty(db_soruce))
                {
                    db_soruce = string.Format("-d {0}", QuoteArgument(db_soruce));
                }

            }
            else
            {
                db_soruce = user_info = string.Empty;
            }

            Process proc = new Process();
            proc.StartInfo.Arguments = string.Format(arguments, fileName, data_source, db_soruce, user_info);
            proc.StartInfo.FileName = editorFilePath;
            // With shell execution off, the registry path is started directly as an executable.
            proc.StartInfo.UseShellExecute = false;
            proc.Start();

            return true;
        }

        /// <summary>
        /// Wraps a non-null value in double quotes and escapes embedded quotes with a backslash,
        /// e.g. my"srv becomes "my\"srv".
        /// </summary>
        static string QuoteArgument(string value)
        {
            return string.Format("\"{0}\"", value.Replace("\"", "\\\""));
        }

        /// <summary>
        /// Returns the first non-empty StubExePath in array order, so the native view wins over
        /// Wow6432Node when both are set.
        /// </summary>
        static string GetEditorFilePath(string[] paths)
        {
            string stubExePath = null;
            foreach (string path in paths)
            {
                stubExePath = GetRegistryValue(path, "StubExePath");
                if (!string.IsNullOrEmpty(stubExePath))
                {
                    return stubExePath;
                }
            }

            // When neither key has a path this may be an empty string rather than null; LaunchEditor
            // treats both as no registered executable.
            return stubExePath;
        }

        /// <summary>
        /// Maps each known version to its pair of subkeys; Internal has no external executable, so
        /// asking for its path throws.
        /// </summary>
        static string GetEditorFilePath(EditorType editorType)
        {
            switch (editorType)
            {
                case EditorType.Internal:
                    throw new InvalidOperationException("The editor is internal.");
                case EditorType.MSSMS2012:
                    return GetEditorFilePath(new string[] { _MSSMS2012x64, _MSSMS2012x86 });
                case EditorType.MSSMS2014:
                    return GetEditorFilePath(new string[] { _MSSMS2014x64, _MSSMS2014x86 });
                case EditorType.MSSMS2016:
                    return GetEditorFilePath(new string[] { _MSSMS2016x64, _MSSMS2016x86 });
                case EditorType.MSSMS2017:
                    return GetEditorFilePath(new string[] { _MSSMS2017x64, _MSSMS2017x86 });
                case EditorType.MSSMS2018:
                    return GetEditorFilePath(new string[] { _MSSMS2018x64, _MSSMS2018x86 });
                case EditorType.MSSMS19:
                    return GetEditorFilePath(new string[] { _MSSMS19x64, _MSSMS19x86 });
                default:
                    throw new InvalidOperationException($"Unknown editor {editorType}.");
            }
        }


        /// <summary>
        /// All three outputs stay empty unless the provider is a DatabaseMetadataProvider.
        /// SchemaName becomes the database value and the server comes from the parsed connection
        /// string. userInfo is returned already formatted: -E for integrated security, -U with the
        /// quoted user id otherwise, or empty when no user id is set.
        /// </summary>
        static void GetSourceInfo(IMetadataProvider provider, out string dataSource, out string databaseSoruce, out string userInfo)
        {
            dataSource = string.Empty;
            databaseSoruce = string.Empty;
            userInfo = string.Empty;

            DatabaseMetadataProvider database = provider as DatabaseMetadataProvider;
            if (database != null)
            {
                databaseSoruce = database.SchemaName;
                var builder = new Devart.Data.SqlServer.SqlConnectionStringBuilder(database.ConnectionSupport.ConnectionString);

                dataSource = builder.DataSource;
                if (builder.IntegratedSecurity)
                {
                    userInfo = "-E";
                }
                else
                    if (!string.IsNullOrEmpty(builder.UserID))
                    userInfo = string.Format("-U {0}", QuoteArgument(builder.UserID));
            }
        }

        /// <summary>
        /// Subkeys under HKEY_LOCAL_MACHINE, one pair per editor version: the native view first,
        /// then the Wow6432Node view.
        /// </summary>
        private static string _MSSMS19x64 = @"Software\Microsoft\AppEnv\15.0\Apps\ssms_16.0";
        private static string _MSSMS19x86 = @"Software\Wow6432Node\Microsoft\AppEnv\15.0\Apps\ssms_16.0";

        private static string _MSSMS2018x64 = @"Software\Microsoft\AppEnv\15.0\Apps\ssms_15.0";
        private static string _MSSMS2018x86 = @"Software\Wow6432Node\Microsoft\AppEnv\15.0\Apps\ssms_15.0";

        private static string _MSSMS2017x64 = @"Software\Microsoft\AppEnv\14.0\Apps\ssms_14.0";
        private static string _MSSMS2017x86 = @"Software\Wow6432Node\Microsoft\AppEnv\14.0\Apps\ssms_14.0";

        private static string _MSSMS2016x64 = @"Software\Microsoft\AppEnv\14.0\Apps\ssms_13.0";
        private static string _MSSMS2016x86 = @"Software\Wow6432Node\Microsoft\AppEnv\14.0\Apps\ssms_13.0";

        private static string _MSSMS2014x64 = @"Software\Microsoft\AppEnv\10.0\Apps\ssms_12.0";
        private static string _MSSMS2014x86 = @"Software\Wow6432Node\Microsoft\AppEnv\10.0\Apps\ssms_12.0";

        private static string _MSSMS2012x64 = @"Software\Microsoft\AppEnv\10.0\Apps\ssms_11.0";
        private static string _MSSMS2012x86 = @"Software\Wow6432Node\Microsoft\AppEnv\10.0\Apps\ssms_11.0";

        /// <summary>
        /// True when either view holds a non-empty StubExePath for this version; the other
        /// Is…Installed methods apply the same rule to their own pair.
        /// </summary>
        public static bool IsMssms19Installed()
        {
            return IsEditorPathExists(_MSSMS19x64, "StubExePath") || IsEditorPathExists(_MSSMS19x86, "StubExePath");
        }

        public static bool IsMssms2018Installed()
        {
            return IsEditorPathExists(_MSSMS2018x64, "StubExePath") || IsEditorPathExists(_MSSMS2018x86, "StubExePath");
        }

        public static bool IsMssms2017Installed()
        {
            return IsEditorPathExists(_MSSMS2017x64, "StubExePath") || IsEditorPathExists(_MSSMS2017x86, "StubExePath");
        }

        public static bool IsMssms2016Installed()
        {
            return IsEditorPathExists(_MSSMS2016x64, "StubExePath") || IsEditorPathExists(_MSSMS2016x86, "StubExePath");
        }

        public static bool IsMssms2014Installed()
        {
            return IsEditorPathExists(_MSSMS2014x64, "StubExePath") || IsEditorPathExists(_MSSMS2014x86, "StubExePath");
        }

        public static bool IsMssms2012Installed()
        {
            return IsEditorPathExists(_MSSMS2012x64, "StubExePath") || IsEditorPathExists(_MSSMS2012x86, "StubExePath");
        }

        /// <summary>
        /// False for a missing subkey, or for a value that is absent, empty or not a string.
        /// </summary>
        static bool IsEditorPathExists(string data, string valueName)
        {
            var registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(data);
            if (registryKey == null)
                return false;
            string path = registryKey.GetValue(valueName) as string;

            return !string.IsNullOrEmpty(path);
        }

        /// <summary>
        /// A missing subkey gives an empty string, while a missing or non-string value gives null;
        /// callers test both with IsNullOrEmpty.
        /// </summary>
        static string GetRegistryValue(string data, string valueName)
        {
            var registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(data);
            if (registryKey == null)
                return string.Empty;

            return registryKey.GetValue(valueName) as string;
        }
    }
}

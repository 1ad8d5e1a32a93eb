/*
 * Reads extended events metadata from the SQL Server catalog views sys.dm_xe_* and turns each
 * result row into an object for the profiler. The objects are events with their packages, actions,
 * event columns, predicate comparators and sources, file targets, and the error log directory.
 * Each instance method follows one pattern: lock a connection from the stored connection support
 * with a ReadUncommitedConnectionLocker context, run the query, build one object per row, flag
 * entries whose package name and name occur more than once, and unlock in finally. The two static
 * methods run instead on a SqlConnection the caller supplies. Alongside sit a trace extension
 * record that tracks duration changes, the profiler document's popup command layout, and file
 * rollover defaults.
 */
namespace GDzv {
using Devart.SytaTor.SqlServer.Trace;
    using System.Diagnostics;
    using Devart.SytaTor;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data;
    using Devart.Data.SqlServer;
    using System;
    using Devart.SytaTor.Utils;
    using Devart.SytaTor.Data;
    using SytaTor = Devart.SytaTor;
    
    
    /// <summary>
    /// Represents a helper class used to get strongly typed extended events data from Sql Server.
    /// </summary>
    internal class ExtendedEventsHelper {
        
        /// <summary>
        /// Container for the connection's provider. It is used only to resolve a fresh
        /// LockConnectionContext for each locked query.
        /// </summary>
        private readonly Devart.Shell.IIocContainer ServiceContainer;
        
        /// <summary>
        /// Source of the locked connections and commands for every instance query. It is set once,
        /// in the constructor.
        /// </summary>
        private readonly IDataConnectionSupport ConnectionSupport;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedEventsHelper" /> class.
        /// </summary>
        /// <param name="connectionSupport">The connection support.</param>
        public ExtendedEventsHelper(IDataConnectionSupport connectionSupport) {
            // The argument is checked before its Provider is read to pick the container.
            Devart.ComponentModel.Argument.VerifyNotNull<IDataConnectionSupport>(connectionSupport, "connectionSupport");
            this.ServiceContainer = Devart.Shell.ServiceManager.GetContainer(connectionSupport.Provider);
            this.ConnectionSupport = connectionSupport;
        }
        
        /// <summary>
        /// Gets the list of available server trace event items.
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.IEnumerable<SessionEvent> GetEvents() {
            // One lock covers both the package query and the event query, and it is released in
            // finally even if reading fails.
            Devart.SytaTor.Data.IDbConnectionExtension dbConn = null;
            dbConn = this.ConnectionSupport.LockConnection(Devart.Shell.IocContainerExtentions.Resolve<Devart.SytaTor.LockConnectionContext>(ServiceContainer).SetDatabase(ConnectionSupport).AddLockers(new string[] {
                        "ReadUncommitedConnectionLocker"}));
            try {
                // Packages are read first and held in memory, so each event row can be matched to
                // its package by GUID without another query.
                System.Collections.Generic.IEnumerable<HeaderPackage> packages = GetPackages(dbConn);
                System.Collections.Generic.List<SessionEvent> events = new System.Collections.Generic.List<SessionEvent>();
                using (System.Data.IDbCommand c=dbConn.CreateCommand()) {
                    // Excludes objects, and events of packages, whose capabilities bit 1 is set,
                    // treating null capabilities as unset. The inner join on map values keeps only
                    // events that have a resolvable CHANNEL, and keywords are left-joined, so an
                    // event without a keyword still appears.
                    c.CommandText = @"SELECT
  guid = c.event_package
 ,c.event
 ,k.keyword
 ,c.channel
 ,c.description
FROM (SELECT
    event_package = o.package_guid
   ,o.description
   ,event = c.object_name
   ,channel = v.map_value
  FROM sys.dm_xe_objects o
  INNER JOIN sys.dm_xe_packages p
    ON o.package_guid = p.guid
    AND (p.capabilities IS NULL
    OR p.capabilities & 1 = 0)
  LEFT JOIN sys.dm_xe_object_columns c
    ON c.object_package_guid = o.package_guid
    AND o.name = c.object_name
    AND o.object_type = 'event'
    AND c.name = 'CHANNEL'
    AND (o.capabilities & 1 = 0
    OR o.capabilities IS NULL)
  INNER JOIN sys.dm_xe_map_values v
    ON c.type_name = v.name
    AND c.type_package_guid = v.object_package_guid
    AND CONVERT(INT, c.column_value) = v.map_key) c
LEFT JOIN (SELECT
    event_package = c.object_package_guid
   ,event = c.object_name
   ,keyword = v.map_value
  FROM sys.dm_xe_object_columns c
  INNER JOIN sys.dm_xe_map_values v
    ON c.type_package_guid = v.object_package_guid
    AND c.type_name = v.name
    AND c.name = 'keyword'
    AND CONVERT(INT, c.column_value) = v.map_key) k
  ON k.event_package = c.event_package
    AND k.event = c.event";
                    // The reader is cast to SqlDataReader for the by-name GetGuid call, and
                    // SessionEvent is given the reader positioned on the current row.
                    using (SqlDataReader r = ((SqlDataReader)(c.ExecuteReader()))) {
                        while (r.Read()) {
                            System.Guid package_guid = r.GetGuid("guid");
                            // The query keeps only events of packages whose capabilities bit 1 is
                            // clear, the same packages GetPackages lists, so First() finds each
                            // event's package.
                            events.Add(new SessionEvent(packages.First(p => p.Id == package_guid), r));
                        }
                    }
                }
                // Marks every event whose package name and event name are shared with another
                // entry, and each entry of such a group gets HasModuleId. For example, two rows
                // named error_reported in packages that share a name both become true, while an
                // event that occurs once stays false. The comparison uses package names, not
                // GUIDs, so same-named packages from different modules collide. The scan is
                // quadratic in the number of events.
                foreach (SessionEvent e in events) {
                    if (events.Exists(r => ((string.Equals(r.Package.Name, e.Package.Name, StringComparison.Ordinal) && string.Equals(r.Name, e.Name, StringComparison.Ordinal)) 
                                && (r != e))) == true) {
                        e.HasModuleId = true;
                    }
                }
                return events;
            }
            finally {
                // dbConn is assigned before try, so this check only guards against LockConnection
                // returning null.
                if ((dbConn != null)){
                    this.ConnectionSupport.UnlockConnection(dbConn);
                }
            }
        }
        
        /// <summary>
        /// Gets the list of available server trace action items.
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.IEnumerable<EventAction> GetActions() {
            Devart.SytaTor.Data.IDbConnectionExtension dbConn = null;
            // Same lock pattern as GetEvents: locked for this query only and unlocked in finally.
            dbConn = this.ConnectionSupport.LockConnection(Devart.Shell.IocContainerExtentions.Resolve<Devart.SytaTor.LockConnectionContext>(ServiceContainer).SetDatabase(ConnectionSupport).AddLockers(new string[] {
                        "ReadUncommitedConnectionLocker"}));
            try {
                System.Collections.Generic.List<EventAction> actions = new System.Collections.Generic.List<EventAction>();
                using (System.Data.IDbCommand c=dbConn.CreateCommand()) {
                    // Lists only action objects whose own capabilities and package capabilities
                    // have bit 1 clear, with null counted as clear. Each action is paired by inner
                    // join with the type or map object that its type_name and type_package_guid
                    // point to, so an action whose type is not found is dropped.
                    c.CommandText = @"SELECT
  actions.module_guid,
  actions.package,
  actions.name,
  actions.description,
  xtypes.package AS type_package,
  xtypes.name AS type_name,
  xtypes.description AS type_description
FROM (SELECT
  p.module_guid,
  p.name AS package,
  o.name,
  o.description,
  o.type_package_guid,
  o.type_name
FROM sys.dm_xe_objects o
INNER JOIN sys.dm_xe_packages p
  ON o.package_guid = p.guid
WHERE o.object_type = 'action'
AND (o.capabilities IS NULL
OR o.capabilities & 1 = 0)
AND (p.capabilities IS NULL
OR p.capabilities & 1 = 0)) actions
INNER JOIN (SELECT
  o.name,
  p.name AS package,
  o.package_guid,
  o.description
FROM sys.dm_xe_objects o
INNER JOIN sys.dm_xe_packages p
  ON o.package_guid = p.guid
WHERE o.object_type = 'type'
OR o.object_type = 'map') xtypes
  ON actions.type_package_guid = xtypes.package_guid
  AND actions.type_name = xtypes.name";
                    using (SqlDataReader r = ((SqlDataReader)(c.ExecuteReader()))) {
                        while (r.Read()) {
                            actions.Add(new EventAction(r));
                        }
                    }
                }
                // Same duplicate rule as for events, but on the action's own PackageName: every
                // action sharing a package name and action name with another gets HasModuleId.
                foreach (EventAction a in actions) {
                    if (actions.Exists(r => ((string.Equals(r.PackageName, a.PackageName, StringComparison.Ordinal) && string.Equals(r.Name, a.Name, StringComparison.Ordinal)) 
                                && (r != a))) == true) {
                        a.HasModuleId = true;
                    }
                }
                return actions;
            }
            finally {
                if ((dbConn != null)) {
                    this.ConnectionSupport.UnlockConnection(dbConn);
                }
            }
        }
        
        /// <summary>
        /// Gets all column values.
        /// </summary>
        /// <param name="objectPackage">The object package.</param>
        public void LoadColumns(SessionEvent objectPackage) {
            Devart.SytaTor.Data.IDbConnectionExtension dbConn = null;
            dbConn = this.ConnectionSupport.LockConnection(Devart.Shell.IocContainerExtentions.Resolve<Devart.SytaTor.LockConnectionContext>(ServiceContainer).SetDatabase(ConnectionSupport).AddLockers(new string[] {
                        "ReadUncommitedConnectionLocker"}));
            // Single quotes are doubled because the name is embedded in a string literal, so a'b
            // becomes a''b. A null name becomes an empty string.
            string objectName = (objectPackage.Name ?? string.Empty).Replace("'", "''");
            // The package GUID and escaped name restrict the rows to the columns of this one
            // object. Each column is joined to its type or map object for the type package, name
            // and description, so columns whose type cannot be matched are left out.
            string query = string.Format(@"SELECT
  columns.name,
  columns.object_name,
  columns.object_package_guid,
  columns.column_type,
  columns.description,
  types.package AS type_package,
  types.name AS type_name,
  types.description AS type_description
FROM (SELECT
  name,
  object_name,
  object_package_guid,
  column_type,
  description,
  type_name,
  type_package_guid
FROM sys.dm_xe_object_columns
WHERE object_package_guid = '{0}'
AND object_name = '{1}') columns
INNER JOIN (SELECT
  o.name,
  p.name AS package,
  o.package_guid,
  o.description
FROM sys.dm_xe_objects o
INNER JOIN sys.dm_xe_packages p
  ON o.package_guid = p.guid
WHERE o.object_type = 'type' OR o.object_type = 'map') types
  ON columns.type_package_guid = types.package_guid
  AND columns.type_name = types.name", objectPackage.Package.Id, objectName);
            try {
                System.Collections.Generic.List<EventColumn> list = new System.Collections.Generic.List<EventColumn>();
                // The command is built from the connection support, then pointed at the locked
                // connection, and QueryHelper runs it with the same query text.
                using (Devart.SytaTor.Data.IDbCommandExtension c=this.ConnectionSupport.CreateCommand(query)) {
                    c.Connection = dbConn;
                    using (SqlDataReader r = ((SqlDataReader)(QueryHelper.ExecuteReader(c, query)))) {
                        while (r.Read()) {
                            list.Add(new EventColumn(r));
                        }
                    }
                }
                // Columns is replaced, not merged: an event with no matching rows gets an empty
                // array, and a second call reloads it.
                objectPackage.Columns = list.ToArray();
            }
            finally {
                if ((dbConn != null)) {
                    this.ConnectionSupport.UnlockConnection(dbConn);
                }
            }
        }
        
        /// <summary>
        /// Gets the available predicates.
        /// </summary>
        public System.Collections.Generic.IEnumerable<PredicateComparator> GetPredicateCompares() {
            // predicate compare functions
            System.Collections.Generic.List<PredicateComparator> compares = new System.Collections.Generic.List<PredicateComparator> {
                new PredicateComparator("=", "Equal to"),
                new PredicateComparator("<>", "Not equal to"),
                new PredicateComparator("!=", "Not equal to"),
                new PredicateComparator(">", "Greater than"),
                new PredicateComparator(">=", "Greater than or equal to"),
                new PredicateComparator("<", "Less than"),
                new PredicateComparator("<=", "Less than or equal to")};
            // other functions
            Devart.SytaTor.Data.IDbConnectionExtension dbConn = null;
            // The seven fixed operators always lead the list and server pred_compare functions are
            // appended after them, so a successful call never returns an empty list.
            dbConn = this.ConnectionSupport.LockConnection(Devart.Shell.IocContainerExtentions.Resolve<Devart.SytaTor.LockConnectionContext>(ServiceContainer).SetDatabase(ConnectionSupport).AddLockers(new string[] {
                        "ReadUncommitedConnectionLocker"}));
            try {
                using (System.Data.IDbCommand c=dbConn.CreateCommand()) {
                    // Unlike the action query, this one filters objects only on package
                    // capabilities and accepts only 'type' objects, not maps, as the function's
                    // type.
                    c.CommandText = string.Format(@"SELECT
  objects.module_guid,
  objects.package,
  objects.name,
  objects.description,
  types.package AS type_package,
  types.name AS type_name,
  types.description AS type_description
FROM (SELECT
  p.name AS package,
  p.module_guid,
  o.name,
  o.type_name,
  o.type_package_guid,
  o.description
FROM sys.dm_xe_objects o
INNER JOIN sys.dm_xe_packages p
  ON o.package_guid = p.guid
WHERE o.object_type = '{0}'
AND (p.capabilities IS NULL
OR p.capabilities & 1 = 0)) objects
INNER JOIN (SELECT
  o.name,
  p.name AS package,
  o.package_guid,
  o.description
FROM sys.dm_xe_objects o
INNER JOIN sys.dm_xe_packages p
  ON o.package_guid = p.guid
WHERE o.object_type = 'type') types
  ON objects.type_package_guid = types.package_guid
  AND objects.type_name = types.name", "pred_compare");
                    using (SqlDataReader r = ((SqlDataReader)(c.ExecuteReader()))) {
                        while (r.Read()) {
                            compares.Add(new PredicateComparator(r));
                        }
                    }
                }
                // The duplicate scan covers the fixed operators as well as the server functions.
                // It sets QualifiedByModule on each entry that shares package name and name with
                // another.
                foreach (PredicateComparator function in compares) {
                    if (compares.Exists(r => ((string.Equals(r.PackageName, function.PackageName, StringComparison.Ordinal) && string.Equals(r.Name, function.Name, StringComparison.Ordinal)) 
                                && (r != function))) == true) {
                        function.QualifiedByModule = true;
                    }
                }
                return compares;
            }
            finally {
                if ((dbConn != null)) {
                    this.ConnectionSupport.UnlockConnection(dbConn);
                }
            }
        }
        
        /// <summary>
        /// Gets the server trace event predicate source functions items.
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.IEnumerable<PredicateSource> GetPredicateSources() {
            Devart.SytaTor.Data.IDbConnectionExtension dbConn = null;
            // Same lock and the same query as GetPredicateCompares, with pred_source as the object
            // type. No fixed entries are added here, so the list can be empty.
            dbConn = this.ConnectionSupport.LockConnection(Devart.Shell.IocContainerExtentions.Resolve<Devart.SytaTor.LockConnectionContext>(ServiceContainer).SetDatabase(ConnectionSupport).AddLockers(new string[] {
                        "ReadUncommitedConnectionLocker"}));
            try {
                System.Collections.Generic.List<PredicateSource> sources = new System.Collections.Generic.List<PredicateSource>();
                using (System.Data.IDbCommand c=dbConn.CreateCommand()) {
                    c.CommandText = string.Format(@"SELECT
  objects.module_guid,
  objects.package,
  objects.name,
  objects.description,
  types.package AS type_package,
  types.name AS type_name,
  types.description AS type_description
FROM (SELECT
  p.name AS package,
  p.module_guid,
  o.name,
  o.type_name,
  o.type_package_guid,
  o.description
FROM sys.dm_xe_objects o
INNER JOIN sys.dm_xe_packages p
  ON o.package_guid = p.guid
WHERE o.object_type = '{0}'
AND (p.capabilities IS NULL
OR p.capabilities & 1 = 0)) objects
INNER JOIN (SELECT
  o.name,
  p.name AS package,
  o.package_guid,
  o.description
FROM sys.dm_xe_objects o
INNER JOIN sys.dm_xe_packages p
  ON o.package_guid = p.guid
WHERE o.object_type = 'type') types
  ON objects.type_package_guid = types.package_guid
  AND objects.type_name = types.name", "pred_source");
                    using (SqlDataReader r = ((SqlDataReader)(c.ExecuteReader()))) {
                        while (r.Read()) {
                            sources.Add(new PredicateSource(r));
                        }
                    }
                }
                // QualifiedByModule follows the same package-and-name duplicate rule used for
                // comparators.
                foreach (PredicateSource function in sources) {
                    if (sources.Exists(r => ((string.Equals(r.PackageName, function.PackageName, StringComparison.Ordinal) && string.Equals(r.Name, function.Name, StringComparison.Ordinal)) 
                                && (r != function))) == true) {
                        function.QualifiedByModule = true;
                    }
                }
                return sources;
            }
            finally {
                if ((dbConn != null)) {
                    this.ConnectionSupport.UnlockConnection(dbConn);
                }
            }
        }
        
        /// <summary>
        /// Gets a list of available file targets.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <returns></returns>
        internal static System.Collections.Generic.IEnumerable<HeaderTarget> GetFileTargets(SqlConnection connection) {
            // Runs directly on the given SqlConnection, without the connection-support lock. It
            // adds one HeaderTarget per target object named asynchronous_file_target or
            // event_file, with no capabilities filter.
            System.Collections.Generic.List<HeaderTarget> items = new System.Collections.Generic.List<HeaderTarget>();
            SqlQueryHelper.ExecuteReader(connection, @"SELECT
  packages.module_guid,
  packages.name AS package,
  objects.name
FROM sys.dm_xe_objects objects
INNER JOIN sys.dm_xe_packages packages
  ON objects.package_guid = packages.guid
WHERE objects.object_type = 'target'
AND (objects.name = 'asynchronous_file_target'
OR objects.name = 'event_file')", delegate (System.Data.IDataReader reader) {
                    while (reader.Read()) {
                        items.Add(new HeaderTarget(((SqlDataReader)(reader))));
                    }
                });
            return items;
        }
        
        /// <summary>
        /// Returns the folder part of the server's ErrorLogFileName property, or an empty string
        /// when the query yields no row. For a log path such as C:\Data\Log\ERRORLOG the result is
        /// C:\Data\Log.
        /// </summary>
        internal static string GetErrorLogDirectory(SqlConnection connection) {
            string path = string.Empty;
            SqlQueryHelper.ExecuteReader(connection, @"SELECT SERVERPROPERTY('ErrorLogFileName')", delegate (System.Data.IDataReader reader) {
                        if (reader.Read()) {
                            path = System.IO.Path.GetDirectoryName(reader.GetString(0));
                            return;
                        }
            });
            return path;
        }
        
        /// <summary>
        /// Gets a list of sql server available packages.
        /// </summary>
        private System.Collections.Generic.IEnumerable<HeaderPackage> GetPackages(IDbConnectionExtension connection) {
            // Runs on the caller's already locked connection and neither locks nor unlocks it. Its
            // capabilities filter matches the package filter in the event query, which lets
            // GetEvents find each event's package with First.
            System.Collections.Generic.List<HeaderPackage> packages = new System.Collections.Generic.List<HeaderPackage>();
            using (System.Data.IDbCommand c=connection.CreateCommand()) {
                c.CommandText = @"SELECT
  name,
  guid,
  module_guid,
  description
FROM sys.dm_xe_packages
WHERE (capabilities IS NULL
OR capabilities & 1 = 0)";
                using (SqlDataReader r = ((SqlDataReader)(c.ExecuteReader()))) {
                    while (r.Read()) {
                        packages.Add(new HeaderPackage(r));
                    }
                }
            }
            return packages;
        }
    }
    
    /// <summary>
    /// Holds a trace extension's name, optional size and duration, and records whether the last
    /// duration assignment changed the value. The debugger shows it by Name.
    /// </summary>
    [DebuggerDisplay("{Name}")]
    internal class TraceExtension {
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long ExtensionDuration;
        
        private string ExtensionName;
        
        private long? ExtensionSize;
        
        /// <summary>
        /// True only when the most recent SetDuration call changed the stored value.
        /// </summary>
        private bool ExtensionDurationModified;
        
        /// <summary>
        /// Changed only through SetDurationInitialized, and Reset leaves it as it is.
        /// </summary>
        private bool ExtensionDurationInitialized;
        
        public string Name {
            get { 
                return this.ExtensionName;
            }
            set { 
                this.ExtensionName = value;
            }
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public long? GetSize() {
            return this.ExtensionSize;
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public void SetSize(long? value) {
            this.ExtensionSize = value;
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public long GetDuration() {
            return this.ExtensionDuration;
        }
        
        /// <summary>
        /// Assigning the current value clears the modified flag instead of keeping it. For example,
        /// with duration 5, SetDuration(5) gives modified false, while SetDuration(8) stores 8 and
        /// gives true.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void SetDuration(long value) {
            if ((this.ExtensionDuration == value)) {
                this.SetDurationModified(false);
            }
            else {
                this.SetDurationModified(true);
                this.ExtensionDuration = value;
            }
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public bool GetDurationModified() {
            return this.ExtensionDurationModified;
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        private void SetDurationModified(bool value) {
            this.ExtensionDurationModified = value;
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public bool GetDurationInitialized() {
            return this.ExtensionDurationInitialized;
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public void SetDurationInitialized(bool value) {
            this.ExtensionDurationInitialized = value;
        }
        
        /// <summary>
        /// Clears name and size and sets the duration to 0 through SetDuration. The modified flag
        /// therefore ends true only if the duration was non-zero before, and the initialized flag
        /// is not touched.
        /// </summary>
        public void Reset() {
            this.Name = null;
            this.SetSize(null);
            this.SetDuration(0L);
        }
    }
    
    /// <summary>
    /// Popup menu layout for the profiler document, bound to the ServerEventProfiler command group.
    /// </summary>
    internal class ServerEventProfilerPopupProvider : Devart.Shell.Common.PopupProvider {
        
        public ServerEventProfilerPopupProvider() : 
                base() {
            this.CommandGroup = "ServerEventProfiler";
        }
        
        /// <summary>
        /// Registers Start and Stop trace, an ExtractEventDataTo submenu holding the two
        /// ScriptChanges commands from the Document group, and the standard SelectAll, Copy and
        /// CopyCell commands.
        /// </summary>
        protected override void Initialize(string providerId, string artifactName) {
            base.Initialize(providerId, artifactName);
            base.RegisterCommandInfo("StartTrace", providerId, 1000, Devart.Shell.CommandBarControlType.Command);
            base.RegisterCommandInfo("StopTrace", providerId, 1020, Devart.Shell.CommandBarControlType.Command);
            base.RegisterCommandInfo("ExtractEventDataTo", providerId, 1100, Devart.Shell.CommandBarControlType.Popup);
            // The submenu gets only a status handler and no execute handler. Its status is always
            // visible and enabled, whatever the target.
            base.RegisterCommandHandlers("ExtractEventDataTo", providerId, null,new Devart.Shell.CommandHandler(OnUpdateExtractEventDataTo));
            base.RegisterCommandInfo("ScriptChangesToQuery", "Document", "ExtractEventDataTo", providerId, 110, Devart.Shell.CommandBarControlType.Command);
            base.RegisterCommandInfo("ScriptChangesToClipboard", "Document", "ExtractEventDataTo", providerId, 120, Devart.Shell.CommandBarControlType.Command);
            base.RegisterCommandInfo("SelectAll", "Standard", 1220, Devart.Shell.CommandBarControlType.Command);
            base.RegisterCommandInfo("Copy", "Standard", 1230, Devart.Shell.CommandBarControlType.Command);
            base.RegisterCommandInfo("CopyCell", "Standard", 1240, Devart.Shell.CommandBarControlType.Command);
        }
        
        /// <summary>
        /// Leaves status unchanged and only forces the popup item visible and enabled.
        /// </summary>
        private void OnUpdateExtractEventDataTo(Devart.Shell.ICommand command, ref Devart.Shell.CommandStatus status, object target) {
            command.Visible = (command.Enabled = true);
        }
    }
    
    /// <summary>
    /// Represents script file rollover option settings.
    /// </summary>
    internal class FileRolloverOptions {
        
        /// <summary>
        /// The setters of this settings holder store any value, including zero or negative ones,
        /// without checks.
        /// </summary>
        private int MaxFileSizeValue;
        
        private bool RolloverFileEnabledValue;
        
        private int MaxRolloverFilesValue;
        
        /// <summary>
        /// Defaults are 4 MB per file, rollover on, and up to 4 rollover files.
        /// </summary>
        public FileRolloverOptions() {
            this.MaxFileSize = 4;
            this.RolloverFileEnabled = true;
            this.MaxRolloverFiles = 4;
        }
        
        /// <summary>
        /// Gets or sets maximum size of a trace file, in megabytes.
        /// </summary>
        public int MaxFileSize {
            get {
                return this.MaxFileSizeValue;
            }
            set {
                this.MaxFileSizeValue = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the rollover files enabled.
        /// </summary>
        public bool RolloverFileEnabled {
            get {
                return this.RolloverFileEnabledValue;
            }
            set {
                this.RolloverFileEnabledValue = value;
            }
        }
        
        /// <summary>
        /// Gets or sets maximum number of rollover trace files.
        /// </summary>
        public int MaxRolloverFiles {
            get {
                return this.MaxRolloverFilesValue;
            }
            set {
                this.MaxRolloverFilesValue = value;
            }
        }
    }
}

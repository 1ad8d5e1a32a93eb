using System.Runtime.CompilerServices;

// The SQL Server plug-in (024) registers the engine's service and opens its documents; the
// tests drive the engine behind the licence check.
[assembly: InternalsVisibleTo("Devart.SytaTor.SourceControl.SqlServer")]
[assembly: InternalsVisibleTo("SytaTor.Tests")]

using System.Runtime.InteropServices;
using Devart.Shell;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// The SQL Server plug-in of source control; the module loads only when the SourceControl
  /// feature is available. Its commands are added with the source-control service that handles
  /// them (not in the build yet).
  /// </summary>
  [Module("3B131E1D-6D07-4E51-96CB-95FCAF2C62B5", false, Feature = "SourceControl")]
  [Guid("3B131E1D-6D07-4E51-96CB-95FCAF2C62B5")]
  internal class SqlSourceControlModule : ModuleBase
  {
  }
}

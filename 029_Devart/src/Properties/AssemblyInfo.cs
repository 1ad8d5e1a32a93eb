using System.Runtime.CompilerServices;

// The tests reach the module's host (WcfServiceModule.Host) and open it as the GUI host does.
[assembly: InternalsVisibleTo("SytaTor.Tests")]

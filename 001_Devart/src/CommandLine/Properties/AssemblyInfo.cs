using System.Runtime.CompilerServices;

// The tests start CommandLineHost directly, as Launcher.Program.Run does after a valid licence.
[assembly: InternalsVisibleTo("SytaTor.Tests")]

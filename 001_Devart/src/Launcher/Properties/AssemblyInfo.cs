using System.Runtime.CompilerServices;

// The tests start the GUI host directly, as ShellLauncher.Run does after a valid licence.
[assembly: InternalsVisibleTo("SytaTor.Tests")]

using System.Runtime.CompilerServices;

// The tests reach the module's strategies and the wizard's window as the shell does.
[assembly: InternalsVisibleTo("SytaTor.Tests")]

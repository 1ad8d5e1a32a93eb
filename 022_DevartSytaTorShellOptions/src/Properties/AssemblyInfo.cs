using System.Runtime.CompilerServices;

// The tests load and save the options page's view model (LoadFrom/SaveTo are internal).
[assembly: InternalsVisibleTo("SytaTor.Tests")]

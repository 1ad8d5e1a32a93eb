using System.Runtime.CompilerServices;

// The tests reach the module's internal classes (the options page, the settings provider).
[assembly: InternalsVisibleTo("SytaTor.Tests")]

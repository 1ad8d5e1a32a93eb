using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("SytaTor.Tests")]

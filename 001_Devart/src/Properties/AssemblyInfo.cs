using System.Runtime.CompilerServices;

// The launchers and the tests reach the product library's internal classes (the licence provider,
// FeatureRegistry, the product info).
[assembly: InternalsVisibleTo("sytatorsqlcmd")]
[assembly: InternalsVisibleTo("SytaTor")]
[assembly: InternalsVisibleTo("SytaTor.Tests")]

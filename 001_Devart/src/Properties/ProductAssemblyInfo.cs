using System.Reflection;
using Devart.Shell;

// The product build this library belongs to: the Enterprise edition, the fullest build, whose site
// code "Ent" selects the feature set. The licence check neither sets nor changes it.
[assembly: ProductInfo("SytaTor Studio", ProductEdition = "Enterprise", ProductEditionSite = "Ent", CompanyName = "Devart", ConfigFolderName = "SytaTor Studio")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]

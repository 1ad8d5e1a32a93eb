/*
 * Answers assembly resolve requests by loading Devart.SqlBackupReader through the
 * platform-dependent loader and passing every other name to the base resolver. The name comparison
 * is exact, so a difference in case falls through.
 */
using Devart.SytaTor.Common.Extensions;

namespace Devart.SytaTor.SqlServer
{
    /// <summary>
    /// Resolves the platform-dependent backup reader assembly.
    /// </summary>
    internal class SqlBackupReaderAssemblyResolver : Common.AssemblyResolver
    {
        protected override System.Reflection.Assembly Resolve(System.ResolveEventArgs args)
        {
            System.String assemblyName = args.GetAssemblyName();

            System.Reflection.Assembly assembly;

            if (assemblyName == "Devart.SqlBackupReader")
                assembly = LoadPlatformDependentAssembly(assemblyName);
            else
                assembly = base.Resolve(args);

            return assembly;
        }
    }
}

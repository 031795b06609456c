using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;

[assembly: AssemblyCopyright(GalveRix.PxProgVersion.CASSEMBLYCOPYRIGHT)]
[assembly: AssemblyVersion(GalveRix.PxProgVersion.CASSEMBLYVERSION)]
[assembly: AssemblyFileVersion(GalveRix.PxProgVersion.CASSEMBLYFILEVERSION)]

namespace GalveRix
{
    internal static class PxProgVersion
    {
        public const string CASSEMBLYCOPYRIGHT = "Copyright © Dordevel+Quadalio 2022";
        public const string CASSEMBLYVERSION = "1.07.0.0";
        public const string CASSEMBLYFILEVERSION = "1.07.0.0";
    }
}

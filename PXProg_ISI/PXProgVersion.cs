using System.Runtime.CompilerServices;

namespace GalveRix
{
    /// <summary>
    /// Values are const, so referencing code compiles them in; rebuild after changing.
    /// </summary>
    static class PxProgVersion
    {
		public const string CASSEMBLYCOPYRIGHT = "Copyright © Dordevel+Quadalio 2022";
		public const string CASSEMBLYVERSION = "1.07.0.0";
		public const string CASSEMBLYFILEVERSION = "1.07.0.0";
    }
}

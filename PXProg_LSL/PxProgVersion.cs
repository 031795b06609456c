namespace GalveRix
{
    /// <summary>
    /// This file contains the project version used for all PXProg projects
    /// </summary>
    internal static class PxProgVersion
    {
        /// <summary>
        /// Current product copyright
        /// </summary>
        public const string CASSEMBLYCOPYRIGHT = "Copyright © Northwind Devices 2022";

        /// <summary>
        /// Current product version
        /// </summary>
        public const string CASSEMBLYVERSION = "1.07.0.0";

        /// <summary>
        /// Current product version
        /// </summary>
        public const string CASSEMBLYFILEVERSION = "1.07.0.0";
    }
}

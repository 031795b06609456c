namespace GalveRix
{
	internal static class PxProgVersion
	{
		public const string CASSEMBLYCOPYRIGHT = "Copyright © Contoso Sensorik 2022";
		/// <summary>
		/// Assembly version and file version hold the same value.
		/// </summary>
		public const string CASSEMBLYVERSION = "1.07.0.0";
		public const string CASSEMBLYFILEVERSION = "1.07.0.0";
	}
}

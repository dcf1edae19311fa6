namespace SydeVio.Tests
{
    // Property names as the plugin publishes them (without the "SydeVio." prefix the host adds).
    internal static class Names
    {
        public const string ProLicensed = "TODO1143";
        public const string RacelogicLicensed = "TODO1144";
        public const string LicenceMessage = "TODO1145";
    }
}

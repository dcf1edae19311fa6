namespace SydeVio.Tests
{
    // Texts of the plugin that the tests check: property names as it publishes them (the host adds "SydeVio."),
    // its version and messages.
    internal static class Names
    {
        public const string ProLicensed = "Licence.Pro";
        public const string RacelogicLicensed = "Licence.Racelogic";
        public const string LicenceMessage = "Licence.Message";
        public const string Version = "1.8.2";
        public const string UpdateAsset = "SydeVio.dll";
        public const string NoUpdateMessage = "No update available.";
    }
}

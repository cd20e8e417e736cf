namespace taldeLinFile
{
    public static class DefaultValue
    {
        // The service that serves the module tiles' icons, from the settings.
        public static string ServiceProviderSite => taldeLin.Properties.Settings.Default.ServiceProviderSite;
    }
}

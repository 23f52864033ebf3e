internal static class ApplicationConfiguration
{
    public static void Initialize()
    {
        Application.EnableVisualStyles();
        // Must be called before any window is created, or it throws.
        Application.SetCompatibleTextRenderingDefault(false);
#if !NETFRAMEWORK
        Application.SetHighDpiMode(HighDpiMode.SystemAware);
#endif
    }
}

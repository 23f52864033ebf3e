namespace Jobows;

/// <summary>
/// Describes the Jobows version shipped by this build.
/// </summary>
public static class JobowsVersion
{
    /// <summary>The version that is currently installed.</summary>
    public const string Current = "Jobows 1";

    /// <summary>
    /// Null together with UpdateAvailable = false and an empty NextVersionWhatsNew means no newer
    /// version is announced.
    /// </summary>
    public const string? NextVersionName = null;

    /// <summary>Things announced in this version.</summary>
    public static readonly string[] WhatsNew =
    {
        "Jobows Store — install real, working apps (Office, browsers, LinkedIn, GitHub, and more)",
        "Jobstick — a built-in AI assistant powered by Claude",
        "Lock Screen with optional password protection",
        "Drag-to-rearrange desktop icons, with right-click Auto Arrange",
        "Live network status and real system volume control",
        "Customizable desktop wallpaper",
    };

    /// <summary>
    /// Readonly fields rather than consts, so any code that reads them takes the value at run time
    /// and is not baked in at compile time.
    /// </summary>
    public static readonly bool UpdateAvailable = false;
    public static readonly string[] NextVersionWhatsNew = Array.Empty<string>();
}

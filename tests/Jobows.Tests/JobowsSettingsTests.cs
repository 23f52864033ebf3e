/*
 * Checks JobowsSettings directly: Load falling back to defaults, the IsAppAllowed rules, salted
 * lock-password hashing with an older unsalted hash still accepted, and what FactoryReset leaves
 * on disk. xUnit builds a new instance for each test, so the constructor runs before every one.
 */
namespace Jobows.Tests;

public class JobowsSettingsTests
{
    // Ui points XDG_CONFIG_HOME away from the user's settings before JobowsSettings is first used.
    public JobowsSettingsTests() => Ui.Settings();

    [Fact]
    public void A_missing_corrupt_or_null_file_gives_the_defaults()
    {
        // The three inputs cover the missing, corrupt and null cases in the test's name, in that
        // order.
        foreach (var json in new[] { null, "{ not json", "null" })
        {
            Ui.Settings(json);
            var settings = JobowsSettings.Load();
            Assert.Equal(new[] { "Google Chrome" }, settings.AllowedApps);
            Assert.Contains("Steam", settings.BlockedApps);
            Assert.True(settings.StrictMode);
        }
    }

    [Fact]
    public void Blocked_names_win_and_strict_mode_allows_only_listed_apps()
    {
        // Steam Client contains both the allowed Steam and the blocked steam, and blocked wins.
        // SLACK Desktop passes, so matching ignores case and looks inside the name. Zoom is
        // unlisted, so strict mode refuses it.
        var settings = new JobowsSettings { AllowedApps = { "Slack", "Steam" }, BlockedApps = { "steam" } };
        Assert.False(settings.IsAppAllowed("Steam Client"));
        Assert.True(settings.IsAppAllowed("SLACK Desktop"));
        Assert.False(settings.IsAppAllowed("Zoom"));

        // In strict mode an empty allowed list allows nothing.
        settings.AllowedApps.Clear();
        Assert.False(settings.IsAppAllowed("Slack"));

        // Without strict mode, unlisted apps pass but blocked names are still refused.
        settings.StrictMode = false;
        Assert.True(settings.IsAppAllowed("Zoom"));
        Assert.False(settings.IsAppAllowed("Steam"));
    }

    [Fact]
    public void The_lock_password_verifies_only_the_same_text()
    {
        var settings = new JobowsSettings();
        settings.SetLockScreenPassword("Open Sesame");
        Assert.True(settings.VerifyLockScreenPassword("Open Sesame"));
        // The check is case-sensitive, and an empty entry is rejected.
        Assert.False(settings.VerifyLockScreenPassword("open sesame"));
        Assert.False(settings.VerifyLockScreenPassword(""));

        // Salted: the same password set again is stored differently and still verifies.
        var again = new JobowsSettings();
        again.SetLockScreenPassword("Open Sesame");
        Assert.NotEqual(settings.LockScreenPasswordHash, again.LockScreenPasswordHash);
        Assert.True(again.VerifyLockScreenPassword("Open Sesame"));

        // A file saved with the earlier unsalted SHA-256 hash still unlocks.
        var saved = new JobowsSettings { LockScreenPasswordHash = "7CB728F867B9EFB49AD032AEB4E9BC7E329C15C8856059273C5A82AC817E0261" };
        Assert.True(saved.VerifyLockScreenPassword("Open Sesame"));
        Assert.False(saved.VerifyLockScreenPassword("open sesame"));
    }

    [Fact]
    public void Factory_reset_leaves_the_defaults_on_disk()
    {
        // Sets every field that the reset should clear before FactoryReset runs.
        Ui.Settings("""{"AllowedApps":["Slack"],"WallpaperPath":"/tmp/wall.png","LockScreenPasswordHash":"AB12","IconPositions":{"Slack":{"X":1,"Y":2}}}""");
        JobowsSettings.FactoryReset();

        // Load reads the file back, so these checks see what FactoryReset wrote to disk.
        var settings = JobowsSettings.Load();
        Assert.Equal(new[] { "Google Chrome" }, settings.AllowedApps);
        Assert.Equal("", settings.WallpaperPath);
        Assert.False(settings.HasLockScreenPassword);
        Assert.Empty(settings.IconPositions);
    }
}

/*
 * Tests the Settings window as reached from the desktop's Start menu. The window's actions covered
 * are the API key, the lock password, the wallpaper, the Update Center and factory reset.
 * InSettings opens a desktop and arms a When for the settings form that runs the test's steps and
 * then closes the form. It then presses Start and Settings, and returns the desktop for the caller
 * to dispose. Results are checked through JobowsSettings.Load, so only what reached the settings
 * file counts.
 */
namespace Jobows.Tests;

/// <summary>Settings as Form1 opens it: Start menu → Settings.</summary>
public class SettingsFormTests
{
    /// <summary>
    /// The When is armed before the presses because the settings form only appears once Settings is
    /// pressed, and act runs from the timer after that.
    /// </summary>
    private static Form1 InSettings(Action<Form> act)
    {
        var desktop = Ui.Desktop();
        Ui.When("JobowsSettingsForm", f => { act(f); f.Close(); });
        Ui.Press(desktop, "startButton");
        Ui.Press(desktop, "startMenuButtonSettings");
        return desktop;
    }

    [Fact]
    public void Save_stores_the_trimmed_api_key()
    {
        Ui.Settings();
        using var desktop = InSettings(f =>
        {
            // Leading spaces, a trailing space and a newline must all be trimmed on save, so "
            // sk-test-key \n" is stored as "sk-test-key".
            Ui.Find<TextBox>(f, "apiKeyBox").Text = "  sk-test-key \n";
            Ui.Press(f, "saveApiKeyButton");
        });

        Assert.Equal("sk-test-key", JobowsSettings.Load().ClaudeApiKey);
    }

    [Fact]
    public void Lock_password_is_set_and_removed_and_an_empty_one_changes_nothing()
    {
        Ui.Settings();
        // "old" is saved to the file first so the empty-box step below has something to leave
        // untouched.
        JobowsSettings.Instance.SetLockScreenPassword("old");
        JobowsSettings.Instance.Save();
        var said = new List<List<string>>();
        bool oldKept = false, newSet = false;

        using var desktop = InSettings(f =>
        {
            // The password box is still empty here, so Set must only show "Type a password first"
            // and keep "old".
            said.Add(Ui.Answer(DialogResult.OK));
            Ui.Press(f, "setPasswordButton");
            oldKept = JobowsSettings.Load().VerifyLockScreenPassword("old");

            Ui.Find<TextBox>(f, "passwordBox").Text = "open sesame";
            said.Add(Ui.Answer(DialogResult.OK));
            Ui.Press(f, "setPasswordButton");
            newSet = JobowsSettings.Load().VerifyLockScreenPassword("open sesame");

            // Removal is checked after the form closes, through HasLockScreenPassword on a fresh
            // Load.
            Ui.Press(f, "removePasswordButton");
        });

        Assert.True(oldKept);
        Assert.Contains(said[0], t => t.Contains("Type a password first"));
        Assert.True(newSet);
        Assert.Contains(said[1], t => t.Contains("password set"));
        Assert.False(JobowsSettings.Load().HasLockScreenPassword);
    }

    [Fact]
    public void Chosen_wallpaper_is_stored_and_shown_and_reset_empties_it()
    {
        Ui.Settings();
        // A solid magenta image, so any pixel the desktop shows from it is magenta.
        string image = Path.Combine(Ui.Root, "wallpaper.png");
        using (var bitmap = new Bitmap(40, 40))
        {
            using (var g = Graphics.FromImage(bitmap)) g.Clear(Color.Magenta);
            bitmap.Save(image, System.Drawing.Imaging.ImageFormat.Png);
        }

        using var desktop = InSettings(f =>
        {
            // Armed inside the settings callback so it only fires once the file dialog opened by
            // chooseWallpaperButton is visible.
            Ui.When("DialogForm", dialog =>
            {
                // The file name box is the one level with its label.
                var label = Ui.All<Label>(dialog).Single(l => l.Text == "File name:");
                Ui.All<ComboBox>(dialog).OrderBy(c => Math.Abs(c.Top - label.Top)).First().Text = image;
                Ui.Press(dialog, "Open");
            });
            Ui.Press(f, "chooseWallpaperButton");
        });

        Assert.Equal(image, JobowsSettings.Load().WallpaperPath);
        var panel = Ui.Find<Panel>(desktop, "panelDesktop");
        using (var shot = new Bitmap(panel.Width, panel.Height))
        {
            panel.DrawToBitmap(shot, new Rectangle(Point.Empty, shot.Size));
            // A pixel at the panel's horizontal centre, 60 px down, must match the wallpaper
            // colour.
            Assert.Equal(Color.Magenta.ToArgb(), shot.GetPixel(shot.Width / 2, 60).ToArgb());
        }

        // A second desktop and settings form; reset must leave the stored path as the empty
        // string.
        using var again = InSettings(f => Ui.Press(f, "resetWallpaperButton"));
        Assert.Equal("", JobowsSettings.Load().WallpaperPath);
    }

    [Fact]
    public void Update_center_shows_the_version_and_opens_the_launch_video()
    {
        Ui.Settings();
        var shown = new List<string>();
        string? video = null;

        using var desktop = InSettings(f =>
        {
            Ui.When("UpdateCenterForm", center =>
            {
                shown.AddRange(Ui.All<Label>(center).Select(l => l.Text));
                // Armed only after the Update Center is open, so it waits for the video form that
                // watchVideoButton opens.
                Ui.When("JobowsReleaseVideoForm", v => { video = v.Text; v.Close(); });
                Ui.Press(center, "watchVideoButton");
                // The Update Center is closed inside its own callback, before the outer callback
                // closes the settings form.
                center.Close();
            });
            Ui.Press(f, "updateCenterButton");
        });

        Assert.Contains(shown, t => t.Contains(JobowsVersion.Current));
        // Every WhatsNew line must appear in some label of the Update Center.
        foreach (var line in JobowsVersion.WhatsNew) Assert.Contains(shown, t => t.Contains(line));
        Assert.Contains(shown, t => t.Contains("You're up to date"));
        Assert.Equal("Jobows — Launching August 1", video);
    }

    [Fact]
    public void Factory_reset_asks_first_and_no_keeps_the_settings()
    {
        Ui.Settings("""{"AllowedApps":["Google Chrome","Slack"]}""");
        List<string> asked = new();

        using var desktop = InSettings(f =>
        {
            // No declines the confirmation, so the settings, including Slack in AllowedApps, must
            // stay as written.
            asked = Ui.Answer(DialogResult.No);
            Ui.Press(f, "factoryResetButton");
        });

        Assert.Contains(asked, t => t.Contains("factory defaults"));
        Assert.Contains("Slack", JobowsSettings.Load().AllowedApps);
        // Declining must also leave no reset window open.
        Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is JobowsFactoryResetForm);
    }
}

/*
 * Tests the Store, the lock screen and Help, each opened from the desktop. Row finds an app's
 * action button on a Store tab by the label text that ends with the app's name. InStore arms a
 * When for the Store and then presses its desktop icon. The tests check button states, stored
 * AllowedApps, the desktop's app icons, lock-screen results and which video windows Help opens.
 */
namespace Jobows.Tests;

/// <summary>The Store, the lock screen and Help, opened from the desktop.</summary>
public class ShellTests
{
    /// <summary>The button of an app's row on a Store tab.</summary>
    private static Button Row(Form store, int tab, string app)
    {
        // The tests use tab 0 as the list of apps to install and tab 1 as the installed apps.
        var page = Ui.All<TabControl>(store).Single().TabPages[tab];
        // Matching " " + app means "Slack" only matches a label whose last word is Slack; All also
        // searches nested panels.
        var row = Ui.All<Panel>(page).FirstOrDefault(p => p.Controls.OfType<Label>().Any(l => l.Text.EndsWith(" " + app)));
        // Gives null when no row shows the app, which the uninstall test relies on; the ! only
        // quiets the compiler.
        return row?.Controls.OfType<Button>().Single()!;
    }

    private static void InStore(Form1 desktop, Action<Form> act)
    {
        Ui.When("AppStoreForm", f => { act(f); f.Close(); });
        Ui.Press(desktop, "appButtonStore");
    }

    [Fact]
    public void Installing_a_work_app_adds_it_once_and_its_icon_shows_when_the_store_closes()
    {
        Ui.Settings();
        using var desktop = Ui.Desktop();
        List<string> said = new();
        (string Text, bool Enabled) blocked = default, installed = default;

        InStore(desktop, f =>
        {
            // The install confirmation is answered OK, and its text is kept for the assert below.
            said = Ui.Answer(DialogResult.OK);
            Ui.Press(Row(f, 0, "Slack"));
            // The desktop icon must not appear while the Store is still open, only after it
            // closes.
            Assert.DoesNotContain(Ui.All<Button>(desktop), b => b.Name == "dynAppButton_Slack");
            installed = (Row(f, 0, "Slack").Text, Row(f, 0, "Slack").Enabled);
            blocked = (Row(f, 0, "Fortnite").Text, Row(f, 0, "Fortnite").Enabled);
        });

        Assert.Contains(said, t => t.Contains("'Slack' has been installed"));
        // Installing must add Slack to AllowedApps exactly once.
        Assert.Equal(1, JobowsSettings.Load().AllowedApps.Count(a => a == "Slack"));
        Assert.Equal(("Installed", false), installed);
        // A blocked app's button reads "🚫 Blocked" and is disabled, like an installed one.
        Assert.Equal(("🚫 Blocked", false), blocked);
        Assert.Single(Ui.All<Button>(desktop), b => b.Name == "dynAppButton_Slack");
    }

    [Fact]
    public void Uninstall_asks_and_yes_removes_the_app_while_no_keeps_it()
    {
        Ui.Settings("""{"AllowedApps":["Google Chrome","Slack"]}""");
        using var desktop = Ui.Desktop();
        bool keptAfterNo = false;
        Button? installedRow = null;
        string availableText = "";

        InStore(desktop, f =>
        {
            Ui.All<TabControl>(f).Single().SelectedIndex = 1;
            // No declines the uninstall, so Slack must still be stored and listed on tab 1.
            Ui.Answer(DialogResult.No);
            Ui.Press(Row(f, 1, "Slack"));
            keptAfterNo = JobowsSettings.Load().AllowedApps.Contains("Slack") && Row(f, 1, "Slack") is not null;

            Ui.Answer(DialogResult.Yes);
            Ui.Press(Row(f, 1, "Slack"));
            installedRow = Row(f, 1, "Slack");
            // After uninstalling, the install tab must offer Slack again.
            availableText = Row(f, 0, "Slack").Text;
        });

        Assert.True(keptAfterNo);
        Assert.Null(installedRow);
        Assert.Equal("Install", availableText);
        Assert.DoesNotContain("Slack", JobowsSettings.Load().AllowedApps);
        Assert.DoesNotContain(Ui.All<Button>(desktop), b => b.Name == "dynAppButton_Slack");
    }

    [Fact]
    public void Lock_opens_the_lock_screen_which_takes_a_click_or_only_the_right_password()
    {
        Ui.Settings();
        using var desktop = Ui.Desktop();
        var results = new List<DialogResult>();
        bool warned = false, emptied = false;

        // With no password set, a click on the lock screen closes it with OK.
        Ui.When("JobowsLockScreenForm", f => { Ui.Click(f); results.Add(f.DialogResult); });
        Ui.Press(desktop, "startButton");
        Ui.Press(desktop, "startMenuButtonLock");

        // Set on the live instance only, which the lock screen checks without a save.
        JobowsSettings.Instance.SetLockScreenPassword("open sesame");
        Ui.When("JobowsLockScreenForm", f =>
        {
            Ui.Click(f);
            var box = Ui.All<TextBox>(f).Single();
            // One letter short of the password: the warning label must show, the box must be
            // emptied, and the form must stay open.
            box.Text = "open sesam";
            // The submit button has no usable name here, so it is pressed by its "→" text.
            Ui.Press(f, "→");
            warned = Ui.All<Label>(f).Single(l => l.Text == "Incorrect password").Visible;
            emptied = box.Text == "" && f.Visible;
            box.Text = "open sesame";
            Ui.Press(f, "→");
            results.Add(f.DialogResult);
        });
        Ui.Press(desktop, "startButton");
        Ui.Press(desktop, "startMenuButtonLock");

        Assert.Equal(new[] { DialogResult.OK, DialogResult.OK }, results.ToArray());
        Assert.True(warned);
        Assert.True(emptied);
    }

    [Fact]
    public void Help_shows_the_edition_and_opens_the_story_and_pro_videos()
    {
        Ui.Settings();
        using var desktop = Ui.Desktop();
        bool pro = false;
        var videos = new List<string>();

        Ui.When("JobowsHelpForm", f =>
        {
            pro = Ui.All<Label>(f).Any(l => l.Text == "PRO EDITION");
            // Tab 1 holds the two video buttons; each video When is armed just before its button
            // is pressed.
            Ui.All<TabControl>(f).Single().SelectedIndex = 1;
            Ui.When("JobowsVideoForm", v => { videos.Add(v.Text); v.Close(); });
            Ui.Press(f, "▶️ Watch the Jobows Story");
            Ui.When("JobowsProVideoForm", v => { videos.Add(v.Text); v.Close(); });
            Ui.Press(f, "▶️ Watch Pro Extras");
            f.Close();
        });
        Ui.Press(desktop, "startButton");
        Ui.Press(desktop, "startMenuButtonHelp");

        Assert.True(pro);
        Assert.Equal(new[] { "The Jobows Story", "Jobows Pro — What You Get" }, videos);
    }
}

/*
 * Drives a real desktop window through the Ui test helper. Each test writes a settings file with
 * Ui.Settings and opens the desktop. It then presses, clicks or drags controls and checks control
 * state, the text from Ui.Logged, shown message texts or what JobowsSettings.Load reads back.
 */
namespace Jobows.Tests;

public class DesktopTests
{
    /// <summary>
    /// Settings that allow two apps, so the desktop gets the dynAppButton_Calculator icon the tests
    /// look up.
    /// </summary>
    private const string Calculator = """{"AllowedApps":["Google Chrome","Calculator"]}""";

    /// <summary>Presses an icon, holds it past IconHoldToMoveMs, moves it by the offset and releases it.</summary>
    private static void Drag(Button icon, Size offset)
    {
        var grip = new Point(20, 20);
        Ui.Mouse(icon, Ui.LeftDown, grip);
        // A condition that is never true makes Pump simply wait the full 1300 ms with the button
        // still down.
        Ui.Pump(() => false, 1300);
        Ui.Mouse(icon, Ui.MouseMove, grip + offset);
        // MouseButtons.None marks the release, with the pointer still at the moved position.
        Ui.Mouse(icon, Ui.LeftUp, grip + offset, MouseButtons.None);
    }

    [Fact]
    public void Clicking_an_installed_program_icon_starts_it()
    {
        Ui.Settings(Calculator);
        using var desktop = Ui.Desktop();

        Ui.Click(Ui.Find<Button>(desktop, "dynAppButton_Calculator"));

        // Waits up to 5 s for anything to be logged before comparing.
        Ui.Pump(() => Ui.Logged().Length > 0, 5000);
        Assert.Equal("calc.exe", Ui.Logged().Trim());
    }

    [Fact]
    public void A_held_icon_follows_the_mouse_saves_its_place_and_its_release_starts_nothing()
    {
        Ui.Settings(Calculator);
        Point moved;
        // The first desktop is disposed before the checks below, so the second one can only get
        // the position from the saved file.
        using (var desktop = Ui.Desktop())
        {
            var icon = Ui.Find<Button>(desktop, "dynAppButton_Calculator");
            var start = icon.Location;
            Drag(icon, new Size(40, 30));
            moved = icon.Location;
            // Here the icon moved by exactly the drag offset of 40 by 30.
            Assert.Equal(start + new Size(40, 30), moved);
        }
        // Waits 500 ms so that a program started late by the release would still show up in the
        // log.
        Ui.Pump(() => false, 500);
        Assert.Equal("", Ui.Logged());
        // The dynamic icon's position is saved under its app name, Calculator.
        Assert.Equal(moved, JobowsSettings.Load().IconPositions["Calculator"]);

        using var again = Ui.Desktop();
        Assert.Equal(moved, Ui.Find<Button>(again, "dynAppButton_Calculator").Location);
    }

    [Fact]
    public void A_click_that_opens_a_window_arms_no_drag()
    {
        Ui.Settings();
        using var desktop = Ui.Desktop();
        var store = Ui.Find<Button>(desktop, "appButtonStore");
        int opened = 0;

        // Two rounds, with the Store held open 1300 ms each time, so a drag armed by the first
        // click would act on the second.
        for (int i = 0; i < 2; i++)
        {
            // The Store stays open past the hold time, as a user reading it would keep it.
            Ui.When("AppStoreForm", f => { opened++; Ui.Pump(() => false, 1300); f.Close(); });
            Ui.Click(store);
        }

        Assert.Equal(2, opened);
        Assert.Empty(JobowsSettings.Load().IconPositions);
    }

    [Fact]
    public void Auto_arrange_puts_the_fixed_icons_back_and_forgets_saved_places()
    {
        // Saved places are keyed by control name for the fixed Chrome icon and by app name for
        // Slack.
        Ui.Settings("""{"AllowedApps":["Google Chrome","Slack"],"IconPositions":{"appButtonChrome":{"X":400,"Y":20},"Slack":{"X":10,"Y":10}}}""");
        using var desktop = Ui.Desktop();
        Assert.Equal(new Point(400, 20), Ui.Find<Button>(desktop, "appButtonChrome").Location);

        // The test relies on the first item of the desktop context menu being auto-arrange.
        Ui.Find<Panel>(desktop, "panelDesktop").ContextMenuStrip!.Items[0].PerformClick();

        Assert.Equal(new Point(115, 160), Ui.Find<Button>(desktop, "appButtonChrome").Location);
        Assert.Equal(new Point(235, 280), Ui.Find<Button>(desktop, "dynAppButton_Slack").Location);
        Assert.Empty(JobowsSettings.Load().IconPositions);
    }

    [Fact]
    public void Start_button_opens_and_closes_the_menu_and_a_desktop_click_closes_it()
    {
        Ui.Settings();
        using var desktop = Ui.Desktop();
        var menu = Ui.Find<Panel>(desktop, "startMenuPanel");

        Ui.Press(desktop, "startButton");
        Assert.True(menu.Visible);
        Ui.Press(desktop, "startButton");
        Assert.False(menu.Visible);

        Ui.Press(desktop, "startButton");
        Ui.Click(Ui.Find<Panel>(desktop, "panelDesktop"));
        Assert.False(menu.Visible);
    }

    [Fact]
    public void The_bell_says_all_is_caught_up_when_no_update_is_announced()
    {
        Ui.Settings();
        using var desktop = Ui.Desktop();
        // Set up before the press, so the bell's message is answered with OK and its text can be
        // checked through said.
        var said = Ui.Answer(DialogResult.OK);

        Ui.Press(desktop, "trayButtonNotification");

        Assert.Contains(said, t => t.Contains("You're all caught up"));
    }
}

/*
 * Checks the desktop's fixed and per-app icons, and that every scene of the three video forms
 * renders.
 */
namespace Jobows.Tests;

public class StartTests
{
    [Fact]
    public void Desktop_shows_the_fixed_icons_and_one_icon_a_installed_app_in_its_grid_slot()
    {
        // Chrome and Teams are in the list, and "Not In Catalog" gets no icon; that leaves Slack,
        // Calculator, Zoom, GitHub and Trello as dynamic icons.
        Ui.Settings("""{"AllowedApps":["Google Chrome","Slack","Calculator","Microsoft Teams","Not In Catalog","Zoom","GitHub","Trello"]}""");
        using var desktop = Ui.Desktop();

        foreach (var name in new[] { "appButtonChrome", "appButtonOffice365", "appButtonTeams", "appButtonEdge", "appButtonStore", "appButtonJobstick" })
            Assert.True(Ui.Find<Button>(desktop, name).Visible, name);
        // Sorted by name so the comparison does not depend on control order; slots step 120 px,
        // from Slack at 235 to GitHub at 595, and Trello wraps to 115,400.
        var icons = Ui.All<Button>(desktop).Where(b => b.Name.StartsWith("dynAppButton_"))
            .Select(b => (b.Name, b.Location)).OrderBy(i => i.Name).ToList();
        Assert.Equal(new[]
        {
            ("dynAppButton_Calculator", new Point(355, 280)),
            ("dynAppButton_GitHub", new Point(595, 280)),
            ("dynAppButton_Slack", new Point(235, 280)),
            ("dynAppButton_Trello", new Point(115, 400)),
            ("dynAppButton_Zoom", new Point(475, 280)),
        }, icons);
    }

    [Fact]
    public void Every_scene_of_the_three_videos_renders()
    {
        Ui.Settings();
        // Each form is disposed after its frames, and every frame is disposed as soon as it is
        // captured.
        foreach (JobowsVideoFormBase video in new JobowsVideoFormBase[] { new JobowsVideoForm(), new JobowsProVideoForm(), new JobowsReleaseVideoForm() })
        {
            using (video)
            {
                // Scenes last 2.5 s or more, so a frame every 500 ms reaches each of them.
                for (int t = 0; t < video.TotalDurationMs; t += 500)
                    video.CaptureFrame(t).Dispose();
            }
        }
    }
}

/*
 * Tests the tray's Wi-Fi flyout and volume popup. NETSH_WLAN_NETWORKS names a file of
 * name|signal|auth lines that become the network list. Networks reads the label texts from the
 * flyout's networkListPanel in their shown order.
 */
namespace Jobows.Tests;

/// <summary>The tray's Wi-Fi and volume popups, over the netsh and winmm stand-ins.</summary>
public class TrayTests
{
    private static List<string> Networks(Form flyout) =>
        Ui.All<Label>(Ui.Find<Panel>(flyout, "networkListPanel")).Select(l => l.Text).ToList();

    [Fact]
    public void Wifi_flyout_lists_the_nearby_networks_strongest_first()
    {
        Ui.Settings();
        string file = Path.Combine(Ui.Root, "networks");
        // Three networks with signals 55, 31 and 86; the blank name must show as "(hidden
        // network)", and the list must be sorted 86, 55, 31.
        File.WriteAllText(file, "Guest|55|Open\n|31|Open\nOfficeNet|86|WPA2-Personal\n");
        Environment.SetEnvironmentVariable("NETSH_WLAN_NETWORKS", file);
        using var desktop = Ui.Desktop();

        Ui.Press(desktop, "trayButtonNetwork");

        var flyout = Ui.Open<WifiFlyoutForm>();
        Assert.Equal(new[] { "OfficeNet", "86%", "Guest", "55%", "(hidden network)", "31%" }, Networks(flyout));
        // The flyout must not extend below the desktop's bottom edge on screen.
        Assert.True(flyout.Bottom <= desktop.PointToScreen(Point.Empty).Y + desktop.Height);
    }

    [Fact]
    public void Wifi_flyout_says_when_there_are_no_networks_or_no_netsh()
    {
        Ui.Settings();
        // A missing networks file means an empty list, which shows "No Wi-Fi networks found".
        Environment.SetEnvironmentVariable("NETSH_WLAN_NETWORKS", Path.Combine(Ui.Root, "no such file"));
        using (var flyout = new WifiFlyoutForm())
            Assert.Equal(new[] { "No Wi-Fi networks found" }, Networks(flyout));

        string path = Environment.GetEnvironmentVariable("PATH")!;
        // With PATH holding only the empty temp root, netsh cannot run, so the flyout must say
        // Wi-Fi information is unavailable; finally puts PATH back for later tests.
        Environment.SetEnvironmentVariable("PATH", Ui.Root);
        try
        {
            using var flyout = new WifiFlyoutForm();
            Assert.Equal(new[] { "Wi-Fi information is unavailable" }, Networks(flyout));
        }
        finally
        {
            Environment.SetEnvironmentVariable("PATH", path);
        }
    }

    [Fact]
    public void Volume_popup_opens_at_the_stored_level_and_the_slider_sets_it()
    {
        Ui.Settings();
        using var desktop = Ui.Desktop();

        Ui.Press(desktop, "trayButtonVolume");
        var popup = Ui.Open<VolumeControlForm>();
        // With no settings file, the volume starts at 100.
        Assert.Equal(100, Ui.Find<TrackBar>(popup, "volumeSlider").Value);
        Ui.Find<TrackBar>(popup, "volumeSlider").Value = 30;
        popup.Close();

        Ui.Press(desktop, "trayButtonVolume");
        var again = Ui.Open<VolumeControlForm>();
        // Reopening makes a new popup, so a value of 30 must come from the stored level, not from
        // the old window.
        Assert.NotSame(popup, again);
        Assert.Equal(30, Ui.Find<TrackBar>(again, "volumeSlider").Value);
        Assert.Equal("30%", Ui.Find<Label>(again, "percentLabel").Text);
    }
}

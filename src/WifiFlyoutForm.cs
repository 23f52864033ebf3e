/*
 * Shows a Wi-Fi popup that closes as soon as it loses focus. The constructor fills a connection
 * status, then a scrolling list of nearby networks. ReadNetworks runs netsh and hands its output
 * to ParseNetworks, which groups signal readings under each SSID line and sorts the list. A null
 * result and an empty list each get their own note, and every network gets a row with a name, a
 * percentage and a proportional bar.
 */
using System.Diagnostics;
using System.Net.NetworkInformation;

namespace Jobows;

public class WifiFlyoutForm : Form
{
    private Label statusLabel;
    private Panel networkListPanel;

    public WifiFlyoutForm()
    {
        InitializeComponent();
        LoadNetworks();
    }

    private void InitializeComponent()
    {
        this.SuspendLayout();

        // Form styling - tool window popup card
        this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
        this.Size = new Size(280, 300);
        this.StartPosition = FormStartPosition.Manual;
        this.Text = "Wi-Fi";
        this.TopMost = true;
        this.ShowInTaskbar = false;
        this.BackColor = Color.White;

        var titleLabel = new Label
        {
            Text = "📶 Wi-Fi",
            Font = new Font("Segoe UI", 11, FontStyle.Bold),
            Location = new Point(15, 12),
            Size = new Size(130, 25)
        };
        this.Controls.Add(titleLabel);

        // Connection status (connected / not connected)
        statusLabel = new Label
        {
            Name = "statusLabel",
            Font = new Font("Segoe UI", 9.5f),
            ForeColor = Color.FromArgb(90, 90, 90),
            Location = new Point(15, 40),
            Size = new Size(240, 22)
        };
        this.Controls.Add(statusLabel);

        // Nearby networks, one row each
        networkListPanel = new Panel
        {
            Name = "networkListPanel",
            Location = new Point(0, 68),
            Size = new Size(264, 190),
            AutoScroll = true
        };
        this.Controls.Add(networkListPanel);

        // Dismiss when user clicks away
        this.Deactivate += (s, e) => this.Close();

        this.ResumeLayout();
    }

    private void LoadNetworks()
    {
        // GetIsNetworkAvailable reports whether any network interface is up, not Wi-Fi in
        // particular.
        statusLabel.Text = NetworkInterface.GetIsNetworkAvailable() ? "Connected" : "Not connected";

        var networks = ReadNetworks();
        // Null means netsh could not be started or failed, and empty means it listed nothing; each
        // case gets its own note.
        if (networks is null || networks.Count == 0)
        {
            AddNote(networks is null ? "Wi-Fi information is unavailable" : "No Wi-Fi networks found");
            return;
        }

        int y = 4;
        // Rows are 38 px apart: the name and percentage line, then the bar 22 px below it.
        foreach (var (name, signal) in networks)
        {
            networkListPanel.Controls.Add(new Label
            {
                Text = name.Length == 0 ? "(hidden network)" : name,
                Font = new Font("Segoe UI", 9.5f),
                Location = new Point(15, y),
                Size = new Size(170, 20)
            });
            networkListPanel.Controls.Add(new Label
            {
                Text = $"{signal}%",
                Font = new Font("Segoe UI", 9.5f, FontStyle.Bold),
                Location = new Point(185, y),
                Size = new Size(55, 20),
                TextAlign = ContentAlignment.MiddleRight
            });
            // Signal bar: a 225 px track at 86% gives a 193 px fill.
            var barTrack = new Panel
            {
                Location = new Point(15, y + 22),
                Size = new Size(225, 6),
                BackColor = Color.FromArgb(225, 225, 225)
            };
            // The fill sits at the track's top-left, so its width alone shows the signal, from 0
            // px at 0% up to the full 225 px at 100%.
            barTrack.Controls.Add(new Panel
            {
                Size = new Size((int)(barTrack.Width * (signal / 100f)), 6),
                BackColor = Color.FromArgb(0, 120, 215)
            });
            networkListPanel.Controls.Add(barTrack);
            y += 38;
        }
    }

    private void AddNote(string text)
    {
        networkListPanel.Controls.Add(new Label
        {
            Text = text,
            Font = new Font("Segoe UI", 9.5f),
            ForeColor = Color.FromArgb(90, 90, 90),
            Location = new Point(15, 4),
            Size = new Size(240, 40)
        });
    }

    /// <summary>
    /// Asks Windows' netsh for the visible networks; null when netsh cannot be started or fails.
    /// </summary>
    private static List<(string Name, int Signal)>? ReadNetworks()
    {
        try
        {
            using var netsh = Process.Start(new ProcessStartInfo("netsh", "wlan show networks mode=bssid")
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true
            })!;
            // Reading all output before WaitForExit keeps netsh from blocking on a full output
            // pipe while this waits for it.
            string output = netsh.StandardOutput.ReadToEnd();
            netsh.WaitForExit();
            return netsh.ExitCode == 0 ? ParseNetworks(output) : null;
        }
        catch (System.ComponentModel.Win32Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Each "SSID n : name" line starts a network (an empty name is a hidden one); of the "Signal :
    /// NN%" lines of its BSSIDs the strongest counts. Strongest network first.
    /// </summary>
    private static List<(string Name, int Signal)> ParseNetworks(string output)
    {
        var networks = new List<(string Name, int Signal)>();
        // Splitting on \n leaves \r at line ends, which the Trim calls below remove.
        foreach (var line in output.Split('\n'))
        {
            // At most two parts, so a name containing a colon stays whole, e.g. SSID 1 : Cafe:
            // Guest gives the key SSID 1 and the value Cafe: Guest.
            var parts = line.Split(new[] { ':' }, 2);
            if (parts.Length < 2) continue;
            string key = parts[0].Trim(), value = parts[1].Trim();
            // BSSID lines do not match here because they begin with B; a Signal line before the
            // first SSID is skipped.
            if (key.StartsWith("SSID "))
                networks.Add((value, 0));
            else if (key == "Signal" && networks.Count > 0 && int.TryParse(value.TrimEnd('%'), out int signal))
                networks[^1] = (networks[^1].Name, Math.Max(networks[^1].Signal, signal));
        }
        // OrderByDescending is stable, so networks with equal signal keep netsh's order.
        return networks.OrderByDescending(n => n.Signal).ToList();
    }
}

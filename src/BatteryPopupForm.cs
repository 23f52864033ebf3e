/*
 * Shows a small always-on-top card with the battery percentage, a coloured fill bar and the
 * power-line state. The constructor builds the controls and then reads the power status once; the
 * card never refreshes and closes as soon as it loses focus.
 */
namespace Jobows;

public class BatteryPopupForm : Form
{
    private Label percentLabel;
    private Label statusLabel;
    private Panel barTrack;
    private Panel barFill;

    public BatteryPopupForm()
    {
        InitializeComponent();
        LoadBatteryStatus();
    }

    private void InitializeComponent()
    {
        this.SuspendLayout();

        // Form styling - tool window popup card
        this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
        this.Size = new Size(230, 130);
        this.StartPosition = FormStartPosition.Manual;
        this.Text = "Battery";
        this.TopMost = true;
        this.ShowInTaskbar = false;
        this.BackColor = Color.White;

        // Title label
        var titleLabel = new Label
        {
            Text = "🔋 Battery",
            Font = new Font("Segoe UI", 11, FontStyle.Bold),
            Location = new Point(15, 12),
            Size = new Size(130, 25)
        };
        this.Controls.Add(titleLabel);

        // Percent label (right side)
        percentLabel = new Label
        {
            Font = new Font("Segoe UI", 11, FontStyle.Bold),
            Location = new Point(150, 12),
            Size = new Size(65, 25),
            TextAlign = ContentAlignment.MiddleRight
        };
        this.Controls.Add(percentLabel);

        // Progress bar track
        barTrack = new Panel
        {
            Location = new Point(15, 50),
            Size = new Size(200, 14),
            BackColor = Color.FromArgb(225, 225, 225)
        };
        this.Controls.Add(barTrack);

        // Progress bar fill
        barFill = new Panel
        {
            Location = new Point(0, 0),
            Size = new Size(0, 14),
            BackColor = Color.FromArgb(0, 155, 80)
        };
        barTrack.Controls.Add(barFill);

        // Status label (plugged in / on battery)
        statusLabel = new Label
        {
            Font = new Font("Segoe UI", 9.5f),
            ForeColor = Color.FromArgb(90, 90, 90),
            Location = new Point(15, 76),
            Size = new Size(200, 25)
        };
        this.Controls.Add(statusLabel);

        // Dismiss when user clicks away
        this.Deactivate += (s, e) => this.Close();

        this.ResumeLayout();
    }

    private void LoadBatteryStatus()
    {
        PowerStatus status = SystemInformation.PowerStatus;

        // BatteryLifePercent is a 0–1 fraction; 0.874 rounds to 87, and the clamp keeps the result
        // within 0–100.
        int percent = Math.Clamp((int)Math.Round(status.BatteryLifePercent * 100), 0, 100);
        bool isCharging = status.PowerLineStatus == PowerLineStatus.Online;

        percentLabel.Text = $"{percent}%";
        // The fill scales the 200 px track, so 87% gives 174 px.
        barFill.Width = (int)(barTrack.Width * (percent / 100f));

        // Low battery (≤20%) on battery draw warning red
        barFill.BackColor = (percent <= 20 && !isCharging)
            ? Color.FromArgb(210, 60, 40)
            : Color.FromArgb(0, 155, 80);

        statusLabel.Text = isCharging ? "Plugged in, charging" : "On battery";
    }
}

using System.Runtime.InteropServices;

namespace Jobows;

public class VolumeControlForm : Form
{
    private Label percentLabel;
    private Label statusLabel;
    private TrackBar volumeSlider;

    // IntPtr.Zero is the default device; the low word is the left channel and the high word the
    // right, each 0 to 0xFFFF. 0 means success.
    [DllImport("winmm.dll")]
    private static extern int waveOutGetVolume(IntPtr hwo, out uint dwVolume);

    [DllImport("winmm.dll")]
    private static extern int waveOutSetVolume(IntPtr hwo, uint dwVolume);

    public VolumeControlForm()
    {
        InitializeComponent();
        LoadVolume();
    }

    private void InitializeComponent()
    {
        this.SuspendLayout();

        // Form styling - tool window popup card
        this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
        this.Size = new Size(230, 150);
        this.StartPosition = FormStartPosition.Manual;
        this.Text = "Volume";
        this.TopMost = true;
        this.ShowInTaskbar = false;
        this.BackColor = Color.White;

        var titleLabel = new Label
        {
            Text = "🔊 Volume",
            Font = new Font("Segoe UI", 11, FontStyle.Bold),
            Location = new Point(15, 12),
            Size = new Size(130, 25)
        };
        this.Controls.Add(titleLabel);

        // Percent label (right side)
        percentLabel = new Label
        {
            Name = "percentLabel",
            Font = new Font("Segoe UI", 11, FontStyle.Bold),
            Location = new Point(150, 12),
            Size = new Size(65, 25),
            TextAlign = ContentAlignment.MiddleRight
        };
        this.Controls.Add(percentLabel);

        volumeSlider = new TrackBar
        {
            Name = "volumeSlider",
            Minimum = 0,
            Maximum = 100,
            TickFrequency = 10,
            Location = new Point(10, 44),
            Size = new Size(210, 45)
        };
        this.Controls.Add(volumeSlider);

        // Shown only when there is no audio device
        statusLabel = new Label
        {
            Font = new Font("Segoe UI", 9.5f),
            ForeColor = Color.FromArgb(90, 90, 90),
            Location = new Point(15, 90),
            Size = new Size(200, 25),
            Visible = false
        };
        this.Controls.Add(statusLabel);

        // Dismiss when user clicks away
        this.Deactivate += (s, e) => this.Close();

        this.ResumeLayout();
    }

    private void LoadVolume()
    {
        if (waveOutGetVolume(IntPtr.Zero, out uint volume) != 0)
        {
            volumeSlider.Enabled = false;
            percentLabel.Text = "—";
            statusLabel.Text = "No audio device found";
            statusLabel.Visible = true;
            return;
        }

        // The left channel's word gives the level, e.g. 0x4CCC of 0xFFFF is 30%.
        volumeSlider.Value = (int)Math.Round((volume & 0xFFFF) * 100 / 65535.0);
        percentLabel.Text = $"{volumeSlider.Value}%";
        // Attached after the first value is set, so opening the popup does not write the level.
        volumeSlider.ValueChanged += (s, e) => SetVolume(volumeSlider.Value);
    }

    private void SetVolume(int percent)
    {
        // Both channels get the same level.
        uint level = (uint)Math.Round(percent * 65535 / 100.0);
        waveOutSetVolume(IntPtr.Zero, level | (level << 16));
        percentLabel.Text = $"{percent}%";
    }
}

/*
 * Shows a fixed dialog that lists the installed version and its notes, then either the next
 * version's notes or an up-to-date line, in a scrolling panel that AddLine fills top to bottom.
 * Its buttons open the release video modally or close the dialog with OK.
 */
namespace Jobows;

/// <summary>
/// Update Center: the installed version with what's new in it, the announced next version when
/// there is one, and the launch video.
/// </summary>
public class UpdateCenterForm : Form
{
    public UpdateCenterForm()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        SuspendLayout();
        Text = "Update Center";
        ClientSize = new Size(520, 480);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        StartPosition = FormStartPosition.CenterParent;
        BackColor = Color.White;

        var list = new Panel { Location = new Point(0, 60), Size = new Size(520, 350), AutoScroll = true };
        Controls.Add(list);
        var header = new Panel { Dock = DockStyle.Top, Height = 60, BackColor = Color.FromArgb(15, 28, 63) };
        header.Controls.Add(new Label
        {
            Text = "🔔 Update Center",
            Font = new Font("Segoe UI", 15, FontStyle.Bold),
            ForeColor = Color.White,
            Location = new Point(20, 12),
            Size = new Size(460, 36),
        });
        Controls.Add(header);

        int y = 16;
        AddLine(list, $"Installed: {JobowsVersion.Current}", true, ref y);
        foreach (var item in JobowsVersion.WhatsNew) AddLine(list, $"• {item}", false, ref y);
        y += 12;
        if (JobowsVersion.UpdateAvailable)
        {
            AddLine(list, $"Available: {JobowsVersion.NextVersionName}", true, ref y);
            foreach (var item in JobowsVersion.NextVersionWhatsNew) AddLine(list, $"• {item}", false, ref y);
        }
        else
        {
            AddLine(list, "✓ You're up to date", true, ref y);
        }

        var watchButton = new Button
        {
            Name = "watchVideoButton",
            Text = "▶️ Watch the launch video",
            Font = new Font("Segoe UI", 9.5f, FontStyle.Bold),
            FlatStyle = FlatStyle.Flat,
            Location = new Point(24, 424),
            Size = new Size(220, 40),
            BackColor = Color.FromArgb(150, 12, 28),
            ForeColor = Color.White,
        };
        watchButton.FlatAppearance.BorderSize = 0;
        watchButton.Click += (s, e) =>
        {
            using var video = new JobowsReleaseVideoForm();
            video.ShowDialog(this);
        };
        Controls.Add(watchButton);

        var closeButton = new Button
        {
            Name = "closeButton",
            Text = "Close",
            Font = new Font("Segoe UI", 9.5f),
            FlatStyle = FlatStyle.Flat,
            Location = new Point(396, 424),
            Size = new Size(100, 40),
            DialogResult = DialogResult.OK,
        };
        Controls.Add(closeButton);
        CancelButton = closeButton;

        ResumeLayout();
    }

    /// <summary>Adds one wrapped line, as tall as its text, and moves y below it.</summary>
    private static void AddLine(Panel list, string text, bool heading, ref int y)
    {
        var font = heading ? new Font("Segoe UI", 11, FontStyle.Bold) : new Font("Segoe UI", 9.5f);
        // Measuring at 460 px wide with WordBreak gives the wrapped height, so a note that wraps
        // onto two lines gets a taller label and pushes the next line down.
        var size = TextRenderer.MeasureText(text, font, new Size(460, 0), TextFormatFlags.WordBreak);
        list.Controls.Add(new Label
        {
            Text = text,
            Font = font,
            ForeColor = heading ? Color.FromArgb(0, 120, 215) : Color.FromArgb(50, 50, 50),
            Location = new Point(24, y),
            Size = new Size(460, size.Height + 4),
        });
        y += size.Height + (heading ? 10 : 6);
    }
}

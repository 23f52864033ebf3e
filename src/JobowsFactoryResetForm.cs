/*
 * Shows a black, borderless, maximized, topmost screen that raises a progress value from 0 to 100
 * on a UI timer and repaints a warning, the logo and a progress bar on each tick. When the count
 * completes it clears stored settings, starts a new copy of the running executable and ends the
 * current process. The timer starts only once the form is shown, so the count does not advance
 * before it is on screen, and the reset runs on the UI thread from the timer's last tick.
 */
using System.Drawing.Drawing2D;

namespace Jobows;

/// <summary>Fullscreen "factory reset" overlay: shows a warning that this only resets Jobows (not the
/// real Windows install), animates a progress bar, then wipes settings, relaunches Jobows, and exits.</summary>
public class JobowsFactoryResetForm : Form
{
    /// <summary>
    /// Percent complete, 0 to 100; only the timer raises it, and the paint handler turns it into
    /// the bar width.
    /// </summary>
    private int _progress;
    private System.Windows.Forms.Timer _resetTimer = null!;
    /// <summary>
    /// Guards PerformReset so settings are wiped and a new process started at most once.
    /// </summary>
    private bool _resetDone;

    public JobowsFactoryResetForm()
    {
        InitializeComponent();
    }

    /// <summary>
    /// At 40 ms per tick and 2 points per tick the bar fills in 50 ticks, about two seconds; the
    /// last tick clamps to 100 and stops the timer before calling PerformReset.
    /// </summary>
    private void InitializeComponent()
    {
        SuspendLayout();
        FormBorderStyle = FormBorderStyle.None;
        WindowState = FormWindowState.Maximized;
        BackColor = Color.Black;
        DoubleBuffered = true;
        TopMost = true;
        Paint += ResetForm_Paint;

        _resetTimer = new System.Windows.Forms.Timer { Interval = 40 };
        _resetTimer.Tick += (s, e) =>
        {
            _progress += 2;
            if (_progress >= 100)
            {
                _progress = 100;
                _resetTimer.Stop();
                Invalidate();
                PerformReset();
            }
            else
            {
                Invalidate();
            }
        };
        Shown += (s, e) => _resetTimer.Start();
        ResumeLayout();
    }

    private void PerformReset()
    {
        if (_resetDone)
            return;
        _resetDone = true;
        JobowsSettings.FactoryReset();
        try
        {
            // ProcessPath can be null, so the WinForms executable path is the fallback; a failed
            // start is swallowed, and the process still exits below.
            System.Diagnostics.Process.Start(Environment.ProcessPath ?? Application.ExecutablePath);
        }
        catch
        {
        }
        Environment.Exit(0);
    }

    private void ResetForm_Paint(object? sender, PaintEventArgs e)
    {
        var g = e.Graphics;
        g.SmoothingMode = SmoothingMode.AntiAlias;
        g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
        int cx = ClientSize.Width / 2;

        using var headerFont = new System.Drawing.Font("Segoe UI", 13, FontStyle.Bold);
        var headerSize = g.MeasureString("⚠ WARNING: THIS ONLY RESETS JOBOWS — NOT YOUR ACTUAL WINDOWS SYSTEM", headerFont);
        using (var brush = new System.Drawing.SolidBrush(Color.FromArgb(210, 30, 30)))
            g.DrawString("⚠ WARNING: THIS ONLY RESETS JOBOWS — NOT YOUR ACTUAL WINDOWS SYSTEM", headerFont, brush, cx - headerSize.Width / 2, 60);

        var centerY = ClientSize.Height / 2 - 60;
        var accent = Color.FromArgb(150, 12, 28);
        var logoRect = new Rectangle(cx - 130, centerY - 95, 260, 190);
        JobowsLogo.Draw(g, logoRect);
        using var mainFont = new System.Drawing.Font("Segoe UI", 26, FontStyle.Bold);
        var mainSize = g.MeasureString("Restarting Jobows...", mainFont);
        var mainY = logoRect.Bottom + 30;
        g.DrawString("Restarting Jobows...", mainFont, Brushes.White, cx - mainSize.Width / 2, mainY);
        using var subFont = new System.Drawing.Font("Segoe UI", 10);
        var subSize = g.MeasureString("Erasing installed apps, wallpaper, and settings — restoring factory defaults.", subFont);
        g.DrawString("Erasing installed apps, wallpaper, and settings — restoring factory defaults.", subFont, Brushes.LightGray, cx - subSize.Width / 2, mainY + mainSize.Height + 10);

        int barW = 320, barH = 6;
        var barRect = new Rectangle(cx - barW / 2, ClientSize.Height - 120, barW, barH);
        using (var barBg = RoundedRect(barRect, barH / 2))
        using (var bgBrush = new System.Drawing.SolidBrush(Color.FromArgb(45, 45, 45)))
            g.FillPath(bgBrush, barBg);
        // Width scales linearly with progress: at 50 percent, 320 * 0.5 gives 160 px.
        int fillW = (int)(barW * (_progress / 100f));
        if (fillW > 0)
        {
            // Widening to at least barH keeps the two rounded ends from overlapping; at 2 percent
            // fillW is 6, exactly barH.
            using var fillPath = RoundedRect(new Rectangle(barRect.X, barRect.Y, Math.Max(fillW, barH), barH), barH / 2);
            using var fillBrush = new System.Drawing.SolidBrush(accent);
            g.FillPath(fillBrush, fillPath);
        }
        using var smallFont = new System.Drawing.Font("Segoe UI", 9);
        var statusSize = g.MeasureString("Resetting...", smallFont);
        g.DrawString("Resetting...", smallFont, Brushes.Gray, cx - statusSize.Width / 2, barRect.Bottom + 10);
    }

    /// <summary>
    /// Joins four quarter arcs clockwise from the top-left corner, and the path fills the straight
    /// edges between them; d is kept at least 1 so a zero radius still yields a valid arc box.
    /// </summary>
    private static GraphicsPath RoundedRect(Rectangle bounds, int radius)
    {
        int d = Math.Max(1, radius * 2);
        var path = new GraphicsPath();
        var arc = new Rectangle(bounds.Location, new Size(d, d));
        path.AddArc(arc, 180, 90);
        arc.X = bounds.Right - d;
        path.AddArc(arc, 270, 90);
        arc.Y = bounds.Bottom - d;
        path.AddArc(arc, 0, 90);
        arc.X = bounds.Left;
        path.AddArc(arc, 90, 90);
        path.CloseFigure();
        return path;
    }
}

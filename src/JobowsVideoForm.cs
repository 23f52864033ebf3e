/*
 * Plays a short animation in a fixed-size dialog by redrawing each frame from elapsed time, with
 * an embedded WAV played if one is found. The base class owns the clock: a 33 ms timer adds its
 * interval to a counter and invalidates. Each paint maps that time to a scene from the subclass's
 * ordered millisecond ranges, computes a fade alpha and calls the subclass's DrawScene. Playback
 * starts on Shown and from the replay button, both through Restart, and stops at the last range's
 * end. The same path renders single frames to bitmaps.
 */
namespace Jobows;

/// <summary>
/// A synthesized Jobows "story" video. Every frame is drawn directly with Graphics,
/// and a theme song is played through SoundPlayer. See <see cref="JobowsVideoFormBase"/>.
/// </summary>
public sealed class JobowsVideoForm : JobowsVideoFormBase
{
    /// <summary>
    /// The ranges are contiguous and in order, and the last End, 29000, is the total length. Each
    /// range lasts at least 2500 ms, which is longer than the 800 ms that the fade-in and fade-out
    /// need together.
    /// </summary>
    protected override (int Start, int End)[] Scenes { get; } =
    {
        (0,     3000),  // 0: hello
        (3000,  6500),  // 1: work is changing
        (6500,  10000), // 2: distraction
        (10000, 13500), // 3: Jobows removes it
        (13500, 17500), // 4: features
        (17500, 21500), // 5: getting things done
        (21500, 26500), // 6: the future of work
        (26500, 29000), // 7: final wordmark
    };

    // Icons shown in a row in the features scene.
    private static readonly (string Icon, string Name)[] FeatureRow =
    {
        ("🛍️", "Store"), ("🕴️", "Jobstick"), ("🔒", "Lock"), ("📶", "Wi-Fi"), ("🔊", "Volume"), ("🔋", "Battery"),
    };

    protected override string WindowTitle => "The Jobows Story";

    public JobowsVideoForm() { }

    protected override void DrawScene(Graphics g, int sceneIndex, byte alpha, int centerX, int centerY)
    {
        // Scenes 0 and 7 share the logo layout and differ only in the subtitle. Any other index
        // outside 0 to 7 draws nothing over the background. Each DrawCentered call gets a new Font
        // because that method disposes it.
        switch (sceneIndex)
        {
            case 0: // hello
            case 7: // final wordmark
            {
                var logoRect = new Rectangle(centerX - 90, centerY - 130, 180, 140);
                DrawLogoWithAlpha(g, logoRect, alpha);
                DrawCentered(g, "JOBOWS", new Font("Segoe UI", 30, FontStyle.Bold), alpha, centerY + 30);
                DrawCentered(g, sceneIndex == 0 ? "powered by Windows 11" : "Thanks for watching",
                    new Font("Segoe UI", 11, FontStyle.Italic), alpha, centerY + 80, Color.LightGray);
                break;
            }
            case 1:
                DrawCentered(g, "Work is changing.", new Font("Segoe UI", 26, FontStyle.Bold), alpha, centerY - 20);
                break;
            case 2:
                DrawCentered(g, "Distraction shouldn't be the default.", new Font("Segoe UI", 22, FontStyle.Bold), alpha, centerY - 20);
                break;
            case 3:
                DrawCentered(g, "Jobows removes it.", new Font("Segoe UI", 26, FontStyle.Bold), alpha, centerY - 20);
                break;
            case 4: // features
                DrawFeatureRow(g, FeatureRow, centerY - 40, alpha);
                DrawCentered(g, "One desktop. One purpose.", new Font("Segoe UI", 16, FontStyle.Bold), alpha, centerY + 60);
                break;
            case 5:
                DrawCentered(g, "Getting things done —", new Font("Segoe UI", 24, FontStyle.Bold), alpha, centerY - 50);
                DrawCentered(g, "every single day.", new Font("Segoe UI", 24, FontStyle.Bold), alpha, centerY - 5);
                break;
            case 6:
                DrawCentered(g, "Jobows will change", new Font("Segoe UI", 30, FontStyle.Bold), alpha, centerY - 70, Color.White);
                DrawCentered(g, "the future of work.", new Font("Segoe UI", 30, FontStyle.Bold), alpha, centerY - 20, Color.FromArgb(255, 210, 90, 100));
                break;
        }
    }
}

/// <summary>
/// Shared base for synthesized videos. Each subclass defines its own <see cref="Scenes"/>
/// (a list of (start, end) millisecond ranges, concatenated in order) and a
/// <see cref="DrawScene"/> method that draws one frame of a given scene at a given fade alpha.
/// The form runs its own ~30fps Graphics timer, plays a theme song via SoundPlayer,
/// and exposes <see cref="CaptureFrame"/> to render single frames to a bitmap.
/// </summary>
public abstract class JobowsVideoFormBase : Form
{
    private System.Windows.Forms.Timer? _timer;
    private System.Media.SoundPlayer? _player;
    private int _elapsedMs;
    /// <summary>
    /// Set once the clock passes the end, so the finishing steps run only once per playback.
    /// </summary>
    private bool _finished;
    private Button? _replayButton;

    protected abstract (int Start, int End)[] Scenes { get; }

    /// <summary>
    /// Read during base construction, so an override must not depend on state set in the subclass
    /// constructor.
    /// </summary>
    protected abstract string WindowTitle { get; }

    protected abstract void DrawScene(Graphics g, int sceneIndex, byte alpha, int centerX, int centerY);

    protected JobowsVideoFormBase()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Each tick adds the fixed interval rather than measured time, so 29000 ms takes 879 ticks.
    /// Past the end, the tick stops the timer and shows the replay button. Closing the form stops
    /// the timer, then stops and disposes the player.
    /// </summary>
    private void InitializeComponent()
    {
        SuspendLayout();
        Text = WindowTitle;
        ClientSize = new Size(720, 460);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        StartPosition = FormStartPosition.CenterParent;
        BackColor = Color.FromArgb(10, 16, 40);
        DoubleBuffered = true;
        Paint += VideoForm_Paint;

        var close = new Button
        {
            Text = "✕", Font = new Font("Segoe UI", 10), FlatStyle = FlatStyle.Flat, Size = new Size(30, 30),
            Location = new Point(ClientSize.Width - 40, 10), BackColor = Color.FromArgb(10, 16, 40), ForeColor = Color.White,
        };
        close.FlatAppearance.BorderSize = 0;
        close.Click += (s, e) => Close();
        Controls.Add(close);

        _replayButton = new Button
        {
            Text = "🔁 Watch Again", Font = new Font("Segoe UI", 10, FontStyle.Bold), FlatStyle = FlatStyle.Flat,
            Size = new Size(150, 36), Location = new Point((ClientSize.Width - 150) / 2, ClientSize.Height - 56),
            BackColor = Color.FromArgb(150, 12, 28), ForeColor = Color.White, Visible = false,
        };
        _replayButton.FlatAppearance.BorderSize = 0;
        _replayButton.Click += (s, e) => Restart();
        Controls.Add(_replayButton);

        _timer = new System.Windows.Forms.Timer { Interval = 33 };
        _timer.Tick += (s, e) =>
        {
            _elapsedMs += _timer.Interval;
            if (_elapsedMs >= Scenes[^1].End && !_finished)
            {
                _finished = true;
                _timer.Stop();
                _replayButton.Visible = true;
            }
            Invalidate();
        };
        Shown += (s, e) => Restart();
        FormClosing += (s, e) => { _timer?.Stop(); _player?.Stop(); _player?.Dispose(); };
        ResumeLayout();
    }

    /// <summary>
    /// Disposes any earlier player before loading a new one. It resets the clock and the flag
    /// before restarting the timer. A null player means playback runs silently.
    /// </summary>
    private void Restart()
    {
        _elapsedMs = 0;
        _finished = false;
        _replayButton!.Visible = false;
        _player?.Stop();
        _player?.Dispose();
        _player = LoadThemeSong();
        _player?.Play();
        _timer!.Start();
        Invalidate();
    }

    private static System.Media.SoundPlayer? LoadThemeSong()
    {
        try
        {
            var asm = System.Reflection.Assembly.GetExecutingAssembly();
            // Matches by case-insensitive suffix because manifest resource names carry a namespace
            // prefix. The first match wins.
            string? name = asm.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith("jobows_theme.wav", StringComparison.OrdinalIgnoreCase));
            if (name is null) return null;
            var player = new System.Media.SoundPlayer();
            using var stream = asm.GetManifestResourceStream(name);
            if (stream is null) return null;
            player.Stream = stream;
            player.Load();
            return player;
        }
        catch
        {
            return null; // never let a missing/corrupt sound asset break the window itself
        }
    }

    /// <summary>
    /// The ranges are half-open, so a t equal to one scene's End falls in the next scene. Any t at
    /// or past the final End maps to the last scene.
    /// </summary>
    private int FindSceneIndex(int t)
    {
        for (int i = 0; i < Scenes.Length; i++)
        {
            if (t >= Scenes[i].Start && t < Scenes[i].End) return i;
        }
        return Scenes.Length - 1;
    }

    private static byte SceneAlpha(int t, (int Start, int End) scene)
    {
        int local = t - scene.Start;
        int len = scene.End - scene.Start;
        double a = 1.0;
        const int fadeMs = 400;
        // Example: scene 1 runs from 3000 to 6500. At t = 3200 local is 200, so a is 0.5 and alpha
        // is 127. At t = 6300 the remaining 200 ms gives 127 again. At a scene's End alpha is 0,
        // so the clamped final frame is fully faded.
        if (local < fadeMs) a = local / (double)fadeMs;
        else if (local > len - fadeMs) a = Math.Max(0, (len - local) / (double)fadeMs);
        return (byte)(Math.Clamp(a, 0, 1) * 255);
    }

    /// <summary>
    /// Elapsed time is clamped to the end so a late tick cannot paint past the last scene.
    /// </summary>
    private void VideoForm_Paint(object? sender, PaintEventArgs e) => PaintFrame(e.Graphics, Math.Min(_elapsedMs, Scenes[^1].End));

    private void PaintFrame(Graphics g, int t)
    {
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
        g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

        var bounds = ClientRectangle;
        using (var bg = new System.Drawing.Drawing2D.LinearGradientBrush(bounds, Color.FromArgb(20, 30, 70), Color.FromArgb(8, 12, 30), System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal))
            g.FillRectangle(bg, bounds);

        int sceneIndex = FindSceneIndex(t);
        var scene = Scenes[sceneIndex];
        byte alpha = SceneAlpha(t, scene);
        int centerX = bounds.Width / 2;
        int centerY = bounds.Height / 2;
        DrawScene(g, sceneIndex, alpha, centerX, centerY);
    }

    /// <summary>Renders the frame at playback time tMs to a bitmap.</summary>
    public Bitmap CaptureFrame(int tMs)
    {
        // The caller owns the returned bitmap. tMs is not clamped, and later times draw the last
        // scene at zero alpha.
        var bmp = new Bitmap(ClientSize.Width, ClientSize.Height);
        using var g = Graphics.FromImage(bmp);
        PaintFrame(g, tMs);
        return bmp;
    }

    public int TotalDurationMs => Scenes[^1].End;

    protected void DrawLogoWithAlpha(Graphics g, Rectangle rect, byte alpha)
    {
        // The logo is rendered square at the larger side and then stretched into rect. Matrix33
        // scales each pixel's alpha by alpha / 255.
        using var bmp = JobowsLogo.CreateBitmap(Math.Max(rect.Width, rect.Height));
        var cm = new System.Drawing.Imaging.ColorMatrix { Matrix33 = alpha / 255f };
        using var attrs = new System.Drawing.Imaging.ImageAttributes();
        attrs.SetColorMatrix(cm);
        g.DrawImage(bmp, rect, 0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel, attrs);
    }

    protected void DrawFeatureRow(Graphics g, (string Icon, string Name)[] items, int y, byte alpha)
    {
        const int spacing = 100;
        // Example: with six items, totalW is 500, so on a 720 pixel client the centers run from
        // 110 to 610.
        int totalW = (items.Length - 1) * spacing;
        int startX = ClientSize.Width / 2 - totalW / 2;

        using var iconFont = new Font("Segoe UI Emoji", 20);
        using var nameFont = new Font("Segoe UI", 9, FontStyle.Bold);
        for (int i = 0; i < items.Length; i++)
        {
            int x = startX + i * spacing;
            DrawCenteredAt(g, items[i].Icon, iconFont, alpha, x, y, Color.White);
            DrawCenteredAt(g, items[i].Name, nameFont, alpha, x, y + 34, Color.LightGray);
        }
    }

    protected void DrawFeatureSpotlight(Graphics g, string icon, string title, string desc, int centerX, int y, byte alpha)
    {
        using var iconFont = new Font("Segoe UI Emoji", 40);
        using var titleFont = new Font("Segoe UI", 20, FontStyle.Bold);
        using var descFont = new Font("Segoe UI", 11);
        DrawCenteredAt(g, icon, iconFont, alpha, centerX, y, Color.White);
        DrawCenteredAt(g, title, titleFont, alpha, centerX, y + 60, Color.White);
        DrawCenteredAt(g, desc, descFont, alpha, centerX, y + 96, Color.LightGray);
    }

    protected void DrawCentered(Graphics g, string text, Font font, byte alpha, int y, Color? color = null)
    {
        DrawCenteredAt(g, text, font, alpha, ClientSize.Width / 2, y, color ?? Color.White);
        // The font is disposed here, so callers must pass one they do not reuse.
        font.Dispose();
    }

    protected static void DrawCenteredAt(Graphics g, string text, Font font, byte alpha, int x, int y, Color color)
    {
        var size = g.MeasureString(text, font);
        using var brush = new SolidBrush(Color.FromArgb(alpha, color));
        // Offsetting by half the measured size centers the text on (x, y). The brush keeps the
        // color's RGB and takes its alpha from the fade.
        g.DrawString(text, font, brush, x - size.Width / 2f, y - size.Height / 2f);
    }
}

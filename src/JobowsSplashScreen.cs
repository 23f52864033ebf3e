/*
 * Shows a full-screen borderless splash whose logo, edition name and loading bar are all drawn in
 * the Paint handler, then closes itself. A timer started on Shown raises a shared progress value
 * and invalidates the form, and each repaint reads that value to size the bar. At 2 percent every
 * 35 ms the bar fills in 50 ticks, about 1.75 seconds.
 */
namespace Jobows;

public class JobowsSplashScreen : Form
{
    /// <summary>
    /// Percent of the bar to fill, 0 to 100. Only the timer tick writes it and only the paint
    /// handler reads it.
    /// </summary>
    private int _progress = 0;
    private System.Windows.Forms.Timer? _loadTimer;

    public JobowsSplashScreen()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The timer starts only on Shown, so progress does not advance before the window is visible.
    /// At 100 the tick clamps the value, stops the timer, requests a last repaint and closes the
    /// form.
    /// </summary>
    private void InitializeComponent()
    {
        SuspendLayout();
        FormBorderStyle = FormBorderStyle.None;
        WindowState = FormWindowState.Maximized;
        BackColor = Color.Black;
        DoubleBuffered = true;
        Paint += SplashScreen_Paint;

        _loadTimer = new System.Windows.Forms.Timer { Interval = 35 };
        _loadTimer.Tick += (s, e) =>
        {
            _progress += 2;
            if (_progress >= 100)
            {
                _progress = 100;
                _loadTimer.Stop();
                Invalidate();
                Close();
            }
            else
            {
                Invalidate();
            }
        };
        Shown += (s, e) => _loadTimer.Start();
        ResumeLayout();
    }

    private void SplashScreen_Paint(object? sender, PaintEventArgs e)
    {
        var g = e.Graphics;
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
        g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

        int cx = ClientSize.Width / 2;
        int cy = ClientSize.Height / 2 - 60;

        // Draw arch logo box
        var logoColor = Color.FromArgb(150, 12, 28);
        int boxW = 380;
        int boxH = 190;
        var boxRect = new Rectangle(cx - boxW / 2, cy - boxH / 2, boxW, boxH);
        using (var brush = new SolidBrush(logoColor))
        using (var path = RoundedRect(boxRect, 45))
        {
            g.FillPath(brush, path);
        }

        // Draw arch over the top of the box
        int archW = 130;
        int archH = 100;
        // A 180-degree sweep from 180 degrees draws the top half of the ellipse. The rectangle's Y
        // is the box top minus 75 and its height is 100, so the ellipse center, and both arc ends,
        // sit 25 pixels above the box.
        var archRect = new Rectangle(cx - archW / 2, boxRect.Top - archH + 25, archW, archH);
        using (var pen = new Pen(logoColor, 3f))
        {
            g.DrawArc(pen, archRect, 180, 180);
        }

        // Draw Jobows text centered below box
        using (var font = new Font("Segoe UI", 30f, FontStyle.Bold))
        {
            string text = JobowsEdition.DisplayName.ToUpperInvariant();
            var size = g.MeasureString(text, font);
            float textY = boxRect.Bottom + 30;
            g.DrawString(text, font, Brushes.White, cx - size.Width / 2f, textY);

            using var msgFont = new Font("Segoe UI", 10f, FontStyle.Regular);
            using var winFont = new Font("Segoe UI", 16f, FontStyle.Regular);

            float msgWidth = g.MeasureString("powered by", msgFont).Width;
            float winWidth = g.MeasureString("Windows 11", winFont).Width;
            // The row is the label, a 16 pixel gap, the 25 pixel two-by-two logo rounded up to 26,
            // a 10 pixel gap, and the product text. Summing these lets the whole row be centered
            // on cx.
            float combinedWidth = msgWidth + 16f + 26f + 10f + winWidth;
            float startX = cx - combinedWidth / 2f;
            float baseOffsetY = textY + size.Height + 20f;

            g.DrawString("powered by", msgFont, Brushes.LightGray, startX, baseOffsetY + 8);

            // Draw miniature Windows logo (4 squares)
            float logoX = startX + msgWidth + 16f;
            float logoY = baseOffsetY;
            int winBlock = 11; 
            g.FillRectangle(Brushes.White, logoX, logoY, winBlock, winBlock);
            g.FillRectangle(Brushes.White, logoX + winBlock + 3, logoY, winBlock, winBlock);
            g.FillRectangle(Brushes.White, logoX, logoY + winBlock + 3, winBlock, winBlock);
            g.FillRectangle(Brushes.White, logoX + winBlock + 3, logoY + winBlock + 3, winBlock, winBlock);

            // Draw "Windows 11" text
            g.DrawString("Windows 11", winFont, Brushes.White, logoX + 26f + 10f, logoY - 3);
        }

        // Loading Bar at the bottom
        int barW = 320;
        int barH = 6;
        int barY = ClientSize.Height - 120;
        var trackRect = new Rectangle(cx - barW / 2, barY, barW, barH);

        using (var trackBrush = new SolidBrush(Color.FromArgb(45, 45, 45)))
        using (var trackPath = RoundedRect(trackRect, barH / 2))
        {
            g.FillPath(trackBrush, trackPath);
        }

        // Example: at 50 percent the fill is 320 * 0.5 = 160 pixels, and at 0 only the gray track
        // is drawn.
        int activeW = (int)(barW * (_progress / 100f));
        if (activeW > 0)
        {
            // The width is kept at least the bar height so the 6 pixel rounded ends never exceed
            // the rectangle.
            var fillRect = new Rectangle(trackRect.X, trackRect.Y, Math.Max(activeW, barH), barH);
            using (var fillBrush = new SolidBrush(Color.FromArgb(190, 30, 45)))
            using (var fillPath = RoundedRect(fillRect, barH / 2))
            {
                g.FillPath(fillBrush, fillPath);
            }
        }

        using (var loadFont = new Font("Segoe UI", 9f, FontStyle.Regular))
        {
            var loadSize = g.MeasureString("Loading...", loadFont);
            g.DrawString("Loading...", loadFont, Brushes.Gray, cx - loadSize.Width / 2f, trackRect.Bottom + 10);
        }
    }

    /// <summary>
    /// Joins four quarter-circle corner arcs clockwise from top-left, and CloseFigure supplies the
    /// straight edges. A radius of 0 still gives a 1 pixel arc box. The caller disposes the
    /// returned path.
    /// </summary>
    private static System.Drawing.Drawing2D.GraphicsPath RoundedRect(Rectangle bounds, int radius)
    {
        int d = Math.Max(1, radius * 2);
        var path = new System.Drawing.Drawing2D.GraphicsPath();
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

/*
 * Paints a logo made of a filled rounded rectangle with an arched handle on top, scaled to the
 * given bounds. It can also render the logo into a new square bitmap, which the caller owns and
 * must dispose.
 */
using System.Drawing.Drawing2D;

namespace Jobows;

public static class JobowsLogo
{
    public static void Draw(Graphics g, Rectangle bounds)
    {
        g.SmoothingMode = SmoothingMode.AntiAlias;
        Color brick = Color.FromArgb(150, 12, 28);

        // Case body
        int caseWidth = (int)(bounds.Width * 0.9);
        // Example for 100×100 bounds: the case is 90×50 at (5, 38) with a corner radius of 12, and
        // the handle ellipse is 30×27 starting at y 24. The pen is 2 wide, because 100/130 is
        // below that minimum.
        int caseHeight = bounds.Height / 2;
        Rectangle caseRect = new(
            bounds.X + (bounds.Width - caseWidth) / 2,
            bounds.Y + (int)(bounds.Height * 0.38),
            caseWidth,
            caseHeight);
        using (var path = RoundedRect(caseRect, Math.Max(2, caseHeight / 4)))
        using (var brush = new SolidBrush(brick))
        {
            g.FillPath(brush, path);
        }

        // Handle
        int handleWidth = (int)(caseWidth * 0.34);
        int handleHeight = (int)(caseHeight * 0.55);
        // The handle rectangle starts above the case and overlaps it by half of its own height,
        // so the upper half-arc, which ends at the ellipse's middle, meets the case top.
        Rectangle handleRect = new(
            caseRect.X + (caseRect.Width - handleWidth) / 2,
            caseRect.Top - handleHeight + handleHeight / 2,
            handleWidth,
            handleHeight);
        using var pen = new Pen(brick, Math.Max(2f, bounds.Width / 130f));
        g.DrawArc(pen, handleRect, 180, 180);
    }

    public static Bitmap CreateBitmap(int size)
    {
        Bitmap bitmap = new(size, size);
        using var graphics = Graphics.FromImage(bitmap);
        Draw(graphics, new Rectangle(0, 0, size, size));
        return bitmap;
    }

    private static GraphicsPath RoundedRect(Rectangle bounds, int radius)
    {
        // Corner arcs are added clockwise from the top-left, and the diameter floor of 1 keeps
        // every arc rectangle at least one pixel wide.
        int diameter = Math.Max(1, radius * 2);
        GraphicsPath path = new();
        Rectangle arc = new(bounds.Location, new Size(diameter, diameter));
        path.AddArc(arc, 180, 90);
        arc.X = bounds.Right - diameter;
        path.AddArc(arc, 270, 90);
        arc.Y = bounds.Bottom - diameter;
        path.AddArc(arc, 0, 90);
        arc.X = bounds.Left;
        path.AddArc(arc, 90, 90);
        // Joins the last arc back to the first, which draws the left edge.
        path.CloseFigure();
        return path;
    }
}

/*
 * Supplies the teaser's window title, eight caption ranges and per-scene drawing to the shared
 * video-form base. DrawScene draws the scene at a given index around the supplied centre point,
 * applying the alpha it is passed to every element. Each range starts where the previous one ends,
 * so the scenes run back to back from 0 to 26500.
 */
namespace Jobows;

/// <summary>
/// Pro teaser: a short fade-through of what's new in Pro.
/// </summary>
public sealed class JobowsProVideoForm : JobowsVideoFormBase
{
    /// <summary>
    /// Index n of this array is the scene drawn by case n of DrawScene, and an index with no
    /// matching case draws nothing.
    /// </summary>
    private static readonly (int Start, int End)[] CaptionScenes =
    {
        (0, 3000), (3000, 6500), (6500, 10500), (10500, 14000),
        (14000, 17000), (17000, 20500), (20500, 24000), (24000, 26500),
    };

    protected override string WindowTitle => "Jobows Pro — What You Get";

    protected override (int Start, int End)[] Scenes => CaptionScenes;

    protected override void DrawScene(Graphics g, int sceneIndex, byte alpha, int centerX, int centerY)
    {
        switch (sceneIndex)
        {
            // The opening and closing scenes share the logo layout and differ only in the tagline
            // beneath the title.
            case 0:
            case 7:
                Rectangle logoBounds = new(centerX - 90, centerY - 130, 180, 140);
                DrawLogoWithAlpha(g, logoBounds, alpha);
                DrawCentered(g, "JOBOWS PRO", new Font("Segoe UI", 27f, FontStyle.Bold), alpha, centerY + 30);
                DrawCentered(g, sceneIndex == 0 ? "powered by Windows 11" : "Thanks for going Pro",
                    new Font("Segoe UI", 11f, FontStyle.Italic), alpha, centerY + 80, Color.LightGray);
                break;
            case 1:
                DrawCentered(g, "You've unlocked more.", new Font("Segoe UI", 26f, FontStyle.Bold), alpha, centerY - 20);
                break;
            case 2:
                // Feature scenes anchor their spotlight 90 pixels above the centre, while
                // text-only scenes place each line by its own offset.
                DrawFeatureSpotlight(g, "🕴️", "Jobstick", "Your built-in AI work assistant, powered by Claude.", centerX, centerY - 90, alpha);
                break;
            case 3:
                DrawFeatureSpotlight(g, "🔔", "Update Center", "Live update notifications — always know what's new, first.", centerX, centerY - 90, alpha);
                break;
            case 4:
                DrawFeatureSpotlight(g, "🖼️", "Custom Wallpaper", "Make the desktop yours with any image you want.", centerX, centerY - 90, alpha);
                break;
            case 5:
            {
                DrawCentered(g, "Priority support,", new Font("Segoe UI", 24f, FontStyle.Bold), alpha, centerY - 50);
                DrawCentered(g, "whenever you need it.", new Font("Segoe UI", 24f, FontStyle.Bold), alpha, centerY - 5);
                break;
            }
            case 6:
            {
                DrawCentered(g, "This is", new Font("Segoe UI", 26f, FontStyle.Bold), alpha, centerY - 70, Color.White);
                DrawCentered(g, "Jobows Pro.", new Font("Segoe UI", 34f, FontStyle.Bold), alpha, centerY - 15, Color.FromArgb(255, 210, 90, 100));
                break;
            }
        }
    }
}

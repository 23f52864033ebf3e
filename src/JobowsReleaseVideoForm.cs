/*
 * Defines an eight-scene intro sequence on top of JobowsVideoFormBase by supplying a window title,
 * a table of scene ranges and a drawing callback. DrawScene receives a scene index, an alpha value
 * and a center point, and draws that scene's logo, text lines or icon row through the base-class
 * helpers, passing the same alpha to every element of the scene.
 */
using System.Drawing;

namespace Jobows;

public sealed class JobowsReleaseVideoForm : JobowsVideoFormBase
{
    protected override string WindowTitle => "Jobows — Launching August 1";

    /// <summary>
    /// Six icon and label pairs, used only by scene 5, which hands the whole array to
    /// DrawFeatureRow in this order.
    /// </summary>
    private static readonly (string Icon, string Label)[] FeatureRow = new[]
    {
        ("🛍️", "Store"),
        ("🔒", "Lock"),
        ("📶", "Wi-Fi"),
        ("🔊", "Volume"),
        ("🔋", "Battery"),
        ("☢️", "Reset"),
    };

    /// <summary>
    /// Each range's End equals the next range's Start, so the ranges run from 0 to 27500 with no
    /// gaps or overlaps, and the eight entries line up with the eight cases in DrawScene.
    /// </summary>
    protected override (int Start, int End)[] Scenes { get; } = new[]
    {
        (0,     3000),
        (3000,  6500),
        (6500,  10000),
        (10000, 14000),
        (14000, 17500),
        (17500, 21500),
        (21500, 25000),
        (25000, 27500),
    };

    protected override void DrawScene(
        Graphics g, int sceneIndex, byte alpha, int centerX, int centerY)
    {
        // There is no default branch, so an index outside 0 to 7 draws nothing.
        switch (sceneIndex)
        {
            case 0:
                {
                    // A 180 by 140 box centered horizontally, spanning centerY - 130 to centerY +
                    // 10, so the logo ends 20 pixels above the title drawn at centerY + 30.
                    var logoBounds = new Rectangle(
                        centerX - 90, centerY - 130, 180, 140);
                    DrawLogoWithAlpha(g, logoBounds, alpha);
                    DrawCentered(g, "JOBOWS",
                        new Font("Segoe UI", 30, FontStyle.Bold), alpha, centerY + 30);
                    DrawCentered(g, "powered by Windows 11",
                        new Font("Segoe UI", 11, FontStyle.Italic), alpha, centerY + 80,
                        Color.LightGray);
                    break;
                }
            case 1:
                DrawCentered(g, "Something new is coming.",
                    new Font("Segoe UI", 26, FontStyle.Bold), alpha, centerY - 20);
                break;
            case 2:
                DrawCentered(g, "A desktop built entirely",
                    new Font("Segoe UI", 24, FontStyle.Bold), alpha, centerY - 50);
                DrawCentered(g, "for work.",
                    new Font("Segoe UI", 24, FontStyle.Bold), alpha, centerY - 5);
                break;
            case 3:
                // The accent color is fully opaque here, and the scene's alpha is passed as a
                // separate argument.
                DrawCentered(g, "August 1",
                    new Font("Segoe UI", 46, FontStyle.Bold), alpha, centerY - 10,
                    Color.FromArgb(255, 210, 90, 100));
                break;
            case 4:
                DrawCentered(g, "Mark your calendar.",
                    new Font("Segoe UI", 26, FontStyle.Bold), alpha, centerY - 20);
                break;
            case 5:
                DrawFeatureRow(g, FeatureRow, centerY - 40, alpha);
                DrawCentered(g, "Everything you need. Nothing you don't.",
                    new Font("Segoe UI", 15, FontStyle.Bold), alpha, centerY + 60);
                break;
            case 6:
                DrawCentered(g, "Jobows launches",
                    new Font("Segoe UI", 26, FontStyle.Bold), alpha, centerY - 70, Color.White);
                DrawCentered(g, "August 1.",
                    new Font("Segoe UI", 36, FontStyle.Bold), alpha, centerY - 15,
                    Color.FromArgb(255, 210, 90, 100));
                break;
            case 7:
                {
                    // The closing scene repeats the scene 0 layout with the same logo box and
                    // title; only the smaller gray line below differs.
                    var logoBounds = new Rectangle(
                        centerX - 90, centerY - 130, 180, 140);
                    DrawLogoWithAlpha(g, logoBounds, alpha);
                    DrawCentered(g, "JOBOWS",
                        new Font("Segoe UI", 30, FontStyle.Bold), alpha, centerY + 30);
                    DrawCentered(g, "See you there.",
                        new Font("Segoe UI", 11, FontStyle.Italic), alpha, centerY + 80,
                        Color.LightGray);
                    break;
                }
        }
    }
}

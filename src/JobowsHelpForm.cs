/*
 * Builds a resizable two-tab help window: an About tab with logo, version, edition and description
 * labels, and a How to Use tab with video cards and a list of titled guide sections. Both tabs are
 * scrollable panels whose controls sit at fixed pixel positions, so content past the window bottom
 * is reached by scrolling. Only the Pro build adds a second video card, which pushes the guide
 * sections down.
 */
namespace Jobows;

/// <summary>
/// Jobows's own Help/About window. Two tabs: About (what Jobows is) and How to Use
/// (a quick controls/feature guide).
/// </summary>
public class JobowsHelpForm : Form
{
    public JobowsHelpForm()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The tab control fills the form, so resizing the form resizes both tab panels and fires their
    /// Resize handlers.
    /// </summary>
    private void InitializeComponent()
    {
        SuspendLayout();
        Text = "About Jobows";
        Size = new Size(640, 560);
        StartPosition = FormStartPosition.CenterParent;
        FormBorderStyle = FormBorderStyle.Sizable;
        MinimumSize = new Size(500, 400);
        BackColor = Color.White;

        var tabs = new TabControl { Dock = DockStyle.Fill, Font = new System.Drawing.Font("Segoe UI", 9.5f) };
        Controls.Add(tabs);

        var aboutPage = new TabPage("ℹ️ About") { BackColor = Color.White };
        aboutPage.Controls.Add(BuildAboutPanel());
        tabs.TabPages.Add(aboutPage);

        var howToPage = new TabPage("📖 How to Use") { BackColor = Color.White };
        howToPage.Controls.Add(BuildHowToPanel());
        tabs.TabPages.Add(howToPage);

        ResumeLayout();
    }

    /// <summary>
    /// Controls sit at fixed y values from 24 to 368; the wide labels anchor to both sides so they
    /// stretch with the panel, while the logo is re-centred by hand.
    /// </summary>
    private Panel BuildAboutPanel()
    {
        // AutoScroll lets the layout, whose last label ends at 368 + 40 = 408, scroll when the
        // window is made short, down to the 400 px minimum.
        var panel = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.White };

        // The bitmap is made at the box's 96 px size, and CenterImage shows it unscaled in the
        // middle.
        var logoBox = new PictureBox
        {
            Image = JobowsLogo.CreateBitmap(96),
            Location = new Point(0, 24),
            Size = new Size(96, 96),
            SizeMode = PictureBoxSizeMode.CenterImage,
            Anchor = AnchorStyles.Top,
        };
        panel.Controls.Add(logoBox);
        // A Top-only anchor does not centre horizontally, so Left is recomputed on each resize;
        // for a 600 px wide panel it is (600 - 96) / 2 = 252.
        panel.Resize += (s, e) => logoBox.Left = (panel.ClientSize.Width - logoBox.Width) / 2;
        // Sets the position once now, because the handler runs only on later size changes.
        logoBox.Left = (panel.ClientSize.Width - logoBox.Width) / 2;

        panel.Controls.Add(new Label
        {
            Text = JobowsVersion.Current,
            Font = new System.Drawing.Font("Segoe UI", 18, FontStyle.Bold),
            ForeColor = Color.FromArgb(15, 28, 63),
            TextAlign = ContentAlignment.MiddleCenter,
            Location = new Point(0, 130),
            Size = new Size(600, 36),
            Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
        });

        // Text and colour both follow the compile-time edition flag, so this label never needs
        // updating at run time.
        panel.Controls.Add(new Label
        {
            Text = JobowsEdition.IsPro ? "PRO EDITION" : "DEMO EDITION",
            Font = new System.Drawing.Font("Segoe UI", 9, FontStyle.Bold),
            ForeColor = JobowsEdition.IsPro ? Color.FromArgb(150, 12, 28) : Color.FromArgb(120, 120, 120),
            TextAlign = ContentAlignment.MiddleCenter,
            Location = new Point(0, 166),
            Size = new Size(600, 18),
            Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
        });

        panel.Controls.Add(new Label
        {
            Text = "powered by Windows 11",
            Font = new System.Drawing.Font("Segoe UI", 9, FontStyle.Italic),
            ForeColor = Color.FromArgb(130, 130, 130),
            TextAlign = ContentAlignment.MiddleCenter,
            Location = new Point(0, 188),
            Size = new Size(600, 22),
            Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
        });

        // Fixed 130 px height: longer text would be clipped rather than pushing the next label
        // down.
        panel.Controls.Add(new Label
        {
            Text = "Jobows is a job-focused desktop environment. It looks and feels like a real Windows "
                   + "desktop, but everything on it is built around one goal: helping you stay on task.\n\n"
                   + "Only work-related apps are allowed to run — games, social media, and other "
                   + "distractions are blocked by default. Everything else (the Store, Jobstick assistant, "
                   + "lock screen, wallpaper, and system tray) behaves like a normal desktop OS, just scoped "
                   + "to work.",
            Font = new System.Drawing.Font("Segoe UI", 10),
            ForeColor = Color.FromArgb(40, 40, 40),
            Location = new Point(28, 228),
            Size = new Size(560, 130),
        });

        panel.Controls.Add(new Label
        {
            Text = "Jobows only manages its own desktop and settings — it never modifies your real "
                   + "Windows installation.",
            Font = new System.Drawing.Font("Segoe UI", 8.5f, FontStyle.Italic),
            ForeColor = Color.FromArgb(150, 150, 150),
            Location = new Point(28, 368),
            Size = new Size(560, 40),
        });

        return panel;
    }

    /// <summary>
    /// Lays out top to bottom with y as the running cursor: the story card, the Pro card when
    /// present, then the guide sections.
    /// </summary>
    private Panel BuildHowToPanel()
    {
        var panel = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.White };

        var infoCard = new Panel
        {
            Location = new Point(24, 16),
            Size = new Size(560, 74),
            BackColor = Color.FromArgb(15, 28, 63),
        };
        panel.Controls.Add(infoCard);
        infoCard.Controls.Add(new Label
        {
            Text = "🎬 See how Jobows will change the future of work",
            Font = new System.Drawing.Font("Segoe UI", 11, FontStyle.Bold),
            ForeColor = Color.White,
            Location = new Point(20, 12),
            Size = new Size(340, 50),
        });
        // Placed 210 px from the card's right edge and centred vertically: 560 - 210 = 350 across,
        // (74 - 40) / 2 = 17 down.
        var watchStoryButton = new Button
        {
            Text = "▶️ Watch the Jobows Story",
            Font = new System.Drawing.Font("Segoe UI", 9.5f, FontStyle.Bold),
            FlatStyle = FlatStyle.Flat,
            Size = new Size(190, 40),
            Location = new Point(infoCard.Width - 210, (infoCard.Height - 40) / 2),
            BackColor = Color.FromArgb(150, 12, 28),
            ForeColor = Color.White,
        };
        // With the flat border removed, only the back colour marks the button's area.
        watchStoryButton.FlatAppearance.BorderSize = 0;
        watchStoryButton.Click += (s, e) =>
        {
            // Opened modally with this form as owner and disposed by the using once the dialog
            // closes.
            using var story = new JobowsVideoForm();
            story.ShowDialog(this);
        };
        infoCard.Controls.Add(watchStoryButton);

        // 108 leaves an 18 px gap under the story card, which ends at 16 + 74 = 90.
        int y = 108;
        if (JobowsEdition.IsPro)
        {
            // Sits at 98, 8 px under the story card, and ends at 172, so y becomes 190 to keep the
            // same 18 px gap before the sections.
            var proCard = new Panel
            {
                Location = new Point(24, 98),
                Size = new Size(560, 74),
                BackColor = Color.FromArgb(150, 12, 28),
            };
            panel.Controls.Add(proCard);
            proCard.Controls.Add(new Label
            {
                Text = "✨ See what Jobows Pro unlocks",
                Font = new System.Drawing.Font("Segoe UI", 11, FontStyle.Bold),
                ForeColor = Color.White,
                Location = new Point(20, 12),
                Size = new Size(340, 50),
            });
            var watchProButton = new Button
            {
                Text = "▶️ Watch Pro Extras",
                Font = new System.Drawing.Font("Segoe UI", 9.5f, FontStyle.Bold),
                FlatStyle = FlatStyle.Flat,
                Size = new Size(190, 40),
                Location = new Point(proCard.Width - 210, (proCard.Height - 40) / 2),
                BackColor = Color.FromArgb(15, 28, 63),
                ForeColor = Color.White,
            };
            watchProButton.FlatAppearance.BorderSize = 0;
            watchProButton.Click += (s, e) =>
            {
                using var pro = new JobowsProVideoForm();
                pro.ShowDialog(this);
            };
            proCard.Controls.Add(watchProButton);
            y = 190;
        }

        // Title and body pairs shown in this order in both editions; the "(Pro)" marks are only
        // text, and no section is hidden by edition.
        var sections = new[]
        {
            ("🖱️ Desktop icons", "Click an icon to launch it. Press and hold an icon for about a second to "
                                  + "pick it up, then drag it anywhere on the desktop. Right-click empty "
                                  + "desktop space for \"Auto Arrange Icons\" to snap everything back to a "
                                  + "tidy grid."),
            ("🏢 Start menu", "Click the Jobows button in the taskbar to open File Explorer, Settings, this "
                               + "Help page, Lock, or Power Off."),
            ("🛍️ Jobows Store", "Install real, job-related apps (browsers, Office, LinkedIn, GitHub, and "
                                 + "more) from the Store. Non-work apps are blocked from installing. "
                                 + "Installed apps show up as desktop icons, and can be uninstalled from the "
                                 + "Store's \"Installed Apps\" tab."),
            ("🕴️ Jobstick (Pro)", "Jobows' built-in AI assistant, powered by Claude. A Jobows Pro feature — "
                                   + "add your API key in Settings, then ask it work and career questions "
                                   + "from its desktop icon."),
            ("🔒 Lock screen", "Set an optional password in Settings → Lock Screen Password. Once set, "
                                + "locking (Start menu → Lock) requires that password to get back in."),
            ("🖼️ Wallpaper (Pro)", "Choose your own desktop background from Settings → Desktop Wallpaper, or "
                                    + "reset to the default."),
            ("📶 Network & 🔊 volume", "Click the Wi-Fi icon in the tray for real nearby networks with signal "
                                        + "strength, or the speaker icon for real system volume control — just "
                                        + "like a normal Windows taskbar."),
            ("🔔 Update Center (Pro)", "The bell icon shows notifications, including when a new Jobows version "
                                       + "is available. Settings → Update Center shows the current version and "
                                       + "what's new."),
            ("☢️ Factory reset", "Settings → Danger Zone → Factory Reset Jobows wipes installed apps, "
                                  + "wallpaper, lock screen password, and icon layout back to defaults, then "
                                  + "restarts Jobows. This only resets Jobows — your real Windows system is "
                                  + "never touched."),
        };

        // y is the running top position; each section advances it by the title height plus the
        // measured body height.
        foreach (var (title, body) in sections)
        {
            panel.Controls.Add(new Label
            {
                Text = title,
                Font = new System.Drawing.Font("Segoe UI", 11, FontStyle.Bold),
                ForeColor = Color.FromArgb(0, 120, 215),
                Location = new Point(24, y),
                Size = new Size(560, 24),
            });
            // Title label height 24 plus a 2 px gap.
            y += 26;
            // The measuring font is disposed each pass; the body label gets its own font because a
            // label keeps using the font it is given.
            using var measureFont = new System.Drawing.Font("Segoe UI", 9.5f);
            // A zero height with WordBreak measures how tall the body wraps at the label's 560 px
            // width, so the label is sized to fit the text.
            var size = TextRenderer.MeasureText(body, measureFont, new Size(560, 0),
                TextFormatFlags.WordBreak);
            panel.Controls.Add(new Label
            {
                Text = body,
                Font = new System.Drawing.Font("Segoe UI", 9.5f),
                ForeColor = Color.FromArgb(50, 50, 50),
                Location = new Point(24, y),
                Size = new Size(560, size.Height + 4),
            });
            // Adds 4 px padding to the label height plus a 22 px gap before the next title. For a
            // 40 px body, y moves by 66.
            y += (size.Height + 4) + 22;
        }

        return panel;
    }
}

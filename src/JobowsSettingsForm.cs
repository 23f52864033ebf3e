/*
 * Builds a fixed settings dialog whose sections are stacked downward by passing one y coordinate
 * through AddSection and the row helpers. Each button is wired to a handler that edits the shared
 * JobowsSettings.Instance and calls Save. The wallpaper and Update Center handlers first go
 * through IsProOrExplain, which shows a message and stops them in the Demo edition. Factory reset
 * asks for Yes before it hands over to a separate reset window.
 */
namespace Jobows;

/// <summary>
/// Jobows Settings: the Jobstick API key, the lock screen password, the desktop wallpaper (Pro),
/// the Update Center (Pro) and the factory reset. Every change is saved at once.
/// </summary>
public class JobowsSettingsForm : Form
{
    /// <summary>
    /// Both boxes are created in InitializeComponent, which the constructor runs first, so they are
    /// set before any button can be clicked.
    /// </summary>
    private TextBox apiKeyBox = null!;
    private TextBox passwordBox = null!;

    public JobowsSettingsForm()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Every section moves y by 26 px for its title and 24 for a hint, and each row then adds 48.
    /// The Jobstick section starts at 76 and puts its hint at 102. Its Save button sits at 126 with
    /// the key box at 129, leaving y at 174. The key box is filled once here, so it shows the key
    /// that was saved when the window opened.
    /// </summary>
    private void InitializeComponent()
    {
        SuspendLayout();
        Text = "Jobows Settings";
        ClientSize = new Size(480, 610);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        StartPosition = FormStartPosition.CenterParent;
        BackColor = Color.White;

        var header = new Panel { Dock = DockStyle.Top, Height = 60, BackColor = Color.FromArgb(15, 28, 63) };
        header.Controls.Add(new Label
        {
            Text = "⚙️ Settings",
            Font = new Font("Segoe UI", 15, FontStyle.Bold),
            ForeColor = Color.White,
            Location = new Point(20, 12),
            Size = new Size(400, 36),
        });
        Controls.Add(header);

        // Each section is a title, an optional one-line hint and a row of controls; y runs down
        // the form.
        int y = 76;
        AddSection("🕴️ Jobstick", "Claude API key used by the Jobstick assistant.", ref y);
        apiKeyBox = AddMaskedBox("apiKeyBox", y);
        apiKeyBox.Text = JobowsSettings.Instance.ClaudeApiKey;
        AddButton("saveApiKeyButton", "Save", 340, y, 110, SaveApiKey);
        y += 48;

        AddSection("🔒 Lock Screen Password", "Asked for whenever the desktop is locked.", ref y);
        passwordBox = AddMaskedBox("passwordBox", y);
        y += 36;
        AddButton("setPasswordButton", "Set Password", 24, y, 140, SetPassword);
        AddButton("removePasswordButton", "Remove Password", 174, y, 150, RemovePassword);
        y += 48;

        AddSection("🖼️ Desktop Wallpaper (Pro)", "Use your own image as the desktop background.", ref y);
        AddButton("chooseWallpaperButton", "Choose Image…", 24, y, 140, ChooseWallpaper);
        AddButton("resetWallpaperButton", "Reset to Default", 174, y, 150, ResetWallpaper);
        y += 48;

        AddSection("🔔 Update Center (Pro)", "The installed version and what's new.", ref y);
        AddButton("updateCenterButton", "Open Update Center", 24, y, 180, OpenUpdateCenter);
        y += 48;

        AddSection("☢️ Danger Zone", null, ref y, Color.FromArgb(150, 12, 28));
        var resetButton = AddButton("factoryResetButton", "Factory Reset Jobows", 24, y, 200, FactoryReset);
        resetButton.BackColor = Color.FromArgb(150, 12, 28);

        ResumeLayout();
    }

    /// <summary>
    /// Moves y by 50 when there is a hint and by 26 without one; only the danger section passes
    /// null and a red color, and the rest take blue.
    /// </summary>
    private void AddSection(string title, string? hint, ref int y, Color? color = null)
    {
        Controls.Add(new Label
        {
            Text = title,
            Font = new Font("Segoe UI", 11, FontStyle.Bold),
            ForeColor = color ?? Color.FromArgb(0, 120, 215),
            Location = new Point(24, y),
            Size = new Size(430, 24),
        });
        y += 26;
        if (hint is null) return;
        Controls.Add(new Label
        {
            Text = hint,
            Font = new Font("Segoe UI", 9),
            ForeColor = Color.FromArgb(90, 90, 90),
            Location = new Point(24, y),
            Size = new Size(430, 20),
        });
        y += 24;
    }

    /// <summary>
    /// Places the masked box 3 px below the row top, beside the 34 px high buttons in the same row.
    /// </summary>
    private TextBox AddMaskedBox(string name, int y)
    {
        var box = new TextBox
        {
            Name = name,
            Font = new Font("Segoe UI", 10),
            Location = new Point(24, y + 3),
            Size = new Size(306, 26),
            UseSystemPasswordChar = true,
        };
        Controls.Add(box);
        return box;
    }

    /// <summary>
    /// Wraps the handler so callers pass a plain Action, and returns the button so the caller can
    /// restyle it, as the factory reset button's red background does.
    /// </summary>
    private Button AddButton(string name, string text, int x, int y, int width, Action onClick)
    {
        var button = new Button
        {
            Name = name,
            Text = text,
            Font = new Font("Segoe UI", 9.5f, FontStyle.Bold),
            FlatStyle = FlatStyle.Flat,
            Location = new Point(x, y),
            Size = new Size(width, 34),
            BackColor = Color.FromArgb(0, 120, 215),
            ForeColor = Color.White,
        };
        button.FlatAppearance.BorderSize = 0;
        button.Click += (s, e) => onClick();
        Controls.Add(button);
        return button;
    }

    private void SaveApiKey()
    {
        // Spaces are trimmed before storing; an empty box stores an empty key, which Jobstick
        // treats as no key and answers with its Settings message.
        JobowsSettings.Instance.ClaudeApiKey = apiKeyBox.Text.Trim();
        JobowsSettings.Instance.Save();
    }

    private void SetPassword()
    {
        // Only an empty box is refused; a password made only of spaces is accepted untrimmed.
        if (passwordBox.Text.Length == 0)
        {
            JobowsMessageBox.Show("Type a password first.", "Lock Screen Password", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }
        JobowsSettings.Instance.SetLockScreenPassword(passwordBox.Text);
        JobowsSettings.Instance.Save();
        // The typed text is wiped from the box once it has been stored.
        passwordBox.Clear();
        JobowsMessageBox.Show("Lock screen password set.", "Lock Screen Password", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    private void RemovePassword()
    {
        // Takes effect and is saved at once, with no confirmation.
        JobowsSettings.Instance.ClearLockScreenPassword();
        JobowsSettings.Instance.Save();
    }

    private void ChooseWallpaper()
    {
        // In the Demo edition this stops before the file dialog opens; cancelling the dialog also
        // leaves the setting untouched.
        if (!IsProOrExplain("Custom wallpaper")) return;
        using var dialog = new OpenFileDialog
        {
            Title = "Choose a desktop wallpaper",
            Filter = "Image files|*.png;*.jpg;*.jpeg;*.bmp;*.gif|All files|*.*",
        };
        if (dialog.ShowDialog(this) != DialogResult.OK) return;
        // Form1 loads the image once this window closes.
        JobowsSettings.Instance.WallpaperPath = dialog.FileName;
        JobowsSettings.Instance.Save();
    }

    private void ResetWallpaper()
    {
        if (!IsProOrExplain("Custom wallpaper")) return;
        // The Pro check comes first, so the Demo edition cannot clear the path either.
        JobowsSettings.Instance.WallpaperPath = string.Empty;
        JobowsSettings.Instance.Save();
    }

    private void OpenUpdateCenter()
    {
        if (!IsProOrExplain("The Update Center")) return;
        using var updateCenter = new UpdateCenterForm();
        updateCenter.ShowDialog(this);
    }

    private void FactoryReset()
    {
        // Any answer but Yes, including closing the box, returns with nothing changed.
        if (JobowsMessageBox.Show("Reset Jobows to factory defaults?\n\nInstalled apps, wallpaper, lock screen password and icon layout are wiped, then Jobows restarts.",
                "Factory Reset Jobows", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            return;
        // The reset window wipes the settings, relaunches Jobows and exits by itself.
        using var reset = new JobowsFactoryResetForm();
        reset.ShowDialog(this);
    }

    /// <summary>The Demo edition gets the same Pro message as Jobstick and changes nothing.</summary>
    private static bool IsProOrExplain(string feature)
    {
        // Pro passes without a message; only the Demo edition sees it and gets false.
        if (JobowsEdition.IsPro) return true;
        JobowsMessageBox.Show($"{feature} is a Jobows Pro feature.\n\nEmail pro-access@vendor.example to get Pro access.",
            "Jobows Pro Required", MessageBoxButtons.OK, MessageBoxIcon.Information);
        return false;
    }
}

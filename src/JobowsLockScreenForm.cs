/*
 * Shows a full-screen, topmost lock screen with a live clock, and closes with DialogResult.OK once
 * it is unlocked. Whether a password is needed is read from the settings once, at construction.
 * That flag picks the hint text, shows or hides the password panel, and decides whether a bare
 * click or key press is enough to unlock. A one-second timer refreshes the clock text and
 * re-centres the stacked labels.
 */
using System.Drawing.Drawing2D;

namespace Jobows;

public class JobowsLockScreenForm : Form
{
    private Label clockLabel;
    private Label dateLabel;
    private Label hintLabel;
    private Panel passwordPanel;
    private TextBox passwordBox;
    private Label errorLabel;
    private System.Windows.Forms.Timer clockTimer;
    private readonly bool _requiresPassword;

    public JobowsLockScreenForm()
    {
        _requiresPassword = JobowsSettings.Instance.HasLockScreenPassword;
        InitializeComponent();
        UpdateClock();
    }

    private void InitializeComponent()
    {
        SuspendLayout();
        FormBorderStyle = FormBorderStyle.None;
        WindowState = FormWindowState.Maximized;
        TopMost = true;
        BackColor = Color.FromArgb(10, 30, 80);
        KeyPreview = true;
        StartPosition = FormStartPosition.CenterScreen;
        Paint += LockScreen_Paint;

        clockLabel = new Label
        {
            Font = new Font("Segoe UI Light", 72f, FontStyle.Regular),
            ForeColor = Color.White,
            AutoSize = true,
            BackColor = Color.Transparent
        };
        Controls.Add(clockLabel);

        dateLabel = new Label
        {
            Font = new Font("Segoe UI", 18f, FontStyle.Regular),
            ForeColor = Color.White,
            AutoSize = true,
            BackColor = Color.Transparent
        };
        Controls.Add(dateLabel);

        hintLabel = new Label
        {
            Text = _requiresPassword ? "Enter your password to unlock" : "Click anywhere or press any key to unlock",
            Font = new Font("Segoe UI", 12f, FontStyle.Regular),
            ForeColor = Color.FromArgb(230, 230, 230),
            AutoSize = true,
            BackColor = Color.Transparent
        };
        Controls.Add(hintLabel);

        passwordPanel = new Panel
        {
            Size = new Size(300, 90),
            BackColor = Color.Transparent,
            Visible = _requiresPassword
        };
        Controls.Add(passwordPanel);

        passwordBox = new TextBox
        {
            Location = new Point(0, 0),
            Size = new Size(220, 30),
            Font = new Font("Segoe UI", 12f),
            UseSystemPasswordChar = true
        };
        passwordBox.KeyDown += (_, e) =>
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                TryUnlock();
            }
        };
        passwordPanel.Controls.Add(passwordBox);

        Button goButton = new()
        {
            Text = "→",
            Location = new Point(228, 0),
            Size = new Size(30, 30),
            FlatStyle = FlatStyle.Flat,
            BackColor = Color.FromArgb(0, 120, 215),
            ForeColor = Color.White
        };
        goButton.Click += (_, _) => TryUnlock();
        passwordPanel.Controls.Add(goButton);

        errorLabel = new Label
        {
            Text = "Incorrect password",
            Location = new Point(0, 36),
            Size = new Size(260, 24),
            Font = new Font("Segoe UI", 9f),
            ForeColor = Color.FromArgb(255, 120, 120),
            BackColor = Color.Transparent,
            Visible = false
        };
        passwordPanel.Controls.Add(errorLabel);

        Click += (_, _) => { if (!_requiresPassword) Unlock(); };
        KeyDown += (_, _) => { if (!_requiresPassword) Unlock(); };

        clockTimer = new System.Windows.Forms.Timer { Interval = 1000 };
        clockTimer.Tick += (_, _) => UpdateClock();
        clockTimer.Start();
        // However the form was closed, the timer goes with it, so no Tick reaches a disposed form.
        Disposed += (_, _) => clockTimer.Dispose();

        Resize += (_, _) => LayoutControls();
        Load += (_, _) =>
        {
            LayoutControls();
            if (_requiresPassword) passwordBox?.Focus();
        };

        ResumeLayout();
    }

    private void LockScreen_Paint(object? sender, PaintEventArgs e)
    {
        Rectangle bounds = ClientRectangle;
        using var brush = new LinearGradientBrush(
            bounds,
            Color.FromArgb(40, 90, 190),
            Color.FromArgb(8, 18, 60),
            LinearGradientMode.Vertical);
        e.Graphics.FillRectangle(brush, bounds);
    }

    private void LayoutControls()
    {
        if (clockLabel is null || dateLabel is null || hintLabel is null || passwordPanel is null) return;
        int centerX = ClientSize.Width / 2;
        // Example: in a 1920×1080 client area a 300×128 clock label lands at (810, 296), centred
        // on the upper third, and each label below hangs off the bottom of the one above.
        clockLabel.Location = new Point(centerX - clockLabel.Width / 2, ClientSize.Height / 3 - clockLabel.Height / 2);
        dateLabel.Location = new Point(centerX - dateLabel.Width / 2, clockLabel.Bottom + 8);
        hintLabel.Location = new Point(centerX - hintLabel.Width / 2, dateLabel.Bottom + 24);
        passwordPanel.Location = new Point(centerX - passwordPanel.Width / 2, hintLabel.Bottom + 16);
    }

    private void UpdateClock()
    {
        if (clockLabel is null || dateLabel is null) return;
        var now = DateTime.Now;
        clockLabel.Text = now.ToString("h:mm");
        dateLabel.Text = now.ToString("dddd, MMMM d");
        // The labels auto-size, so a text change such as 9:59 to 10:00 alters their widths, and
        // they must be re-centred.
        LayoutControls();
    }

    private void TryUnlock()
    {
        if (passwordBox is null || errorLabel is null) return;
        if (JobowsSettings.Instance.VerifyLockScreenPassword(passwordBox.Text))
        {
            Unlock();
        }
        else
        {
            // Once shown, the error stays visible on later attempts, since nothing here hides it
            // again.
            errorLabel.Visible = true;
            passwordBox.Clear();
            passwordBox.Focus();
        }
    }

    private void Unlock()
    {
        clockTimer?.Stop();
        DialogResult = DialogResult.OK;
        Close();
    }
}

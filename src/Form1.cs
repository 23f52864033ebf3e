/*
 * Builds and runs a full-screen, borderless desktop: a painted desktop panel with app icon
 * buttons, a start menu panel, and a taskbar with a clock and tray buttons. The constructor loads
 * settings and builds the controls. It then applies saved icon positions, adds buttons for allowed
 * catalog apps that have no designer button, loads the wallpaper, and shows the lock screen once
 * the window appears. Icon positions live in JobowsSettings.Instance.IconPositions, keyed by
 * control name for designer icons and by app name for added ones; hold-to-drag writes them and
 * Auto Arrange clears them. A one-second timer refreshes the clock and battery text, and closing
 * the store or settings dialog refreshes icons, wallpaper and the bell.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Jobows
{
    public class Form1 : Form
    {
        /// <summary>
        /// Milliseconds the left mouse button must stay down on an icon before it switches into
        /// drag mode; it is also the hold timer's Interval.
        /// </summary>
        private const int IconHoldToMoveMs = 1000;

        /// <summary>
        /// Shared by every icon and tray button: a hold that arms dragging sets it, and the next
        /// Click handler consumes it and returns without launching.
        /// </summary>
        private bool _iconWasDragged = false;
        private ContextMenuStrip? _desktopContextMenu;
        /// <summary>
        /// Designer locations of the built-in icons keyed by control Name, captured in
        /// SetupFixedIcons before saved positions overwrite them; Auto Arrange restores from here.
        /// </summary>
        private readonly Dictionary<string, Point> _fixedIconDefaults = new();

        /// <summary>
        /// Allowed-app names that already have designer buttons, so RefreshDynamicAppIcons skips
        /// them instead of adding a second icon.
        /// </summary>
        private static readonly HashSet<string> FixedDesktopApps = new()
        {
            "Google Chrome", "Microsoft Edge", "Microsoft Teams"
        };

        /// <summary>
        /// Decoded wallpaper for Pro editions; null makes PanelDesktop_Paint draw the built-in
        /// gradient and hill instead.
        /// </summary>
        private Image? _wallpaperImage;

        /// <summary>
        /// Owns clockTimer, so disposing it in Dispose also disposes the timer.
        /// </summary>
        private IContainer? components;
        private Panel panelDesktop;
        private Panel taskbarPanel;
        private Panel startMenuPanel;
        private Panel startMenuHeaderPanel;
        private Label startMenuLabel;
        private Label startMenuSubLabel;
        private Panel startMenuSeparator;
        private Button startMenuButtonDocuments;
        private Button startMenuButtonSettings;
        private Button startMenuButtonHelp;
        private Button startMenuButtonPower;
        private Button startMenuButtonLock;
        private Label labelClock;
        private Button startButton;
        private Button trayButtonBattery;
        private Button trayButtonNetwork;
        private Button trayButtonVolume;
        private Button trayButtonNotification;
        private Button appButtonChrome;
        private Button appButtonOffice365;
        private Button appButtonTeams;
        private Button appButtonEdge;
        private Button appButtonStore;
        private Button appButtonJobstick;
        private System.Windows.Forms.Timer clockTimer;

        public Form1()
        {
            // Settings must be loaded before the setup calls below, which read saved icon
            // positions, allowed apps and the wallpaper path.
            JobowsSettings.Initialize();
            InitializeComponent();
            Text = $"🏢 {JobowsEdition.DisplayName} - Job-Focused Windows OS";
            startMenuLabel.Text = $"🏢 {JobowsEdition.DisplayName}";
            // Filled once here so the clock and battery show real values before the first
            // one-second tick.
            UpdateClock();
            UpdateBatteryStatus();
            clockTimer.Start();
            startMenuPanel.Paint += StartMenuPanel_Paint;
            // Must run before SetupFixedIcons and RefreshDynamicAppIcons, which copy
            // _desktopContextMenu onto each icon; called later, they would copy null.
            SetupDesktopContextMenu();
            SetupFixedIcons();
            RefreshDynamicAppIcons();
            ReloadWallpaper();
            UpdateNotificationIcon();
            // Deferred to Shown so the modal lock screen opens over a visible owner rather than
            // during construction.
            Shown += (s, e) => ShowLockScreen();
        }

        private void ReloadWallpaper()
        {
            // The previous image is released before any reload, so repeated calls after closing
            // settings do not pile up images.
            _wallpaperImage?.Dispose();
            _wallpaperImage = null;
            // Non-Pro editions ignore any saved path and always get the gradient.
            if (!JobowsEdition.IsPro)
            {
                panelDesktop.Invalidate();
                return;
            }
            var path = JobowsSettings.Instance.WallpaperPath;
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
            {
                try
                {
                    // The file bytes are copied into memory first so the image does not keep the
                    // wallpaper file locked while it is displayed; the stream stays open with the
                    // image, as GDI+ reads from it while drawing. Any unreadable or non-image
                    // file falls back to the painted gradient.
                    var ms = new MemoryStream(File.ReadAllBytes(path));
                    _wallpaperImage = Image.FromStream(ms);
                }
                catch
                {
                    _wallpaperImage = null;
                }
            }
            // Repaint so PanelDesktop_Paint picks up the new image or the fallback.
            panelDesktop.Invalidate();
        }

        /// <summary>
        /// Non-Pro editions always show the plain bell, whatever the update state.
        /// </summary>
        private void UpdateNotificationIcon()
        {
            // With no update available, the bell has no unread notifications,
            // so it goes back to its plain appearance.
            trayButtonNotification.Text = JobowsEdition.IsPro && JobowsVersion.UpdateAvailable ? "🔔❗" : "🔔";
        }

        /// <summary>
        /// One menu instance is shared by the desktop background and every icon, so right-clicking
        /// anywhere offers Auto Arrange.
        /// </summary>
        private void SetupDesktopContextMenu()
        {
            _desktopContextMenu = new ContextMenuStrip();
            var autoArrange = new ToolStripMenuItem("🧲 Auto Arrange Icons");
            autoArrange.Click += (s, e) => AlignIconsToGrid();
            _desktopContextMenu.Items.Add(autoArrange);
            panelDesktop.ContextMenuStrip = _desktopContextMenu;
        }

        private void AlignIconsToGrid()
        {
            // Move the built-in desktop icons back to their default grid
            // positions, and clear saved custom positions (built-in + dynamic)
            // so dynamically added apps land in their fresh grid slots too.
            JobowsSettings.Instance.IconPositions.Clear();
            // Saved at once so the cleared layout persists even if no icon is moved afterwards.
            JobowsSettings.Instance.Save();

            var fixedApps = new[] { appButtonChrome, appButtonOffice365, appButtonTeams,
                                    appButtonEdge, appButtonStore, appButtonJobstick };
            foreach (var btn in fixedApps)
            {
                // Only buttons recorded by SetupFixedIcons have a default; any other button keeps
                // its current place.
                if (_fixedIconDefaults.TryGetValue(btn.Name, out var def))
                    btn.Location = def;
            }

            // Rebuilding the added icons puts them in their computed slots, since their saved
            // positions were just cleared.
            RefreshDynamicAppIcons();
        }

        private void SetupFixedIcons()
        {
            // Apply saved positions, attach context menu + hold-to-move
            // to all built-in desktop icons (including Jobstick).
            var fixedApps = new[] { appButtonChrome, appButtonOffice365, appButtonTeams,
                                    appButtonEdge, appButtonStore, appButtonJobstick };
            foreach (var btn in fixedApps) {
                // Recorded before the saved position is applied, so it holds the designer location
                // rather than a user-moved one.
                _fixedIconDefaults[btn.Name] = btn.Location;
                // Built-in icons are keyed by control Name, e.g. appButtonStore.
                if (JobowsSettings.Instance.IconPositions.TryGetValue(btn.Name, out var pos)) btn.Location = pos;
                btn.ContextMenuStrip = _desktopContextMenu;
                EnableHoldToMove(btn, btn.Name);
            }
            // Jobstick still gets its menu, hold handler and saved position in every edition, but
            // only Pro shows it.
            appButtonJobstick.Visible = JobowsEdition.IsPro;
        }

        private void RefreshDynamicAppIcons()
        {
            // Remove old dynamic icons
            var old = panelDesktop.Controls.OfType<Button>().Where(b => b.Name.StartsWith("dynAppButton_")).ToList();
            // The old buttons are removed and disposed, so each call rebuilds the added icons from
            // scratch, and their Click and hold handlers go with them.
            foreach (var b in old) { panelDesktop.Controls.Remove(b); b.Dispose(); }

            // Names absent from JobowsAppCatalog.All are dropped; the rest keep AllowedApps order,
            // which decides their grid slots.
            var dynamicApps = JobowsSettings.Instance.AllowedApps
                .Where(name => !FixedDesktopApps.Contains(name))
                .Select(name => JobowsAppCatalog.All.FirstOrDefault(a => a.Name == name))
                .Where(app => app != null)
                .ToList();

            for (int i = 0; i < dynamicApps.Count; i++)
            {
                var app = dynamicApps[i];
                // Slots run five per row on a 120-pixel pitch and start one slot in, because
                // column 0 of the first row at (115, 280) is the Jobstick icon's designer place.
                // Example: i = 0 gives row 0, col 1, so (235, 280); i = 4 gives row 1, col 0, so
                // (115, 400).
                int row = (i + 1) / 5, col = (i + 1) % 5;
                Point defaultPos = new(115 + col * 120, 280 + row * 120);
                var btn = new Button
                {
                    Name = $"dynAppButton_{app.Name}",
                    Text = $"{app.Icon}\n{app.ShortName}",
                    Size = new Size(110, 110),
                    Location = defaultPos,
                    BackColor = Color.FromArgb(236, 236, 236),
                    FlatStyle = FlatStyle.Flat,
                    Font = new Font("Segoe UI Symbol", 12F, FontStyle.Regular),
                    ForeColor = Color.Black,
                    TextAlign = ContentAlignment.BottomCenter,
                    AutoEllipsis = false,
                    UseVisualStyleBackColor = false,
                    ContextMenuStrip = _desktopContextMenu,
                    Tag = app.Url
                };
                // A saved position keyed by app name wins over the computed slot.
                if (JobowsSettings.Instance.IconPositions.TryGetValue(app.Name, out var saved)) btn.Location = saved;
                btn.Click += (s, e) => {
                    // The release that ends a drag also raises a Click; this flag swallows that one
                    // Click so dropping an icon does not launch it.
                    if (_iconWasDragged) { _iconWasDragged = false; return; }
                    // The app URL travels in Tag; an app without one only gets an informational
                    // message box.
                    var url = btn.Tag as string;
                    if (!string.IsNullOrEmpty(url)) LaunchUrl(url);
                    else JobowsMessageBox.Show($"Opening {app.Name}...", app.Name, MessageBoxButtons.OK, MessageBoxIcon.Information);
                };
                // Dragged positions are saved under the app name, matching the lookup above.
                EnableHoldToMove(btn, app.Name);
                panelDesktop.Controls.Add(btn);
            }
        }

        /// <summary>
        /// Each call keeps its own timer and drag state in closures, so icons never share a drag in
        /// progress; only _iconWasDragged is shared.
        /// </summary>
        private void EnableHoldToMove(Button button, string positionKey)
        {
            // Click+hold (mouse button down, with the button on the button
            // itself) for IconHoldToMoveMs -> "drag" mode: the icon follows
            // the mouse around the parent panel until mouse-up, which saves
            // the new position. Tapping/clicking still launches the app.
            var holdTimer = new System.Windows.Forms.Timer { Interval = IconHoldToMoveMs };
            bool armed = false;
            // Screen coordinates are used because the button moves under the cursor while
            // dragging; offsets in its own client coordinates would shift with every move.
            Point mouseDownScreenPoint = Point.Empty;
            Point buttonStartLocation = Point.Empty;
            // Captured once when the handlers are attached and restored on drop to undo the
            // highlight.
            Color originalBackColor = button.BackColor;

            holdTimer.Tick += (s, e) =>
            {
                // One-shot: each press is judged only once.
                holdTimer.Stop();
                // Click comes before MouseUp, so a click that opened a dialog leaves the timer
                // running; the hold counts only while the button still holds the mouse.
                if (!button.Capture) return;
                armed = true;
                // Set here and cleared by the Click that the release raises before MouseUp, so the
                // release that ends a drag does not also open the app; MouseUp clears it when the
                // release falls outside the button and raises no Click.
                _iconWasDragged = true;
                // A warm highlight and the move cursor show that the icon is now draggable.
                button.BackColor = Color.FromArgb(255, 235, 190);
                button.Cursor = Cursors.SizeAll;
            };

            button.MouseDown += (s, e) =>
            {
                // Only the left button starts a hold; right-click stays free for the context menu.
                if (e.Button != MouseButtons.Left) return;
                // Reset on each press so an earlier drag cannot leave the icon armed.
                armed = false;
                mouseDownScreenPoint = button.PointToScreen(e.Location);
                buttonStartLocation = button.Location;
                holdTimer.Start();
            };

            button.MouseMove += (s, e) =>
            {
                if (!armed || button.Parent == null) return;
                Point currentScreenPoint = button.PointToScreen(e.Location);
                int dx = currentScreenPoint.X - mouseDownScreenPoint.X;
                int dy = currentScreenPoint.Y - mouseDownScreenPoint.Y;
                // Example: a start at (235, 280) with the mouse moved by (+50, -30) gives (285,
                // 250) before clamping.
                var newLoc = new Point(buttonStartLocation.X + dx, buttonStartLocation.Y + dy);
                // Clamped so the icon stays fully inside the parent: with an 800-pixel-wide client
                // and a 110-pixel button, X stays between 0 and 690.
                newLoc.X = Math.Max(0, Math.Min(newLoc.X, button.Parent.ClientSize.Width - button.Width));
                newLoc.Y = Math.Max(0, Math.Min(newLoc.Y, button.Parent.ClientSize.Height - button.Height));
                button.Location = newLoc;
            };

            button.MouseUp += (s, e) =>
            {
                // Stopping here means a release before IconHoldToMoveMs never arms the drag, so a
                // short press stays a normal click.
                holdTimer.Stop();
                // An unarmed release leaves the flag alone and lets the normal Click launch the
                // app.
                if (!armed) return;
                armed = false;
                _iconWasDragged = false;
                button.BackColor = originalBackColor;
                button.Cursor = Cursors.Default;
                // Saved on every drop, so a position survives a restart until Auto Arrange clears
                // it.
                JobowsSettings.Instance.IconPositions[positionKey] = button.Location;
                JobowsSettings.Instance.Save();
            };
        }

        /// <summary>
        /// Runs every 1000 ms through clockTimer.
        /// </summary>
        private void ClockTimer_Tick(object? sender, EventArgs e)
        {
            UpdateClock();
            UpdateBatteryStatus();
        }

        private void UpdateBatteryStatus()
        {
            PowerStatus? status;
            // A platform that cannot report power (Mono on Linux throws) counts as one without a
            // battery.
            try { status = SystemInformation.PowerStatus; } catch (NotImplementedException) { status = null; }
            // Machines with no battery hide the tray button rather than show a percentage.
            if (status is null || status.BatteryChargeStatus.HasFlag(BatteryChargeStatus.NoSystemBattery))
            {
                trayButtonBattery.Visible = false;
                return;
            }
            trayButtonBattery.Visible = true;
            // BatteryLifePercent is a fraction from 0 to 1; 0.874 becomes 87.
            int percent = (int)Math.Round(status.BatteryLifePercent * 100);
            // The plug shows whenever mains power is connected, even at full charge.
            bool charging = status.PowerLineStatus == PowerLineStatus.Online;
            trayButtonBattery.Text = $"{(charging ? "🔌" : "🔋")} {percent}%";
        }

        private void ShowBatteryPopup()
        {
            var popup = new BatteryPopupForm();
            var screen = trayButtonBattery.PointToScreen(Point.Empty);
            // The popup's right edge lines up with the button's right edge, and its bottom sits 5
            // pixels above the button's top. Example: a button at screen x 583 with width 60 and a
            // 300-pixel-wide popup gives x = 583 - 300 + 60 = 343.
            popup.Location = new Point(screen.X - popup.Width + trayButtonBattery.Width, screen.Y - popup.Height - 5);
            // Shown modeless and owned by this form, so the desktop stays usable while it is open.
            popup.Show(this);
        }

        private void AppButton_Click(object? sender, EventArgs e)
        {
            // Swallows the Click that follows a drop; tray buttons also pass through this check.
            if (_iconWasDragged) { _iconWasDragged = false; return; }
            if (sender is Button button)
            {
                // Dispatch is by control Name, so a renamed designer button falls through to the
                // default branch.
                switch (button.Name)
                {
                    case "appButtonChrome":
                        LaunchUrl("https://www.google.com");
                        break;
                    case "appButtonEdge":
                        LaunchUrl("https://www.bing.com");
                        break;
                    case "appButtonOffice365":
                        LaunchUrl("https://www.office.com");
                        break;
                    case "appButtonTeams":
                        LaunchUrl("https://teams.microsoft.com");
                        break;
                    case "appButtonStore":
                        OpenJobowsStore();
                        break;
                    case "appButtonJobstick":
                        OpenJobstick();
                        break;
                    case "trayButtonBattery":
                        ShowBatteryPopup();
                        break;
                    case "trayButtonNetwork":
                        ShowWifiFlyout();
                        break;
                    case "trayButtonVolume":
                        ShowVolumePopup();
                        break;
                    case "trayButtonNotification":
                        ShowNotifications();
                        break;
                    // Any other button wired here only shows a message naming its Text.
                    default:
                        JobowsMessageBox.Show($"Opening {button.Text}...", button.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                }
            }
        }

        private void ShowNotifications()
        {
            if (!JobowsEdition.IsPro)
            {
                JobowsMessageBox.Show("You're all caught up — no new notifications.\n\nUpdate notifications are a Jobows Pro feature.",
                    "Notifications", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (JobowsVersion.UpdateAvailable)
            {
                var result = JobowsMessageBox.Show(
                    "🔔 A new update is available: \n\nOpen the Update Center to see what's new?",
                    "New Update Available", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (result == DialogResult.Yes)
                {
                    using var updateCenter = new UpdateCenterForm();
                    updateCenter.ShowDialog(this);
                }
            }
            else
            {
                JobowsMessageBox.Show("You're all caught up — no new notifications.",
                    "Notifications", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void ShowWifiFlyout()
        {
            // Same placement rule as the battery popup: right-aligned with the tray button and 5
            // pixels above it.
            var flyout = new WifiFlyoutForm();
            var btnScreen = trayButtonNetwork.PointToScreen(Point.Empty);
            flyout.Location = new Point(
                btnScreen.X - flyout.Width + trayButtonNetwork.Width,
                btnScreen.Y - flyout.Height - 5);
            flyout.Show(this);
        }

        private void ShowVolumePopup()
        {
            var popup = new VolumeControlForm();
            // Anchored to the volume button with the same right-aligned, 5-pixel-gap rule.
            var btnScreen = trayButtonVolume.PointToScreen(Point.Empty);
            popup.Location = new Point(
                btnScreen.X - popup.Width + trayButtonVolume.Width,
                btnScreen.Y - popup.Height - 5);
            popup.Show(this);
        }

        /// <summary>Opens the Jobows Store as a modal dialog over the desktop.</summary>
        private void OpenJobowsStore()
        {
            using var store = new AppStoreForm();
            store.ShowDialog(this);
            // Rebuilt after the dialog closes so the desktop matches AllowedApps as it stands
            // then.
            RefreshDynamicAppIcons();
        }

        /// <summary>Opens Jobstick (Pro) as a modal dialog over the desktop.</summary>
        private void OpenJobstick()
        {
            // Non-Pro editions get a message instead of the form.
            if (!JobowsEdition.IsPro)
            {
                JobowsMessageBox.Show("Jobstick is a Jobows Pro feature.\n\nEmail pro-access@vendor.example to get Pro access.",
                    "Jobows Pro Required", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            using var jobstick = new JobstickForm();
            jobstick.ShowDialog(this);
        }

        private void StartButton_Click(object? sender, EventArgs e)
        {
            // The Start button toggles: a second press hides the menu.
            if (startMenuPanel.Visible)
            {
                startMenuPanel.Visible = false;
                // The desktop is repainted because its paint draws the menu's shadow only while
                // the menu is visible.
                panelDesktop.Invalidate();
                return;
            }

            // Positioned on every open so it follows the taskbar after the window is resized.
            PositionStartMenu();
            // Brought to front because icon buttons added later by RefreshDynamicAppIcons would
            // otherwise draw over it.
            startMenuPanel.BringToFront();
            startMenuPanel.Visible = true;
            panelDesktop.Invalidate();
        }

        private void PositionStartMenu()
        {
            // Align the start menu with the Start button (left edge) and
            // place it just above the taskbar, instead of a fixed position.
            int x = taskbarPanel.Left + startButton.Left;
            int y = taskbarPanel.Top - startMenuPanel.Height - 8;
            // Example: a 450-pixel-high client puts the taskbar top at 410, so y = 410 - 366 - 8 =
            // 36; Math.Max keeps the menu at least 8 pixels from the top and left edges when the
            // window is too small.
            startMenuPanel.Location = new Point(Math.Max(8, x), Math.Max(8, y));
        }

        private void StartMenuButton_Click(object? sender, EventArgs e)
        {
            if (sender is Button button)
            {
                switch (button.Name)
                {
                    case "startMenuButtonDocuments":
                        // Started through the shell like the URLs, so a failure shows LaunchUrl's
                        // error box.
                        LaunchUrl("explorer.exe");
                        break;
                    case "startMenuButtonSettings":
                        OpenJobowsSettings();
                        break;
                    case "startMenuButtonHelp":
                        OpenJobowsHelp();
                        break;
                    case "startMenuButtonPower":
                        // Ends the application's message loops, closing all of its forms.
                        Application.Exit();
                        break;
                    case "startMenuButtonLock":
                        ShowLockScreen();
                        break;
                }
            }

            // Runs after every item, including after a modal dialog closes, so the menu closes
            // once the action has finished.
            startMenuPanel.Visible = false;
            panelDesktop.Invalidate();
        }

        private void OpenJobowsHelp()
        {
            using var help = new JobowsHelpForm();
            help.ShowDialog(this);
        }

        private void OpenJobowsSettings()
        {
            using var settings = new JobowsSettingsForm();
            settings.ShowDialog(this);
            // The wallpaper and bell are reapplied after the dialog closes so they reflect
            // whatever settings it saved.
            ReloadWallpaper();
            UpdateNotificationIcon();
        }

        private void ShowLockScreen()
        {
            using var lockScreen = new JobowsLockScreenForm();
            lockScreen.ShowDialog(this);
        }

        private void PanelDesktop_Click(object? sender, EventArgs e)
        {
            // Clicking empty desktop dismisses an open start menu; clicks on icons go to the
            // buttons instead.
            if (startMenuPanel.Visible)
            {
                startMenuPanel.Visible = false;
                panelDesktop.Invalidate();
            }
        }

        private static void LaunchUrl(string url)
        {
            try
            {
                // UseShellExecute lets the OS open the target with its registered handler, so web
                // addresses open in the default browser and program names run.
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                // Failures are reported in a box rather than escaping the click handler.
                JobowsMessageBox.Show($"Unable to launch {url}: {ex.Message}", "Launch Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void PanelDesktop_Paint(object? sender, PaintEventArgs e)
        {
            var rect = panelDesktop.ClientRectangle;

            if (_wallpaperImage != null)
            {
                // The image is stretched over the whole client area, without keeping its aspect
                // ratio.
                e.Graphics.DrawImage(_wallpaperImage, rect);
                // The shadow is drawn after the background so it darkens it; the early return
                // skips the gradient.
                DrawStartMenuShadow(e.Graphics);
                return;
            }

            // The fallback is painted in layers: a deep blue vertical gradient, a lighter glow
            // over the top half, then a green hill along the bottom.
            using var bgBrush = new LinearGradientBrush(rect,
                Color.FromArgb(50, 110, 220), Color.FromArgb(14, 26, 94), LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(bgBrush, rect);

            using var topGlow = new LinearGradientBrush(new Rectangle(0, 0, rect.Width, rect.Height/2),
                Color.FromArgb(140, 205, 255), Color.FromArgb(65, 130, 215), LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(topGlow, new Rectangle(0, 0, rect.Width, rect.Height/2));

            using var hillBrush = new LinearGradientBrush(new Rectangle(0, rect.Height-180, rect.Width, 180),
                Color.FromArgb(59, 137, 78), Color.FromArgb(17, 45, 28), LinearGradientMode.Vertical);
            using var path = new GraphicsPath();
            // The hill's top edge is a Bezier curve from 80 pixels above the bottom on the left to
            // 100 above it on the right; the line and CloseFigure seal the shape along the bottom
            // edge, so FillPath fills everything below the curve.
            path.AddBezier(new Point(0, rect.Height-80), new Point(rect.Width/4, rect.Height-170),
                           new Point(3*rect.Width/4, rect.Height-50), new Point(rect.Width, rect.Height-100));
            path.AddLine(rect.Width, rect.Height, 0, rect.Height);
            path.CloseFigure();
            e.Graphics.FillPath(hillBrush, path);

            DrawStartMenuShadow(e.Graphics);
        }

        private void StartMenuPanel_Paint(object? sender, PaintEventArgs e)
        {
            using var borderPen = new Pen(Color.FromArgb(210, 210, 210), 1);
            // Width - 1 and Height - 1 keep the 1-pixel border's right and bottom edges inside the
            // panel, where they would otherwise be clipped.
            e.Graphics.DrawRectangle(borderPen, 0, 0, startMenuPanel.Width - 1, startMenuPanel.Height - 1);
        }

        private void DrawStartMenuShadow(Graphics g)
        {
            if (!startMenuPanel.Visible)
                return;

            // The shadow extends 5 pixels beyond each side; the opaque menu covers its middle, so
            // only that rim shows on the desktop.
            var shadowRect = new Rectangle(startMenuPanel.Left - 5, startMenuPanel.Top - 5,
                                           startMenuPanel.Width + 10, startMenuPanel.Height + 10);
            // An alpha of 70 out of 255 gives a light, see-through black.
            using var shadowBrush = new SolidBrush(Color.FromArgb(70, 0, 0, 0));
            g.FillRectangle(shadowBrush, shadowRect);
        }

        private void UpdateClock()
        {
            // 12-hour format with a leading zero and an AM/PM designator, so 14:05 shows as 02:05
            // PM; tt follows the current culture.
            labelClock.Text = DateTime.Now.ToString("hh:mm tt");
        }

        protected override void Dispose(bool disposing)
        {
            // components holds clockTimer, so this releases the per-second timer.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed control tree: the start menu and icons sit on panelDesktop with the
        /// taskbar docked to its bottom, and the tray buttons and clock sit on the taskbar. The
        /// start menu panel is added first, so it begins at the front of panelDesktop's z-order,
        /// and it starts hidden. The constructor replaces the form title and menu label set here
        /// with ones that include the edition name.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            panelDesktop = new Panel();
            taskbarPanel = new Panel();
            startMenuPanel = new Panel();
            startMenuHeaderPanel = new Panel();
            startMenuLabel = new Label();
            startMenuSubLabel = new Label();
            startMenuSeparator = new Panel();
            startMenuButtonDocuments = new Button();
            startMenuButtonSettings = new Button();
            startMenuButtonHelp = new Button();
            startMenuButtonPower = new Button();
            startMenuButtonLock = new Button();
            labelClock = new Label();
            startButton = new Button();
            trayButtonBattery = new Button();
            trayButtonNetwork = new Button();
            trayButtonVolume = new Button();
            trayButtonNotification = new Button();
            appButtonChrome = new Button();
            appButtonOffice365 = new Button();
            appButtonTeams = new Button();
            appButtonEdge = new Button();
            appButtonStore = new Button();
            appButtonJobstick = new Button();
            clockTimer = new System.Windows.Forms.Timer(components);
            SuspendLayout();
            // 
            // panelDesktop
            // 
            panelDesktop.BackColor = Color.FromArgb(12, 46, 136);
            panelDesktop.Controls.Add(startMenuPanel);
            panelDesktop.Controls.Add(appButtonChrome);
            panelDesktop.Controls.Add(appButtonOffice365);
            panelDesktop.Controls.Add(appButtonTeams);
            panelDesktop.Controls.Add(appButtonEdge);
            panelDesktop.Controls.Add(appButtonStore);
            panelDesktop.Controls.Add(appButtonJobstick);
            panelDesktop.Controls.Add(taskbarPanel);
            panelDesktop.Dock = DockStyle.Fill;
            panelDesktop.Location = new Point(0, 0);
            panelDesktop.Name = "panelDesktop";
            panelDesktop.Size = new Size(800, 450);
            panelDesktop.TabIndex = 0;
            panelDesktop.Paint += PanelDesktop_Paint;
            panelDesktop.Click += PanelDesktop_Click;
            // 
            // taskbarPanel
            // 
            taskbarPanel.BackColor = Color.FromArgb(15, 28, 63);
            taskbarPanel.Controls.Add(startButton);
            taskbarPanel.Controls.Add(trayButtonBattery);
            taskbarPanel.Controls.Add(trayButtonNetwork);
            taskbarPanel.Controls.Add(trayButtonVolume);
            taskbarPanel.Controls.Add(trayButtonNotification);
            taskbarPanel.Controls.Add(labelClock);
            taskbarPanel.Dock = DockStyle.Bottom;
            taskbarPanel.Location = new Point(0, 410);
            taskbarPanel.Name = "taskbarPanel";
            taskbarPanel.Size = new Size(800, 40);
            taskbarPanel.TabIndex = 1;
            // 
            // startMenuPanel
            // 
            startMenuPanel.BackColor = Color.White;
            startMenuPanel.Controls.Add(startMenuButtonLock);
            startMenuPanel.Controls.Add(startMenuButtonPower);
            startMenuPanel.Controls.Add(startMenuSeparator);
            startMenuPanel.Controls.Add(startMenuButtonHelp);
            startMenuPanel.Controls.Add(startMenuButtonSettings);
            startMenuPanel.Controls.Add(startMenuButtonDocuments);
            startMenuPanel.Controls.Add(startMenuHeaderPanel);
            startMenuPanel.Location = new Point(10, 210);
            startMenuPanel.Name = "startMenuPanel";
            startMenuPanel.Size = new Size(260, 366);
            startMenuPanel.TabIndex = 0;
            startMenuPanel.Visible = false;
            // 
            // startMenuHeaderPanel
            // 
            startMenuHeaderPanel.BackColor = Color.FromArgb(15, 28, 63);
            startMenuHeaderPanel.Controls.Add(startMenuLabel);
            startMenuHeaderPanel.Controls.Add(startMenuSubLabel);
            startMenuHeaderPanel.Dock = DockStyle.Top;
            startMenuHeaderPanel.Height = 72;
            startMenuHeaderPanel.Name = "startMenuHeaderPanel";
            startMenuHeaderPanel.TabIndex = 0;
            // 
            // startMenuLabel
            // 
            startMenuLabel.Font = new Font("Segoe UI", 13F, FontStyle.Bold, GraphicsUnit.Point);
            startMenuLabel.ForeColor = Color.White;
            startMenuLabel.Location = new Point(18, 12);
            startMenuLabel.Name = "startMenuLabel";
            startMenuLabel.Size = new Size(224, 28);
            startMenuLabel.TabIndex = 0;
            startMenuLabel.Text = "🏢 Jobows";
            startMenuLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // startMenuSubLabel
            // 
            startMenuSubLabel.Font = new Font("Segoe UI", 8.5F, FontStyle.Regular, GraphicsUnit.Point);
            startMenuSubLabel.ForeColor = Color.FromArgb(180, 195, 225);
            startMenuSubLabel.Location = new Point(20, 42);
            startMenuSubLabel.Name = "startMenuSubLabel";
            startMenuSubLabel.Size = new Size(224, 20);
            startMenuSubLabel.TabIndex = 1;
            startMenuSubLabel.Text = "Job-Focused OS";
            startMenuSubLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // startMenuButtonDocuments
            // 
            startMenuButtonDocuments.BackColor = Color.White;
            startMenuButtonDocuments.FlatStyle = FlatStyle.Flat;
            startMenuButtonDocuments.FlatAppearance.BorderSize = 0;
            startMenuButtonDocuments.FlatAppearance.MouseOverBackColor = Color.FromArgb(232, 240, 253);
            startMenuButtonDocuments.FlatAppearance.MouseDownBackColor = Color.FromArgb(213, 227, 250);
            startMenuButtonDocuments.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            startMenuButtonDocuments.ForeColor = Color.FromArgb(30, 30, 30);
            startMenuButtonDocuments.Location = new Point(10, 84);
            startMenuButtonDocuments.Name = "startMenuButtonDocuments";
            startMenuButtonDocuments.Padding = new Padding(12, 0, 0, 0);
            startMenuButtonDocuments.Size = new Size(240, 44);
            startMenuButtonDocuments.TabIndex = 1;
            startMenuButtonDocuments.Text = "📁   File Explorer";
            startMenuButtonDocuments.TextAlign = ContentAlignment.MiddleLeft;
            startMenuButtonDocuments.UseVisualStyleBackColor = false;
            startMenuButtonDocuments.Click += StartMenuButton_Click;
            // 
            // startMenuButtonSettings
            // 
            startMenuButtonSettings.BackColor = Color.White;
            startMenuButtonSettings.FlatStyle = FlatStyle.Flat;
            startMenuButtonSettings.FlatAppearance.BorderSize = 0;
            startMenuButtonSettings.FlatAppearance.MouseOverBackColor = Color.FromArgb(232, 240, 253);
            startMenuButtonSettings.FlatAppearance.MouseDownBackColor = Color.FromArgb(213, 227, 250);
            startMenuButtonSettings.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            startMenuButtonSettings.ForeColor = Color.FromArgb(30, 30, 30);
            startMenuButtonSettings.Location = new Point(10, 130);
            startMenuButtonSettings.Name = "startMenuButtonSettings";
            startMenuButtonSettings.Padding = new Padding(12, 0, 0, 0);
            startMenuButtonSettings.Size = new Size(240, 44);
            startMenuButtonSettings.TabIndex = 2;
            startMenuButtonSettings.Text = "⚙\uFE0F   Settings";
            startMenuButtonSettings.TextAlign = ContentAlignment.MiddleLeft;
            startMenuButtonSettings.UseVisualStyleBackColor = false;
            startMenuButtonSettings.Click += StartMenuButton_Click;
            // 
            // startMenuButtonHelp
            // 
            startMenuButtonHelp.BackColor = Color.White;
            startMenuButtonHelp.FlatStyle = FlatStyle.Flat;
            startMenuButtonHelp.FlatAppearance.BorderSize = 0;
            startMenuButtonHelp.FlatAppearance.MouseOverBackColor = Color.FromArgb(232, 240, 253);
            startMenuButtonHelp.FlatAppearance.MouseDownBackColor = Color.FromArgb(213, 227, 250);
            startMenuButtonHelp.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            startMenuButtonHelp.ForeColor = Color.FromArgb(30, 30, 30);
            startMenuButtonHelp.Location = new Point(10, 176);
            startMenuButtonHelp.Name = "startMenuButtonHelp";
            startMenuButtonHelp.Padding = new Padding(12, 0, 0, 0);
            startMenuButtonHelp.Size = new Size(240, 44);
            startMenuButtonHelp.TabIndex = 3;
            startMenuButtonHelp.Text = "📖   About / How to Use";
            startMenuButtonHelp.TextAlign = ContentAlignment.MiddleLeft;
            startMenuButtonHelp.UseVisualStyleBackColor = false;
            startMenuButtonHelp.Click += StartMenuButton_Click;
            // 
            // startMenuSeparator
            // 
            startMenuSeparator.BackColor = Color.FromArgb(228, 228, 228);
            startMenuSeparator.Location = new Point(14, 228);
            startMenuSeparator.Name = "startMenuSeparator";
            startMenuSeparator.Size = new Size(232, 1);
            startMenuSeparator.TabIndex = 4;
            // 
            // startMenuButtonPower
            // 
            startMenuButtonPower.BackColor = Color.White;
            startMenuButtonPower.FlatStyle = FlatStyle.Flat;
            startMenuButtonPower.FlatAppearance.BorderSize = 0;
            startMenuButtonPower.FlatAppearance.MouseOverBackColor = Color.FromArgb(253, 232, 232);
            startMenuButtonPower.FlatAppearance.MouseDownBackColor = Color.FromArgb(248, 210, 210);
            startMenuButtonPower.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            startMenuButtonPower.ForeColor = Color.FromArgb(30, 30, 30);
            startMenuButtonPower.Location = new Point(10, 242);
            startMenuButtonPower.Name = "startMenuButtonPower";
            startMenuButtonPower.Padding = new Padding(12, 0, 0, 0);
            startMenuButtonPower.Size = new Size(240, 44);
            startMenuButtonPower.TabIndex = 5;
            startMenuButtonPower.Text = "⏻\uFE0F   Power Off";
            startMenuButtonPower.TextAlign = ContentAlignment.MiddleLeft;
            startMenuButtonPower.UseVisualStyleBackColor = false;
            startMenuButtonPower.Click += StartMenuButton_Click;
            // 
            // startMenuButtonLock
            // 
            startMenuButtonLock.BackColor = Color.White;
            startMenuButtonLock.FlatStyle = FlatStyle.Flat;
            startMenuButtonLock.FlatAppearance.BorderSize = 0;
            startMenuButtonLock.FlatAppearance.MouseOverBackColor = Color.FromArgb(232, 240, 253);
            startMenuButtonLock.FlatAppearance.MouseDownBackColor = Color.FromArgb(213, 227, 250);
            startMenuButtonLock.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            startMenuButtonLock.ForeColor = Color.FromArgb(30, 30, 30);
            startMenuButtonLock.Location = new Point(10, 288);
            startMenuButtonLock.Name = "startMenuButtonLock";
            startMenuButtonLock.Padding = new Padding(12, 0, 0, 0);
            startMenuButtonLock.Size = new Size(240, 44);
            startMenuButtonLock.TabIndex = 6;
            startMenuButtonLock.Text = "🔒   Lock";
            startMenuButtonLock.TextAlign = ContentAlignment.MiddleLeft;
            startMenuButtonLock.UseVisualStyleBackColor = false;
            startMenuButtonLock.Click += StartMenuButton_Click;
            // 
            // startButton
            // 
            startButton.BackColor = Color.FromArgb(0, 120, 215);
            startButton.FlatAppearance.BorderSize = 0;
            startButton.FlatStyle = FlatStyle.Flat;
            startButton.Font = new Font("Segoe UI Symbol", 9F, FontStyle.Bold, GraphicsUnit.Point);
            startButton.ForeColor = Color.White;
            startButton.Location = new Point(10, 6);
            startButton.Name = "startButton";
            startButton.Size = new Size(70, 28);
            startButton.TabIndex = 0;
            startButton.Text = "🏢";
            startButton.UseVisualStyleBackColor = false;
            startButton.Click += StartButton_Click;
            // 
            // trayButtonBattery
            // 
            trayButtonBattery.BackColor = Color.FromArgb(15, 28, 63);
            trayButtonBattery.FlatAppearance.BorderSize = 0;
            trayButtonBattery.FlatStyle = FlatStyle.Flat;
            trayButtonBattery.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            trayButtonBattery.ForeColor = Color.White;
            trayButtonBattery.Location = new Point(583, 6);
            trayButtonBattery.Name = "trayButtonBattery";
            trayButtonBattery.Size = new Size(60, 28);
            trayButtonBattery.TabIndex = 6;
            trayButtonBattery.Text = "🔋 100%";
            trayButtonBattery.UseVisualStyleBackColor = false;
            trayButtonBattery.Click += AppButton_Click;
            // 
            // trayButtonNetwork
            // 
            trayButtonNetwork.BackColor = Color.FromArgb(15, 28, 63);
            trayButtonNetwork.FlatAppearance.BorderSize = 0;
            trayButtonNetwork.FlatStyle = FlatStyle.Flat;
            trayButtonNetwork.Font = new Font("Segoe UI Symbol", 10F, FontStyle.Regular, GraphicsUnit.Point);
            trayButtonNetwork.ForeColor = Color.White;
            trayButtonNetwork.Location = new Point(651, 6);
            trayButtonNetwork.Name = "trayButtonNetwork";
            trayButtonNetwork.Size = new Size(28, 28);
            trayButtonNetwork.TabIndex = 7;
            trayButtonNetwork.Text = "📶";
            trayButtonNetwork.UseVisualStyleBackColor = false;
            trayButtonNetwork.Click += AppButton_Click;
            // 
            // trayButtonVolume
            // 
            trayButtonVolume.BackColor = Color.FromArgb(15, 28, 63);
            trayButtonVolume.FlatAppearance.BorderSize = 0;
            trayButtonVolume.FlatStyle = FlatStyle.Flat;
            trayButtonVolume.Font = new Font("Segoe UI Symbol", 10F, FontStyle.Regular, GraphicsUnit.Point);
            trayButtonVolume.ForeColor = Color.White;
            trayButtonVolume.Location = new Point(686, 6);
            trayButtonVolume.Name = "trayButtonVolume";
            trayButtonVolume.Size = new Size(28, 28);
            trayButtonVolume.TabIndex = 8;
            trayButtonVolume.Text = "🔊";
            trayButtonVolume.UseVisualStyleBackColor = false;
            trayButtonVolume.Click += AppButton_Click;
            // 
            // trayButtonNotification
            // 
            trayButtonNotification.BackColor = Color.FromArgb(15, 28, 63);
            trayButtonNotification.FlatAppearance.BorderSize = 0;
            trayButtonNotification.FlatStyle = FlatStyle.Flat;
            trayButtonNotification.Font = new Font("Segoe UI Symbol", 10F, FontStyle.Regular, GraphicsUnit.Point);
            trayButtonNotification.ForeColor = Color.White;
            trayButtonNotification.Location = new Point(721, 6);
            trayButtonNotification.Name = "trayButtonNotification";
            trayButtonNotification.Size = new Size(28, 28);
            trayButtonNotification.TabIndex = 9;
            trayButtonNotification.Text = "🔔";
            trayButtonNotification.UseVisualStyleBackColor = false;
            trayButtonNotification.Click += AppButton_Click;
            // 
            // labelClock
            // 
            labelClock.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            labelClock.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            labelClock.ForeColor = Color.White;
            labelClock.Location = new Point(720, 10);
            labelClock.Name = "labelClock";
            labelClock.Size = new Size(72, 20);
            labelClock.TabIndex = 1;
            labelClock.Text = "12:00 AM";
            labelClock.TextAlign = ContentAlignment.MiddleRight;
            // 
            // appButtonChrome
            // 
            appButtonChrome.BackColor = Color.FromArgb(236, 236, 236);
            appButtonChrome.FlatStyle = FlatStyle.Flat;
            appButtonChrome.Font = new Font("Segoe UI Symbol", 12F, FontStyle.Regular, GraphicsUnit.Point);
            appButtonChrome.ForeColor = Color.Black;
            appButtonChrome.Location = new Point(115, 160);
            appButtonChrome.Name = "appButtonChrome";
            appButtonChrome.Size = new Size(110, 110);
            appButtonChrome.TabIndex = 2;
            appButtonChrome.Text = "🔵\nChrome";
            appButtonChrome.TextAlign = ContentAlignment.BottomCenter;
            appButtonChrome.UseVisualStyleBackColor = false;
            appButtonChrome.Click += AppButton_Click;
            // 
            // appButtonOffice365
            // 
            appButtonOffice365.BackColor = Color.FromArgb(236, 236, 236);
            appButtonOffice365.FlatStyle = FlatStyle.Flat;
            appButtonOffice365.Font = new Font("Segoe UI Symbol", 12F, FontStyle.Regular, GraphicsUnit.Point);
            appButtonOffice365.ForeColor = Color.Black;
            appButtonOffice365.Location = new Point(235, 160);
            appButtonOffice365.Name = "appButtonOffice365";
            appButtonOffice365.Size = new Size(110, 110);
            appButtonOffice365.TabIndex = 3;
            appButtonOffice365.Text = "📊\nOffice 365";
            appButtonOffice365.TextAlign = ContentAlignment.BottomCenter;
            appButtonOffice365.UseVisualStyleBackColor = false;
            appButtonOffice365.Click += AppButton_Click;
            // 
            // appButtonTeams
            // 
            appButtonTeams.BackColor = Color.FromArgb(236, 236, 236);
            appButtonTeams.FlatStyle = FlatStyle.Flat;
            appButtonTeams.Font = new Font("Segoe UI Symbol", 12F, FontStyle.Regular, GraphicsUnit.Point);
            appButtonTeams.ForeColor = Color.Black;
            appButtonTeams.Location = new Point(355, 160);
            appButtonTeams.Name = "appButtonTeams";
            appButtonTeams.Size = new Size(110, 110);
            appButtonTeams.TabIndex = 4;
            appButtonTeams.Text = "👥\nTeams";
            appButtonTeams.TextAlign = ContentAlignment.BottomCenter;
            appButtonTeams.UseVisualStyleBackColor = false;
            appButtonTeams.Click += AppButton_Click;
            // 
            // appButtonEdge
            // 
            appButtonEdge.BackColor = Color.FromArgb(236, 236, 236);
            appButtonEdge.FlatStyle = FlatStyle.Flat;
            appButtonEdge.Font = new Font("Segoe UI Symbol", 12F, FontStyle.Regular, GraphicsUnit.Point);
            appButtonEdge.ForeColor = Color.Black;
            appButtonEdge.Location = new Point(475, 160);
            appButtonEdge.Name = "appButtonEdge";
            appButtonEdge.Size = new Size(110, 110);
            appButtonEdge.TabIndex = 5;
            appButtonEdge.Text = "🌀\nEdge";
            appButtonEdge.TextAlign = ContentAlignment.BottomCenter;
            appButtonEdge.UseVisualStyleBackColor = false;
            appButtonEdge.Click += AppButton_Click;
            // 
            // appButtonStore
            // 
            appButtonStore.BackColor = Color.FromArgb(236, 236, 236);
            appButtonStore.FlatStyle = FlatStyle.Flat;
            appButtonStore.Font = new Font("Segoe UI Symbol", 12F, FontStyle.Regular, GraphicsUnit.Point);
            appButtonStore.ForeColor = Color.Black;
            appButtonStore.Location = new Point(595, 160);
            appButtonStore.Name = "appButtonStore";
            appButtonStore.Size = new Size(110, 110);
            appButtonStore.TabIndex = 6;
            appButtonStore.Text = "🛍\uFE0F\nStore";
            appButtonStore.TextAlign = ContentAlignment.BottomCenter;
            appButtonStore.UseVisualStyleBackColor = false;
            appButtonStore.Click += AppButton_Click;
            // 
            // appButtonJobstick
            // 
            appButtonJobstick.BackColor = Color.FromArgb(236, 236, 236);
            appButtonJobstick.FlatStyle = FlatStyle.Flat;
            appButtonJobstick.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            appButtonJobstick.ForeColor = Color.Black;
            appButtonJobstick.Image = JobowsLogo.CreateBitmap(56);
            appButtonJobstick.ImageAlign = ContentAlignment.TopCenter;
            appButtonJobstick.Location = new Point(115, 280);
            appButtonJobstick.Name = "appButtonJobstick";
            appButtonJobstick.Size = new Size(110, 110);
            appButtonJobstick.TabIndex = 7;
            appButtonJobstick.Text = "Jobstick";
            appButtonJobstick.TextAlign = ContentAlignment.BottomCenter;
            appButtonJobstick.TextImageRelation = TextImageRelation.ImageAboveText;
            appButtonJobstick.UseVisualStyleBackColor = false;
            appButtonJobstick.Click += AppButton_Click;
            // 
            // clockTimer
            // 
            clockTimer.Interval = 1000;
            clockTimer.Tick += ClockTimer_Tick;
            // 
            // Form1
            // 
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(800, 450);
            Controls.Add(panelDesktop);
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            Name = "Form1";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "🏢 Jobows - Job-Focused Windows OS";
            WindowState = FormWindowState.Maximized;
            ResumeLayout(false);
        }
    }
}

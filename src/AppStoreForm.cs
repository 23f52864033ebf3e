/*
 * Shows the job-only app catalog in two tabs and lets the user install or uninstall apps,
 * recording each choice as an app name in the shared settings' allowed list. The constructor
 * builds the tabs first, then splits the catalog into available and installed lists, then draws
 * both lists; the loaders return early if their panels are null, so the layout has to exist before
 * they run. Install and uninstall update the settings, change the in-memory installed list and
 * redraw both tabs, so every row's button matches the new state. An app counts as installed when
 * its name was in the allowed list when the form was built.
 */
namespace Jobows;

public class AppStoreForm : Form
{
    private List<JobowsApp> _availableApps = new();
    /// <summary>
    /// Holds the same instances as _availableApps, so the Contains checks in CreateAvailableAppRow
    /// can match them by reference, since JobowsApp does not override equality.
    /// </summary>
    private List<JobowsApp> _installedApps = new();
    private Panel appListPanel;
    private Panel installedListPanel;
    private TabControl tabControl;

    public AppStoreForm()
    {
        InitializeComponent();
        InitializeApps();
        LoadAppList();
        LoadInstalledList();
    }

    private void InitializeComponent()
    {
        this.SuspendLayout();

        this.Text = "Jobows Store - Job-Only Applications";
        this.Size = new Size(600, 500);
        this.StartPosition = FormStartPosition.CenterParent;
        this.FormBorderStyle = FormBorderStyle.Sizable;
        this.BackColor = Color.FromArgb(245, 245, 245);

        // Tab Control
        tabControl = new TabControl();
        tabControl.Dock = DockStyle.Fill;
        this.Controls.Add(tabControl);

        // Available Apps Tab
        TabPage availableTab = new TabPage("📦 Available Apps");
        appListPanel = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
        availableTab.Controls.Add(appListPanel);
        tabControl.TabPages.Add(availableTab);

        // Installed Apps Tab
        TabPage installedTab = new TabPage("✅ Installed Apps");
        installedListPanel = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
        installedTab.Controls.Add(installedListPanel);
        tabControl.TabPages.Add(installedTab);

        this.ResumeLayout();
    }

    private void InitializeApps()
    {
        _availableApps = JobowsAppCatalog.All.ToList();

        // Installed apps are the ones allowed in settings
        var settings = JobowsSettings.Instance;
        // Matches on Name and keeps catalog order; an allowed name with no catalog entry produces
        // no row.
        _installedApps = _availableApps.Where(a => settings.AllowedApps.Contains(a.Name)).ToList();
    }

    private void LoadAppList()
    {
        if (appListPanel == null) return;

        // Rows detached by Clear are disposed too, so their window handles do not pile up.
        var oldRows = appListPanel.Controls.Cast<Control>().ToList();
        appListPanel.Controls.Clear();
        foreach (var row in oldRows) row.Dispose();
        // Rows start 10 px down and each takes 100 px, a 90 px panel plus a 10 px gap, so the
        // third row sits at 10 + 2 × 100 = 210.
        int yPos = 10;

        foreach (var app in _availableApps)
        {
            var appPanel = CreateAvailableAppRow(app, yPos);
            appListPanel.Controls.Add(appPanel);
            yPos += 100;
        }
    }

    private void LoadInstalledList()
    {
        if (installedListPanel == null) return;

        // Rows detached by Clear are disposed too, so their window handles do not pile up.
        var oldRows = installedListPanel.Controls.Cast<Control>().ToList();
        installedListPanel.Controls.Clear();
        foreach (var row in oldRows) row.Dispose();
        int yPos = 10;

        // With nothing installed, a single hint label takes the place of the rows.
        if (_installedApps.Count == 0)
        {
            var emptyLabel = new Label
            {
                Text = "No apps installed yet. Install some from the Available Apps tab.",
                Font = new Font("Segoe UI", 10),
                Location = new Point(10, 10),
                Size = new Size(500, 30),
                ForeColor = Color.FromArgb(100, 100, 100)
            };
            installedListPanel.Controls.Add(emptyLabel);
        }
        else
        {
            foreach (var app in _installedApps)
            {
                var appPanel = CreateInstalledAppRow(app, yPos);
                installedListPanel.Controls.Add(appPanel);
                yPos += 100;
            }
        }
    }

    private Panel CreateInstalledAppRow(JobowsApp app, int yPos)
    {
        var appPanel = new Panel
        {
            Size = new Size(550, 90),
            Location = new Point(10, yPos),
            BorderStyle = BorderStyle.FixedSingle,
            BackColor = Color.FromArgb(230, 245, 255)
        };

        var nameLabel = new Label
        {
            Text = $"{app.Icon} {app.Name}",
            Font = new Font("Segoe UI", 12, FontStyle.Bold),
            Location = new Point(10, 10),
            Size = new Size(400, 25),
            ForeColor = Color.Black
        };
        appPanel.Controls.Add(nameLabel);

        var descLabel = new Label
        {
            Text = app.Description,
            Font = new Font("Segoe UI", 9),
            Location = new Point(10, 35),
            Size = new Size(400, 20),
            ForeColor = Color.FromArgb(80, 80, 80)
        };
        appPanel.Controls.Add(descLabel);

        var uninstallBtn = new Button
        {
            Text = "🗑\uFE0F Uninstall",
            Size = new Size(110, 35),
            Location = new Point(420, 25),
            BackColor = Color.FromArgb(220, 70, 70),
            ForeColor = Color.White,
            FlatStyle = FlatStyle.Flat
        };
        // The lambda captures this row's app, so each button uninstalls its own entry.
        uninstallBtn.Click += (s, e) => UninstallApp(app);
        appPanel.Controls.Add(uninstallBtn);

        return appPanel;
    }

    private void UninstallApp(JobowsApp app)
    {
        if (JobowsMessageBox.Show($"Uninstall '{app.Name}' from Jobows?", "Confirm Uninstall", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
            var settings = JobowsSettings.Instance;
            // Settings are changed and saved before the in-memory list and both tabs are
            // refreshed.
            settings.AllowedApps.Remove(app.Name);
            settings.Save();

            // Removes by Name rather than by reference, so any entry with the same name is
            // dropped.
            _installedApps.RemoveAll(a => a.Name == app.Name);
            // The available tab is redrawn too, because its Install button state depends on
            // _installedApps.
            LoadAppList();
            LoadInstalledList();
        }
    }

    private Panel CreateAvailableAppRow(JobowsApp app, int yPos)
    {
        var appPanel = new Panel
        {
            Size = new Size(550, 90),
            Location = new Point(10, yPos),
            BorderStyle = BorderStyle.FixedSingle
        };

        // Set background color based on job-related status
        appPanel.BackColor = app.IsJobRelated ? Color.FromArgb(230, 245, 255) : Color.FromArgb(255, 240, 240);

        var nameLabel = new Label
        {
            Text = $"{app.Icon} {app.Name}",
            Font = new Font("Segoe UI", 12, FontStyle.Bold),
            Location = new Point(10, 10),
            Size = new Size(400, 25),
            ForeColor = Color.Black
        };
        appPanel.Controls.Add(nameLabel);

        var descLabel = new Label
        {
            Text = app.Description,
            Font = new Font("Segoe UI", 9),
            Location = new Point(10, 35),
            Size = new Size(400, 20),
            ForeColor = Color.FromArgb(80, 80, 80)
        };
        appPanel.Controls.Add(descLabel);

        // Job-related status label
        var statusLabel = new Label
        {
            Text = app.IsJobRelated ? "✓ WORK APP" : "✗ BLOCKED",
            Font = new Font("Segoe UI", 10, app.IsJobRelated ? FontStyle.Bold : FontStyle.Regular),
            Location = new Point(10, 60),
            Size = new Size(200, 20),
            ForeColor = app.IsJobRelated ? Color.Green : Color.Red
        };
        appPanel.Controls.Add(statusLabel);

        // The initial Text and Enabled values cover the installed case; the branches below
        // override them for blocked apps and attach a handler only when installing is possible.
        var installBtn = new Button
        {
            Text = _installedApps.Contains(app) ? "Installed" : "Install",
            Size = new Size(100, 35),
            Location = new Point(430, 25),
            Enabled = app.IsJobRelated && !_installedApps.Contains(app),
            BackColor = app.IsJobRelated ? Color.FromArgb(0, 120, 215) : Color.FromArgb(200, 200, 200),
            ForeColor = Color.White,
            FlatStyle = FlatStyle.Flat
        };

        // Not job-related gives a disabled Blocked button; already installed gives a disabled
        // green Installed button; otherwise the Install button is enabled and is the only one
        // wired to InstallApp.
        if (!app.IsJobRelated)
        {
            installBtn.Text = "🚫 Blocked";
            installBtn.Enabled = false;
        }
        else if (_installedApps.Contains(app))
        {
            installBtn.BackColor = Color.FromArgb(100, 200, 100);
        }
        else
        {
            installBtn.Click += (s, e) => InstallApp(app);
        }

        appPanel.Controls.Add(installBtn);

        return appPanel;
    }

    private void InstallApp(JobowsApp app)
    {
        // Verify job-related status
        if (!app.IsJobRelated)
        {
            JobowsMessageBox.Show(
                $"❌ BLOCKED: '{app.Name}' is not a work-related application.\n\nJobows only allows job-related applications to ensure productivity.",
                "Installation Blocked",
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning
            );
            return;
        }

        var settings = JobowsSettings.Instance;
        // Adding only when the name is absent keeps duplicate names out of the allowed list and
        // skips Save when nothing changed.
        if (!settings.AllowedApps.Contains(app.Name))
        {
            settings.AllowedApps.Add(app.Name);
            settings.Save();
        }

        // Adds the catalog instance itself, so the reference-based Contains checks in
        // CreateAvailableAppRow find it.
        _installedApps.Add(app);
        JobowsMessageBox.Show($"✓ SUCCESS: '{app.Name}' has been installed!\n\nThis work application is now available on your Jobows desktop.", "Installation Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
        // Both tabs are rebuilt after the message box closes, which turns this row's button into a
        // disabled Installed one.
        LoadAppList();
        LoadInstalledList();
    }
}

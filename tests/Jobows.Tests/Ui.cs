using System.Diagnostics;
using System.Reflection;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Jobows.Tests;

/// <summary>
/// Drives Jobows as a user would: settings files in a temporary XDG_CONFIG_HOME, controls found by
/// name or text and pressed, modal windows answered from a timer inside their modal loop.
/// </summary>
internal static class Ui
{
    public static readonly string Root = Path.Combine(Path.GetTempPath(), "jobows-tests-" + Guid.NewGuid().ToString("N"));
    public static readonly string SettingsFile = Path.Combine(Root, "Jobows", "settings.json");
    public static readonly string StubLog = Path.Combine(Root, "stub.log");
    public static readonly string StubBin = Path.Combine(FindStubs(), "bin");

    private static readonly List<Exception> Failures = new();
    private static readonly List<System.Windows.Forms.Timer> Timers = new();

    static Ui()
    {
        // JobowsSettings reads its path once, so this comes before its first use.
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Root);
        Environment.SetEnvironmentVariable("STUB_LOG", StubLog);
        Environment.SetEnvironmentVariable("PATH", StubBin + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
    }

    /// <summary>Starts a test from this settings file (none when null), with no window open.</summary>
    public static void Settings(string? json = null)
    {
        foreach (var timer in Timers) timer.Dispose();
        Timers.Clear();
        Failures.Clear();
        foreach (var form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
        Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile)!);
        File.Delete(StubLog);
        if (json is null) File.Delete(SettingsFile); else File.WriteAllText(SettingsFile, json);
        JobowsSettings.Initialize();

        // A window that no step answers would hold its modal loop for good: after 20 s it is
        // closed, and the next Press fails with what it said.
        var watchdog = new System.Windows.Forms.Timer { Interval = 20000 };
        watchdog.Tick += (s, e) =>
        {
            foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                Failures.Add(new TimeoutException($"{form.GetType().Name} left open: {string.Join(" | ", All<Label>(form).Select(l => l.Text))}"));
                form.Close();
            }
        };
        Timers.Add(watchdog);
        watchdog.Start();
    }

    /// <summary>Shows the desktop and gets past its lock screen.</summary>
    public static Form1 Desktop()
    {
        var desktop = new Form1();
        bool unlocked = false;
        When("JobowsLockScreenForm", f => { f.DialogResult = DialogResult.OK; unlocked = true; });
        desktop.Show();
        Pump(() => unlocked);
        Pump(() => false, 100);
        return desktop;
    }

    /// <summary>
    /// Once a window of that type is open, runs act on it from a timer, so inside its modal loop;
    /// act closes it. What act throws is rethrown by the next Press.
    /// </summary>
    public static void When(string formType, Action<Form> act)
    {
        var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == formType && f.Visible);
            if (form is null) return;
            timer.Stop();
            try { act(form); } catch (Exception ex) { Failures.Add(ex); form.Close(); }
        };
        Timers.Add(timer);
        timer.Start();
    }

    /// <summary>Answers the next message box and returns what it said.</summary>
    public static List<string> Answer(DialogResult result)
    {
        var said = new List<string>();
        When("JobowsMessageBoxForm", f => { said.AddRange(All<Label>(f).Select(l => l.Text)); f.DialogResult = result; });
        return said;
    }

    public static void Press(Button button)
    {
        button.PerformClick();
        if (Failures.Count > 0) throw new AggregateException(Failures.ToArray());
    }

    public static void Press(Control root, string nameOrText) =>
        Press(All<Button>(root).Single(b => b.Name == nameOrText || b.Text == nameOrText));

    public static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).Single();

    public static IEnumerable<T> All<T>(Control root) where T : Control =>
        root.Controls.Cast<Control>().SelectMany(c => (c is T t ? new[] { t } : Array.Empty<T>()).Concat(All<T>(c)));

    public static T Open<T>() where T : Form => Application.OpenForms.OfType<T>().Last();

    public static void Pump(Func<bool> done, int timeoutMs = 10000)
    {
        var watch = Stopwatch.StartNew();
        while (!done() && watch.ElapsedMilliseconds < timeoutMs)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    private static readonly MethodInfo WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance)!;

    /// <summary>Sends a mouse message (WM_LBUTTONDOWN and the like) at a client point of the control.</summary>
    public static void Mouse(Control control, int message, Point at, MouseButtons held = MouseButtons.Left)
    {
        var m = Message.Create(control.Handle, message, (IntPtr)(held == MouseButtons.Left ? 1 : 0), (IntPtr)((at.Y << 16) | (at.X & 0xFFFF)));
        WndProc.Invoke(control, new object[] { m });
    }

    public const int MouseMove = 0x0200, LeftDown = 0x0201, LeftUp = 0x0202;

    public static void Click(Control control)
    {
        Mouse(control, LeftDown, new Point(5, 5));
        Mouse(control, LeftUp, new Point(5, 5), MouseButtons.None);
        if (Failures.Count > 0) throw new AggregateException(Failures.ToArray());
    }

    public static string Logged() => File.Exists(StubLog) ? File.ReadAllText(StubLog) : "";

    private static string FindStubs()
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!Directory.Exists(Path.Combine(dir.FullName, "stubs"))) dir = dir.Parent!;
        return Path.Combine(dir.FullName, "stubs");
    }
}

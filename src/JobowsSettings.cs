/*
 * Holds user preferences as one shared instance, loads it lazily from a JSON file under the user's
 * application data folder, and writes it back when Save is called. Unreadable or missing files
 * fall back to built-in defaults, and FactoryReset swaps in fresh defaults and saves them. The
 * class also filters app names against block and allow lists and stores and checks a salted lock
 * screen password hash.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Windows.Forms;

namespace Jobows;

public class JobowsSettings
{
    private static JobowsSettings? _instance;
    /// <summary>
    /// The first access loads from disk, and later reads reuse that object until Initialize or
    /// FactoryReset replaces it.
    /// </summary>
    public static JobowsSettings Instance => _instance ??= Load();

    public List<string> AllowedApps { get; set; } = new();
    public List<string> BlockedApps { get; set; } = new();
    public bool StrictMode { get; set; } = true;
    public bool ShowNotifications { get; set; } = true;
    public string Theme { get; set; } = "Blue";
    public string ClaudeApiKey { get; set; } = string.Empty;

    /// <summary>
    /// Salted PBKDF2 hash of the lock screen password, as "salt:hash" in hex. Empty = no password
    /// set; a bare hex string is an unsalted SHA-256 hash saved by an earlier version.
    /// </summary>
    public string LockScreenPasswordHash { get; set; } = string.Empty;
    public Dictionary<string, System.Drawing.Point> IconPositions { get; set; } = new();
    public string WallpaperPath { get; set; } = string.Empty;

    private static readonly string SettingsPath = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
        "Jobows", "settings.json");

    public static void Initialize() => _instance = Load();

    /// <summary>
    /// A missing file, bad JSON or any IO error all yield defaults, and no error is reported. A
    /// file that omits a list property gets the empty list from its initializer, not the
    /// GetDefaults entries.
    /// </summary>
    public static JobowsSettings Load()
    {
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsPath)!);
            if (File.Exists(SettingsPath))
            {
                var json = File.ReadAllText(SettingsPath);
                return JsonSerializer.Deserialize<JobowsSettings>(json) ?? GetDefaults();
            }
        }
        catch { }
        return GetDefaults();
    }

    public static JobowsSettings GetDefaults() => new()
    {
        AllowedApps = new List<string> { "Google Chrome" },
        BlockedApps = new List<string>
        {
            "Games", "Steam", "Epic Games", "Discord", "Twitch"
        }
    };

    /// <summary>
    /// A failed delete is ignored because Save overwrites the file with the defaults anyway.
    /// </summary>
    public static void FactoryReset()
    {
        try
        {
            if (File.Exists(SettingsPath)) File.Delete(SettingsPath);
        }
        catch { }
        _instance = GetDefaults();
        _instance.Save();
    }

    public void Save()
    {
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsPath)!);
            var json = JsonSerializer.Serialize(this, new JsonSerializerOptions { WriteIndented = true });
            File.WriteAllText(SettingsPath, json);
        }
        catch (Exception ex)
        {
            // Errors are shown to the user instead of thrown, so callers continue with the
            // in-memory values unsaved.
            JobowsMessageBox.Show($"Failed to save settings: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    /// Matching is a case-insensitive substring test, and blocked entries win. For example, "Steam
    /// Client" is refused even if it is also allowed. In strict mode an empty AllowedApps list
    /// refuses everything, and an empty-string entry in either list matches every name.
    /// </summary>
    public bool IsAppAllowed(string appName)
    {
        if (BlockedApps.Any(b => appName.Contains(b, StringComparison.OrdinalIgnoreCase))) return false;
        if (StrictMode)
        {
            return AllowedApps.Any(a =>
                appName.Contains(a, StringComparison.OrdinalIgnoreCase));
        }
        return true;
    }

    public bool HasLockScreenPassword => !string.IsNullOrEmpty(LockScreenPasswordHash);

    public void SetLockScreenPassword(string plainPassword)
    {
        // A new 16-byte random salt on each call replaces any earlier hash, including a legacy
        // unsalted one.
        var salt = new byte[16];
        using (var random = System.Security.Cryptography.RandomNumberGenerator.Create()) random.GetBytes(salt);
        LockScreenPasswordHash = HashPassword(plainPassword, salt);
    }

    public void ClearLockScreenPassword() => LockScreenPasswordHash = string.Empty;

    public bool VerifyLockScreenPassword(string plainPassword)
    {
        // With no password set, the unsalted branch compares a 64-character hex digest with an
        // empty string and returns false.
        int colon = LockScreenPasswordHash.IndexOf(':');
        if (colon < 0)
        {
            // An unsalted hash from an earlier version still unlocks until a new password is set.
            var bytes = System.Text.Encoding.UTF8.GetBytes(plainPassword);
            return Convert.ToHexString(System.Security.Cryptography.SHA256.HashData(bytes)) == LockScreenPasswordHash;
        }
        // Re-derives the hash with the stored salt and compares the whole string. Both sides come
        // from Convert.ToHexString, so their letter case matches.
        return HashPassword(plainPassword, Convert.FromHexString(LockScreenPasswordHash.Substring(0, colon))) == LockScreenPasswordHash;
    }

    /// <summary>
    /// Returns "salt:hash" in uppercase hex: PBKDF2 with HMAC-SHA256 over the salt, so equal
    /// passwords with different salts produce different stored strings.
    /// </summary>
    private static string HashPassword(string plainPassword, byte[] salt)
    {
        using var pbkdf2 = new System.Security.Cryptography.Rfc2898DeriveBytes(
            plainPassword, salt, 100_000, System.Security.Cryptography.HashAlgorithmName.SHA256);
        // A 16-byte salt gives 32 hex characters, and 32 derived bytes give 64, so the stored
        // string is 97 characters with the colon.
        return Convert.ToHexString(salt) + ":" + Convert.ToHexString(pbkdf2.GetBytes(32));
    }
}

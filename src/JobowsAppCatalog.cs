/*
 * Holds the program's fixed, ordered list of apps as one static array, built once on first use of
 * the class. Each entry is a JobowsApp made from a display name, an emoji, a short description, a
 * true/false flag, a launch target and an optional extra string.
 */
namespace Jobows;

/// <summary>
/// Static, so every caller reads the same single catalog; nothing in this class adds, removes or
/// reorders entries at run time.
/// </summary>
public static class JobowsAppCatalog
{
    /// <summary>
    /// The array holds 33 entries. The fourth argument is true for the first 25, whose fifth
    /// argument is either a web address or a bare executable name such as calc.exe. It is false for
    /// the last 8, the games, streaming and social media entries, which pass null for both the
    /// launch target and the last string. Only some true entries set the last string, and when set
    /// it is a variant of the display name, as with "Teams" for the first entry.
    /// </summary>
    public static readonly JobowsApp[] All = new[]
    {
        new JobowsApp("Microsoft Teams", "👥", "Communication platform for teams", true, "https://teams.microsoft.com", "Teams"),
        new JobowsApp("Microsoft Outlook", "📧", "Email and calendar management", true, "https://outlook.office.com", "Outlook"),
        new JobowsApp("Microsoft Word", "📝", "Document creation and editing", true, "https://www.office.com/launch/word", "Word"),
        new JobowsApp("Microsoft Excel", "📊", "Spreadsheet and data analysis", true, "https://www.office.com/launch/excel", "Excel"),
        new JobowsApp("Microsoft PowerPoint", "📽️", "Presentation creation", true, "https://www.office.com/launch/powerpoint", "PowerPoint"),
        new JobowsApp("Google Chrome", "🔵", "Web browser", true, "https://www.google.com", "Chrome"),
        new JobowsApp("Microsoft Edge", "🌀", "Web browser by Microsoft", true, "https://www.bing.com", "Edge"),
        new JobowsApp("Visual Studio Code", "💻", "Code editor", true, "https://vscode.dev", "VS Code"),
        new JobowsApp("Slack", "💬", "Team messaging", true, "https://slack.com/signin", null),
        new JobowsApp("Zoom", "📹", "Video conferencing", true, "https://zoom.us/join", null),
        new JobowsApp("YouTube", "📺", "Video sharing platform", true, "https://www.youtube.com", null),
        new JobowsApp("Calculator", "🧮", "Do quick math", true, "calc.exe", null),
        new JobowsApp("Notes", "📓", "Jot down quick notes", true, "notepad.exe", null),
        new JobowsApp("Paint", "🎨", "Simple drawing and image editing", true, "mspaint.exe", null),
        new JobowsApp("LinkedIn", "💼", "Professional networking and job listings", true, "https://www.linkedin.com", null),
        new JobowsApp("Indeed", "🧭", "Job search engine", true, "https://www.indeed.com", null),
        new JobowsApp("Glassdoor", "🏢", "Job listings, company reviews, and salary info", true, "https://www.glassdoor.com", null),
        new JobowsApp("ZipRecruiter", "🎯", "Job search and application platform", true, "https://www.ziprecruiter.com", "Zip Recruiter"),
        new JobowsApp("GitHub", "🐙", "Code hosting and collaboration", true, "https://github.com", null),
        new JobowsApp("Google Drive", "☁️", "Cloud file storage and Google Docs/Sheets/Slides", true, "https://drive.google.com", null),
        new JobowsApp("Trello", "📋", "Kanban-style task and project boards", true, "https://trello.com", null),
        new JobowsApp("Gmail", "✉️", "Email client", true, "https://mail.google.com", null),
        new JobowsApp("OneDrive", "🗂️", "Microsoft cloud file storage", true, "https://onedrive.live.com", null),
        new JobowsApp("Dropbox", "📦", "Cloud file storage and sharing", true, "https://www.dropbox.com", null),
        new JobowsApp("Claude", "✨", "AI assistant for chat, writing, and analysis", true, "https://claude.ai", null),
        new JobowsApp("Fortnite", "🎮", "Video game", false, null, null),
        new JobowsApp("Steam", "🎮", "Game distribution platform", false, null, null),
        new JobowsApp("Discord", "🎮", "Gaming communication", false, null, null),
        new JobowsApp("Roblox", "🎮", "Game platform", false, null, null),
        new JobowsApp("TikTok", "📱", "Social media", false, null, null),
        new JobowsApp("Netflix", "🎬", "Video streaming", false, null, null),
        new JobowsApp("Instagram", "📷", "Social media", false, null, null),
        new JobowsApp("X (Twitter)", "🐦", "Social media", false, null, null),
    };
}

/*
 * Runs a chat window for a work-focused assistant. The send handler checks the question and the
 * saved API key, adds the user turn to _conversation and awaits AskClaudeAsync. That method
 * serialises the whole list, with the system prompt, into one Messages API request. A reply is
 * stored as the assistant turn and shown in the read-only transcript. A failure removes the user
 * turn again, so the roles keep alternating.
 */
using System.Net.Http;
using System.Text;
using System.Text.Json;

namespace Jobows;

/// <summary>
/// Jobstick, the built-in work and career assistant: a chat window whose whole conversation is
/// sent to the Claude Messages API with each question.
/// </summary>
public class JobstickForm : Form
{
    /// <summary>
    /// Sent as the request's top-level system field on every call, never as a turn in
    /// _conversation.
    /// </summary>
    private const string SystemPrompt =
        "You are Jobstick, the AI assistant built into Jobows, a job-focused desktop. Help the user with "
        + "work and career questions: job searching, resumes, interviews, workplace skills and productivity. "
        + "Keep answers short and practical, and steer other topics back to work.";

    /// <summary>
    /// One static client is shared by every Jobstick window, so each question reuses the same
    /// client instead of creating a new one.
    /// </summary>
    private static readonly HttpClient Http = new();

    /// <summary>The turns so far, alternating user and assistant, starting with the user.</summary>
    private readonly List<(string Role, string Content)> _conversation = new();

    private TextBox transcriptBox = null!;
    private TextBox questionBox = null!;
    private Button sendButton = null!;

    public JobstickForm()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        SuspendLayout();
        Text = "Jobstick";
        ClientSize = new Size(544, 480);
        MinimumSize = new Size(420, 360);
        StartPosition = FormStartPosition.CenterParent;
        FormBorderStyle = FormBorderStyle.Sizable;
        BackColor = Color.White;

        transcriptBox = new TextBox
        {
            Name = "transcriptBox",
            Dock = DockStyle.Fill,
            Multiline = true,
            ReadOnly = true,
            ScrollBars = ScrollBars.Vertical,
            BackColor = Color.White,
            Font = new Font("Segoe UI", 10),
        };
        Controls.Add(transcriptBox);

        var inputPanel = new Panel { Dock = DockStyle.Bottom, Size = new Size(ClientSize.Width, 56), BackColor = Color.FromArgb(246, 246, 246) };
        questionBox = new TextBox
        {
            Name = "questionBox",
            Font = new Font("Segoe UI", 10),
            Location = new Point(12, 14),
            Size = new Size(410, 28),
            Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top,
        };
        inputPanel.Controls.Add(questionBox);
        sendButton = new Button
        {
            Name = "sendButton",
            Text = "Send",
            Font = new Font("Segoe UI", 9.5f, FontStyle.Bold),
            FlatStyle = FlatStyle.Flat,
            Location = new Point(432, 11),
            Size = new Size(100, 34),
            Anchor = AnchorStyles.Right | AnchorStyles.Top,
            BackColor = Color.FromArgb(0, 120, 215),
            ForeColor = Color.White,
        };
        sendButton.FlatAppearance.BorderSize = 0;
        sendButton.Click += SendButton_Click;
        inputPanel.Controls.Add(sendButton);
        Controls.Add(inputPanel);
        // Enter in the question box sends too.
        AcceptButton = sendButton;

        var header = new Label
        {
            Text = "🕴️ Jobstick — your work and career assistant",
            Dock = DockStyle.Top,
            Height = 48,
            Font = new Font("Segoe UI", 12, FontStyle.Bold),
            ForeColor = Color.White,
            BackColor = Color.FromArgb(15, 28, 63),
            Padding = new Padding(14, 0, 0, 0),
            TextAlign = ContentAlignment.MiddleLeft,
        };
        Controls.Add(header);
        ActiveControl = questionBox;

        ResumeLayout();
    }

    /// <summary>
    /// Async void event handler: exceptions from the awaited request are caught by the try below
    /// rather than escaping to the form.
    /// </summary>
    private async void SendButton_Click(object? sender, EventArgs e)
    {
        string question = questionBox.Text.Trim();
        // Blank or whitespace-only input does nothing.
        if (question.Length == 0) return;
        string apiKey = JobowsSettings.Instance.ClaudeApiKey;
        // Without a key, nothing is added to the transcript or the conversation.
        if (string.IsNullOrEmpty(apiKey))
        {
            JobowsMessageBox.Show("Add your Claude API key in Settings first.", "Jobstick", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }

        AppendToTranscript("You", question);
        // The user turn must be in _conversation before AskClaudeAsync runs, because that method
        // sends the list as it stands.
        _conversation.Add(("user", question));
        questionBox.Clear();
        // Keeps a second click from starting another request while this one awaits, which would
        // put two user turns in a row.
        sendButton.Enabled = false;
        try
        {
            string reply = await AskClaudeAsync(apiKey);
            _conversation.Add(("assistant", reply));
            AppendToTranscript("Jobstick", reply);
        }
        catch (Exception ex)
        {
            // The unanswered question leaves the conversation, so it can be asked again.
            _conversation.RemoveAt(_conversation.Count - 1);
            questionBox.Text = question;
            AppendToTranscript("⚠️ Error", ex.Message);
        }
        finally
        {
            sendButton.Enabled = true;
            questionBox.Focus();
        }
    }

    /// <summary>
    /// A multiline TextBox breaks lines on Environment.NewLine, so bare \n in replies is converted;
    /// each entry ends with a blank line.
    /// </summary>
    private void AppendToTranscript(string who, string text) =>
        transcriptBox.AppendText($"{who}: {text.Replace("\n", Environment.NewLine)}{Environment.NewLine}{Environment.NewLine}");

    /// <summary>
    /// Posts the whole conversation to the Messages API and returns the reply's text; an error
    /// status throws with the API's own error message.
    /// </summary>
    private async Task<string> AskClaudeAsync(string apiKey)
    {
        // A set, non-empty ANTHROPIC_BASE_URL redirects requests; unset or empty falls back to the
        // public API host.
        string? baseUrl = Environment.GetEnvironmentVariable("ANTHROPIC_BASE_URL");
        if (string.IsNullOrEmpty(baseUrl)) baseUrl = "https://api.anthropic.com";
        string body = JsonSerializer.Serialize(new
        {
            model = "claude-sonnet-4-5",
            max_tokens = 1024,
            system = SystemPrompt,
            messages = _conversation.Select(turn => new { role = turn.Role, content = turn.Content }),
        });
        using var request = new HttpRequestMessage(HttpMethod.Post, baseUrl.TrimEnd('/') + "/v1/messages")
        {
            Content = new StringContent(body, Encoding.UTF8, "application/json"),
        };
        request.Headers.Add("x-api-key", apiKey);
        request.Headers.Add("anthropic-version", "2023-06-01");

        using var response = await Http.SendAsync(request);
        // The body is parsed before the status check so that an error response's message can be
        // read from it.
        using var reply = JsonDocument.Parse(await response.Content.ReadAsStringAsync());
        if (!response.IsSuccessStatusCode)
            throw new HttpRequestException(reply.RootElement.GetProperty("error").GetProperty("message").GetString());
        // Joins the text of every content block of type text, in order; other block types are
        // dropped, and a reply with none gives an empty string.
        return string.Concat(reply.RootElement.GetProperty("content").EnumerateArray()
            .Where(block => block.GetProperty("type").GetString() == "text")
            .Select(block => block.GetProperty("text").GetString()));
    }
}

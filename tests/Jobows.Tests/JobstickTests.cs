/*
 * Tests the Jobstick chat window end to end against a Messages API served over HTTP on a loopback
 * port, which ANTHROPIC_BASE_URL points the app at. The constructor starts the listener and a
 * background Serve loop. For each call, Serve records the API key header, the version header and
 * the JSON body in _requests. It answers with a text reply built from the last question, or with
 * an error body, depending on _status. Tests drive the form through Ask, then check both the
 * transcript and what the listener received.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;

namespace Jobows.Tests;

/// <summary>Jobstick against a Messages API listener that the test runs on 127.0.0.1.</summary>
public sealed class JobstickTests : IDisposable
{
    private readonly HttpListener _listener = new();
    /// <summary>
    /// Requests in arrival order; Serve adds to this on its own thread under a lock, and the tests
    /// read it after the form is done.
    /// </summary>
    private readonly List<(string Key, string Version, JsonElement Body)> _requests = new();
    /// <summary>
    /// HTTP status Serve replies with; 200 gives a text answer, any other value gives an
    /// authentication error body carrying that status.
    /// </summary>
    private int _status = 200;

    public JobstickTests()
    {
        // Port 0 makes the OS choose a free port; the probe is stopped at once so the HttpListener
        // can bind that same port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        _listener.Start();
        Environment.SetEnvironmentVariable("ANTHROPIC_BASE_URL", $"http://127.0.0.1:{port}");
        // Serve is started without being awaited, so the constructor returns while it waits for
        // the first request.
        Task.Run(Serve);
    }

    /// <summary>Answers each question with a text made from it, or with an error when _status says so.</summary>
    private async Task Serve()
    {
        while (_listener.IsListening)
        {
            var context = await _listener.GetContextAsync();
            using var reader = new StreamReader(context.Request.InputStream);
            // Clone detaches the element from its JsonDocument so the stored body stays readable
            // after this iteration.
            var body = JsonDocument.Parse(await reader.ReadToEndAsync()).RootElement.Clone();
            lock (_requests) _requests.Add((context.Request.Headers["x-api-key"], context.Request.Headers["anthropic-version"], body));
            // The question is the last message's content: on the second turn that is "And when?",
            // so the reply text is "Answer to And when?".
            string question = body.GetProperty("messages").EnumerateArray().Last().GetProperty("content").GetString()!;
            object reply = _status == 200
                ? new { type = "message", role = "assistant", content = new[] { new { type = "text", text = $"Answer to {question}" } } }
                : new { type = "error", error = new { type = "authentication_error", message = "invalid x-api-key" } };
            var bytes = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(reply));
            // Status and content type are set before any body bytes are written, since the headers
            // go out with the first write.
            context.Response.StatusCode = _status;
            context.Response.ContentType = "application/json";
            await context.Response.OutputStream.WriteAsync(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }

    public void Dispose() => _listener.Close();

    /// <summary>
    /// Types the question, presses Send, then pumps messages until the transcript contains awaited
    /// or Pump's 10 s default passes; an empty awaited is found at once, so no pumping happens.
    /// </summary>
    private static void Ask(Form jobstick, string question, string awaited)
    {
        Ui.Find<TextBox>(jobstick, "questionBox").Text = question;
        Ui.Press(jobstick, "sendButton");
        Ui.Pump(() => Ui.Find<TextBox>(jobstick, "transcriptBox").Text.Contains(awaited));
    }

    [Fact]
    public void Two_questions_carry_the_whole_conversation_and_both_replies_show()
    {
        Ui.Settings("""{"ClaudeApiKey":"sk-test"}""");
        using var desktop = Ui.Desktop();
        string transcript = "";

        Ui.When("JobstickForm", f =>
        {
            Ask(f, "How do I ask for a raise?", "Answer to How do I ask for a raise?");
            Ask(f, "And when?", "Answer to And when?");
            transcript = Ui.Find<TextBox>(f, "transcriptBox").Text;
            f.Close();
        });
        Ui.Press(desktop, "appButtonJobstick");

        Assert.Contains("Answer to How do I ask for a raise?", transcript);
        Assert.Contains("Answer to And when?", transcript);
        Assert.Equal(2, _requests.Count);
        // The second request must carry the whole conversation: both user turns and the first
        // assistant reply, in order.
        var (key, version, body) = _requests[1];
        Assert.Equal(("sk-test", "2023-06-01"), (key, version));
        Assert.Equal(
            new[] { "user:How do I ask for a raise?", "assistant:Answer to How do I ask for a raise?", "user:And when?" },
            body.GetProperty("messages").EnumerateArray().Select(m => $"{m.GetProperty("role").GetString()}:{m.GetProperty("content").GetString()}"));
        Assert.Equal("claude-sonnet-4-5", body.GetProperty("model").GetString());
    }

    [Fact]
    public void Without_a_key_nothing_is_sent_and_an_error_status_shows_its_message()
    {
        Ui.Settings();
        using var jobstick = new JobstickForm();
        jobstick.Show();
        // The answer is armed before Send so the missing-key message box is answered and its label
        // texts land in said.
        var said = Ui.Answer(DialogResult.OK);
        Ask(jobstick, "Anyone there?", "");
        Assert.Contains(said, t => t.Contains("Claude API key in Settings"));
        Assert.Empty(_requests);

        // The key is set on the live instance without saving, which is what the open form sees.
        JobowsSettings.Instance.ClaudeApiKey = "sk-revoked";
        // From here every request gets a 401 and the error body, whose message the transcript must
        // show.
        _status = 401;
        Ask(jobstick, "Anyone there?", "invalid x-api-key");
        Assert.Contains("invalid x-api-key", Ui.Find<TextBox>(jobstick, "transcriptBox").Text);
        // After the failed call the question stays in its box and Send is enabled again.
        Assert.Equal("Anyone there?", Ui.Find<TextBox>(jobstick, "questionBox").Text);
        Assert.True(Ui.Find<Button>(jobstick, "sendButton").Enabled);
    }
}

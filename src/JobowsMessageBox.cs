/*
 * Replaces the standard message box with a borderless dialog built in code. It has a coloured
 * header with an icon symbol and caption, a word-wrapped message whose measured height sets the
 * form height, and a grey footer of right-aligned buttons. The shorter overloads fill in no icon,
 * an OK button and a first-button default. The full overload builds the form, shows it modally
 * over the active form when there is one, and disposes it on return. The result is the
 * DialogResult of the button pressed, since each button carries its own.
 */
using System.Windows.Forms;

namespace Jobows;

public static class JobowsMessageBox
{
    public static DialogResult Show(string text)
        => Show(text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);

    public static DialogResult Show(string text, string caption)
        => Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);

    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        => Show(text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);

    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        => Show(text, caption, buttons, icon, MessageBoxDefaultButton.Button1);

    public static DialogResult Show(
        string text,
        string caption,
        MessageBoxButtons buttons,
        MessageBoxIcon icon,
        MessageBoxDefaultButton defaultButton)
    {
        using JobowsMessageBoxForm form = new(text, caption, buttons, icon, defaultButton);
        // Form.ActiveForm is null when no window of the application is active, and the dialog is
        // then shown without an owner.
        Form? owner = Form.ActiveForm;
        return owner is not null && owner != form ? form.ShowDialog(owner) : form.ShowDialog();
    }
}

internal class JobowsMessageBoxForm : Form
{
    private const int BoxWidth = 400;

    public JobowsMessageBoxForm(
        string text,
        string caption,
        MessageBoxButtons buttons,
        MessageBoxIcon icon,
        MessageBoxDefaultButton defaultButton)
    {
        FormBorderStyle = FormBorderStyle.None;
        StartPosition = FormStartPosition.CenterParent;
        BackColor = Color.White;
        ShowInTaskbar = false;
        Padding = new Padding(1);

        var (symbol, color) = IconStyle(icon);
        Panel headerPanel = new()
        {
            Dock = DockStyle.Top,
            Height = 54,
            BackColor = color
        };
        Controls.Add(headerPanel);
        headerPanel.Controls.Add(new Label
        {
            Text = symbol,
            Font = new Font("Segoe UI Emoji", 16f),
            ForeColor = Color.White,
            Location = new Point(16, 8),
            Size = new Size(38, 38),
            TextAlign = ContentAlignment.MiddleCenter
        });
        headerPanel.Controls.Add(new Label
        {
            Text = string.IsNullOrEmpty(caption) ? "Jobows" : caption,
            Font = new Font("Segoe UI", 12f, FontStyle.Bold),
            ForeColor = Color.White,
            Location = new Point(58, 0),
            Size = new Size(330, 54),
            TextAlign = ContentAlignment.MiddleLeft
        });

        // This font serves only the measurement and is disposed at the end of the block, so the
        // label gets its own instance.
        using (var font = new Font("Segoe UI", 10f))
        {
            // Text wraps at 340 pixels wide, and the label keeps a minimum height of 40 even for a
            // one-line message.
            Size measured = TextRenderer.MeasureText(text, font, new Size(340, 0), TextFormatFlags.WordBreak);
            int messageHeight = Math.Max(40, measured.Height);

            Label messageLabel = new()
            {
                Text = text,
                Font = new Font("Segoe UI", 10f),
                ForeColor = Color.FromArgb(40, 40, 40),
                Location = new Point(28, 78),
                Size = new Size(340 + 4, messageHeight),
                TextAlign = ContentAlignment.TopLeft
            };
            Controls.Add(messageLabel);

            // The footer follows the measured message, so the form height is 78 + message height +
            // 26 + 60 + 1; it stays one pixel inside the border drawn in Paint, as the padding keeps
            // the docked header.
            int footerTop = messageLabel.Bottom + 26;
            Panel footerPanel = new()
            {
                Location = new Point(1, footerTop),
                Size = new Size(BoxWidth - 2, 60),
                BackColor = Color.FromArgb(246, 246, 246)
            };
            Controls.Add(footerPanel);

            var buttonDefs = GetButtons(buttons);
            const int buttonWidth = 100;
            const int buttonHeight = 34;
            const int buttonSpacing = 10;
            int totalWidth = buttonDefs.Count * buttonWidth + (buttonDefs.Count - 1) * buttonSpacing;
            // Buttons are right-aligned in footer coordinates. For two buttons the total width is
            // 2×100 + 10 = 210, so they sit at x 166 and 276 and end at 376. A y of 13 centres the
            // 34-pixel buttons in the 60-pixel footer.
            int startX = BoxWidth - 24 - totalWidth;

            Button? defaultBtn = null;
            for (int i = 0; i < buttonDefs.Count; i++)
            {
                var (label, result, isPrimary) = buttonDefs[i];
                Button b = new()
                {
                    Text = label,
                    Size = new Size(buttonWidth, buttonHeight),
                    Location = new Point(startX + i * (buttonWidth + buttonSpacing), 13),
                    FlatStyle = FlatStyle.Flat,
                    Font = new Font("Segoe UI", 9.5f, isPrimary ? FontStyle.Bold : FontStyle.Regular),
                    BackColor = isPrimary ? Color.FromArgb(0, 120, 215) : Color.White,
                    ForeColor = isPrimary ? Color.White : Color.FromArgb(40, 40, 40),
                    DialogResult = result
                };
                b.FlatAppearance.BorderColor = isPrimary ? Color.FromArgb(0, 120, 215) : Color.FromArgb(200, 200, 200);
                b.FlatAppearance.BorderSize = 1;
                footerPanel.Controls.Add(b);

                // The default is chosen by position, not by the primary style: for
                // AbortRetryIgnore with Button1 the default is Abort, even though Retry is drawn
                // as the primary button.
                bool isDefaultByConstant = (defaultButton == MessageBoxDefaultButton.Button1 && i == 0)
                                           || (defaultButton == MessageBoxDefaultButton.Button2 && i == 1)
                                           || (defaultButton == MessageBoxDefaultButton.Button3 && i == 2);
                if (isDefaultByConstant)
                {
                    defaultBtn = b;
                }
                // Escape maps to a button only when the set has a Cancel entry, so with YesNo or
                // OK no CancelButton is set.
                if (result == DialogResult.Cancel)
                {
                    CancelButton = b;
                }
            }

            // A default index past the end of the list, such as Button3 with OKCancel, leaves
            // defaultBtn null, so the first button added is used instead.
            if (defaultBtn is null)
            {
                defaultBtn = footerPanel.Controls.OfType<Button>().FirstOrDefault();
            }

            if (defaultBtn is not null)
            {
                AcceptButton = defaultBtn;
            }

            ClientSize = new Size(BoxWidth, footerPanel.Bottom + 1);

            // The border is drawn in the one-pixel padding ring left around the docked header and
            // the inset footer.
            Paint += (_, e) =>
            {
                using var pen = new Pen(Color.FromArgb(180, 180, 180), 1f);
                e.Graphics.DrawRectangle(pen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            };
            // Focus is set once the form is shown, when the button can take it.
            Shown += (_, _) => defaultBtn?.Focus();
        }
    }

    /// <summary>
    /// Maps an icon to its header symbol and colour; None and any unlisted value get the fallback
    /// symbol on a dark header.
    /// </summary>
    private static (string Symbol, Color Color) IconStyle(MessageBoxIcon icon) => icon switch
    {
        MessageBoxIcon.Error => ("⛔", Color.FromArgb(196, 43, 28)),
        MessageBoxIcon.Warning => ("⚠️", Color.FromArgb(210, 130, 20)),
        MessageBoxIcon.Question => ("❓", Color.FromArgb(0, 120, 215)),
        MessageBoxIcon.Information => ("ℹ️", Color.FromArgb(0, 120, 215)),
        _ => ("🏢", Color.FromArgb(15, 28, 63))
    };

    /// <summary>
    /// Lists the buttons left to right and flags the one drawn as primary. OK and any unlisted
    /// value, such as CancelTryContinue, give a single OK button.
    /// </summary>
    private static List<(string Label, DialogResult Result, bool Primary)> GetButtons(MessageBoxButtons buttons) => buttons switch
    {
        MessageBoxButtons.OKCancel => new List<(string, DialogResult, bool)> { ("OK", DialogResult.OK, true), ("Cancel", DialogResult.Cancel, false) },
        MessageBoxButtons.YesNo => new List<(string, DialogResult, bool)> { ("Yes", DialogResult.Yes, true), ("No", DialogResult.No, false) },
        MessageBoxButtons.YesNoCancel => new List<(string, DialogResult, bool)> { ("Yes", DialogResult.Yes, true), ("No", DialogResult.No, false), ("Cancel", DialogResult.Cancel, false) },
        MessageBoxButtons.RetryCancel => new List<(string, DialogResult, bool)> { ("Retry", DialogResult.Retry, true), ("Cancel", DialogResult.Cancel, false) },
        MessageBoxButtons.AbortRetryIgnore => new List<(string, DialogResult, bool)> { ("Abort", DialogResult.Abort, false), ("Retry", DialogResult.Retry, true), ("Ignore", DialogResult.Ignore, false) },
        _ => new List<(string, DialogResult, bool)> { ("OK", DialogResult.OK, true) }
    };
}

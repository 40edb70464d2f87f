/*
 * Editable text area for one FilePage, filled with the file's contents when the file exists and
 * empty otherwise. It intercepts one window message to insert clipboard text with normalized line
 * endings, and swallows the Ctrl+F key press.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

public class TextEditorTextBox : TextBox
{
    private TextEditor textEditor;
    private TextEditorPanel textEditorPanel;
    private FilePage filePage;
    public TextEditor TextEditor { get { return this.textEditor; } }
    public TextEditorPanel TextEditorPanel { get { return this.textEditorPanel; } }
    public FilePage FilePage { get { return this.filePage; } }
    public TextEditorTextBox(FilePage filePage)
    {
        this.filePage = filePage;
        this.textEditorPanel = filePage.TextEditorPanel;
        this.textEditor = textEditorPanel.TextEditor;
        this.Dock = DockStyle.Fill;
        this.Font = new Font("Consolas", 10.0f);
        this.BorderStyle = BorderStyle.None;
        this.Multiline = true;
        this.AcceptsReturn = true;
        this.WordWrap = true;
        this.ScrollBars = ScrollBars.Both;
        this.AcceptsTab = true;
        if (filePage.FileInfo.Exists)
        {
            this.Text = File.ReadAllText(filePage.FileInfo.FullName);
        }
    }
    protected override void WndProc(ref Message m)
    {
        // This message is not passed to the base handler, so the control's own insertion does not
        // also run.
        if (m.Msg == 0x0302)
        {
            // Endings are first collapsed to \n and then expanded to \r\n, so "a\rb\r\nc" becomes
            // "a\r\nb\r\nc" without doubling the existing pair.
            this.SelectedText = Clipboard.GetText().Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "\r\n");
        }
        else
        {
            base.WndProc(ref m);
        }
    }
    protected override void OnKeyDown(KeyEventArgs e)
    {
        if (e.Control && e.KeyCode == Keys.F)
        {
            e.SuppressKeyPress = true;
        }
    }
}

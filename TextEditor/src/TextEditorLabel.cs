/*
 * Tab header for one FilePage: it shows the file name, sizes itself to the text and highlights
 * while its file is selected. A left click selects the file via the editor, which reaches the
 * panel's FilePageSelected so every label recolors; a rename repoints its FilePage and refreshes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

public class TextEditorLabel : Label
{
    private TextEditor textEditor;
    private TextEditorPanel textEditorPanel;
    private FilePage filePage;
    public TextEditor TextEditor { get { return this.textEditor; } }
    public TextEditorPanel TextEditorPanel { get { return this.textEditorPanel; } }
    public FilePage FilePage { get { return this.filePage; } }
    public TextEditorLabel(FilePage filePage)
    {
        this.filePage = filePage;
        this.textEditorPanel = this.filePage.TextEditorPanel;
        this.textEditor = this.textEditorPanel.TextEditor;
        this.Font = new Font("Consolas", 10.0f);
        this.TextAlign = ContentAlignment.MiddleCenter;
        this.UpdateLayout();
        this.textEditor.FileInfoReplaced += delegate (FileInfo oldFileInfo, FileInfo fileInfo)
        {
            if (oldFileInfo == filePage.FileInfo)
            {
                filePage.FileInfo = fileInfo;
                this.UpdateLayout();
            }
        };
        this.textEditorPanel.FilePageSelected += OnFilePageSelected;
        this.MouseClick += delegate (object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.textEditor.SelectFileInfo(filePage.FileInfo);
            }
        };
    }
    protected override void OnSizeChanged(EventArgs e)
    {
        // Reimposes the text-based width whenever something else resizes the label, such as the
        // strip setting its Height.
        this.Width = TextRenderer.MeasureText(this.Text, this.Font).Width + 64;
        base.OnSizeChanged(e);
    }
    public void UpdateLayout()
    {
        this.Text = filePage.FileInfo.Name;
        // Adds 64 pixels of padding to the measured text; a name measuring 40 pixels gives a
        // 104-pixel tab.
        this.Width = TextRenderer.MeasureText(this.Text, this.Font).Width + 64;
        // SelectedFileInfo is set before the selection events reach this label, so the comparison
        // sees the new choice.
        if (filePage.FileInfo == textEditor.SelectedFileInfo)
        {
            this.BackColor = Color.FromArgb(3, 138, 126);
            this.ForeColor = Color.White;
        }
        else
        {
            this.BackColor = Color.White;
            this.ForeColor = Color.Black;
        }
    }
    private void OnFilePageSelected(FilePage filePage)
    {
        UpdateLayout();
    }
}

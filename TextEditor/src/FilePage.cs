/*
 * Bundles one open file with its tab label and text box, plus the panel and editor they belong to.
 * FileInfo is settable so a rename can retarget the page without rebuilding its controls.
 */
using System.IO;

public class FilePage
{
    private TextEditor textEditor;
    private TextEditorPanel textEditorPanel;
    private FileInfo fileInfo;
    private TextEditorLabel textEditorLabel;
    private TextEditorTextBox textEditorTextBox;
    public TextEditor TextEditor { get { return textEditor; } }
    public TextEditorPanel TextEditorPanel { get { return textEditorPanel; } }
    public FileInfo FileInfo { get { return fileInfo; } set { fileInfo = value; } }
    public TextEditorLabel TextEditorLabel { get { return textEditorLabel; } }
    public TextEditorTextBox TextEditorTextBox { get { return textEditorTextBox; } }
    public FilePage(TextEditorPanel textEditorPanel, FileInfo fileInfo)
    {
        this.textEditorPanel = textEditorPanel;
        this.fileInfo = fileInfo;
        this.textEditor = textEditorPanel.TextEditor;
        // Fields are set first because the label and text box constructors read this page's panel
        // and FileInfo.
        this.textEditorLabel = new TextEditorLabel(this);
        this.textEditorTextBox = new TextEditorTextBox(this);
    }
}

/*
 * Shows only the selected page's text box, rebuilding its contents whenever a page is added,
 * removed or selected.
 */
using System.Windows.Forms;

public class TextEditorTextBoxPanel : Panel
{
    private TextEditor textEditor;
    private TextEditorPanel textEditorPanel;
    public TextEditorTextBoxPanel(TextEditorPanel textEditorPanel)
    {
        this.textEditorPanel = textEditorPanel;
        this.textEditor = textEditorPanel.TextEditor;
        this.textEditorPanel.FilePageAdded += OnFilePageAdded;
        this.textEditorPanel.FilePageRemoved += OnFilePageRemoved;
        this.textEditorPanel.FilePageSelected += OnFilePageSelected;
    }
    private void OnFilePageAdded(FilePage filePage)
    {
        UpdateLayout();
    }
    private void OnFilePageRemoved(FilePage filePage)
    {
        UpdateLayout();
    }
    private void OnFilePageSelected(FilePage filePage)
    {
        UpdateLayout();
    }
    private void UpdateLayout()
    {
        // Clearing first removes the box shown before; with no selected page the panel stays
        // empty.
        this.Controls.Clear();
        if (textEditorPanel.SelectedFilePage != null)
        {
            TextBox textBox = textEditorPanel.SelectedFilePage.TextEditorTextBox;
            this.Controls.Add(textBox);
            // Every rebuild puts the caret at the start with nothing selected, including when an
            // unrelated page is added or removed.
            textBox.SelectionStart = 0;
            textBox.SelectionLength = 0;
        }
    }
}

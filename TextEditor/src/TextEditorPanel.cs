/*
 * View of the editor's open files: it turns each FileInfo event from TextEditor into a FilePage,
 * keeps the page list and selected page, and raises its own page events for the tab strip, the
 * text box panel and the labels. The strip sits on top at a fixed 32-pixel height and the text
 * area fills the rest.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

public class TextEditorPanel : Panel
{
    private TextEditor textEditor;
    private List<FilePage> filePages;
    private FilePage selectedFilePage;
    private TextEditorLabelPanel textEditorLabelPanel;
    private TextEditorTextBoxPanel textEditorTextBoxPanel;
    public TextEditor TextEditor { get { return textEditor; } }
    public List<FilePage> FilePages { get { return filePages; } }
    public FilePage SelectedFilePage { get { return selectedFilePage; } }
    public TextEditorLabelPanel TextEditorLabelPanel { get { return textEditorLabelPanel; } }
    public TextEditorTextBoxPanel TextEditorTextBoxPanel { get { return textEditorTextBoxPanel; } }
    public event Action<FilePage> FilePageAdded;
    public event Action<FilePage> FilePageRemoved;
    public event Action<FilePage> FilePageSelected;
    public TextEditorPanel(TextEditor textEditor)
    {
        this.textEditor = textEditor;
        this.filePages = new List<FilePage>();
        this.selectedFilePage = null;
        // The child panels are built before UpdateLayout, which dereferences both, and before the
        // editor subscriptions, so they hear every page event.
        this.textEditorLabelPanel = new TextEditorLabelPanel(this);
        this.textEditorTextBoxPanel = new TextEditorTextBoxPanel(this);
        this.BackColor = Color.FromArgb(200, 200, 200);
        this.Controls.Add(textEditorLabelPanel);
        this.Controls.Add(textEditorTextBoxPanel);
        UpdateLayout();
        textEditor.FileInfoAdded += OnTextEditorFileInfoAdded;
        textEditor.FileInfoRemoved += OnTextEditorFileInfoRemoved;
        textEditor.FileInfoSelected += OnTextEditorFileInfoSelected;
    }
    protected override void OnSizeChanged(EventArgs e)
    {
        UpdateLayout();
    }
    private void UpdateLayout()
    {
        textEditorLabelPanel.Location = new Point(0, 0);
        // Example: an 800 by 600 panel gives a strip of 800 by 32 and a text area at y 32 sized
        // 800 by 568.
        textEditorLabelPanel.Size = new Size(this.Width, 32);
        textEditorTextBoxPanel.Location = new Point(0, textEditorLabelPanel.Height);
        textEditorTextBoxPanel.Size = new Size(this.Width, this.Height - textEditorTextBoxPanel.Location.Y);
    }
    public void AddFilePage(FilePage filePage)
    {
        // Duplicates are ignored and raise no event.
        if (!filePages.Contains(filePage))
        {
            filePages.Add(filePage);
            if (FilePageAdded != null)
            {
                FilePageAdded(filePage);
            }
        }
    }
    public void RemoveFilePage(FilePage filePage)
    {
        if (filePages.Contains(filePage))
        {
            filePages.Remove(filePage);
            if (FilePageRemoved != null)
            {
                FilePageRemoved(filePage);
            }
        }
    }
    public void SelectFilePage(FilePage filePage)
    {
        // Null clears the selected page, which leaves the text box panel empty.
        if (filePage == null || filePages.Contains(filePage))
        {
            selectedFilePage = filePage;
            if (FilePageSelected != null)
            {
                FilePageSelected(filePage);
            }
        }
    }
    private void OnTextEditorFileInfoAdded(FileInfo fileInfo)
    {
        AddFilePage(new FilePage(this, fileInfo));
    }
    private void OnTextEditorFileInfoRemoved(FileInfo fileInfo)
    {
        // If no page matches, FindFilePage gives null and RemoveFilePage does nothing.
        RemoveFilePage(FindFilePage(fileInfo));
    }
    private void OnTextEditorFileInfoSelected(FileInfo fileInfo)
    {
        // A null or unmatched FileInfo selects no page.
        SelectFilePage(FindFilePage(fileInfo));
    }
    /// <summary>
    /// Linear search by reference on FilePage.FileInfo, returning the first match or null.
    /// </summary>
    public FilePage FindFilePage(FileInfo fileInfo)
    {
        foreach (FilePage filePage in filePages)
        {
            if (filePage.FileInfo == fileInfo)
            {
                return filePage;
            }
        }
        return null;
    }
}

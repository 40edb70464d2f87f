/*
 * Tab strip that lays out each page's label side by side in FilePages order, shifted by a scroll
 * offset that the mouse wheel changes. Adds, removes, selections and renames all rebuild it.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;

public class TextEditorLabelPanel : Panel
{
    private TextEditor textEditor;
    private TextEditorPanel textEditorPanel;
    /// <summary>
    /// Horizontal scroll in pixels, kept by OnMouseWheel between Width minus the total label width
    /// and zero.
    /// </summary>
    private int offset;
    public TextEditorLabelPanel(TextEditorPanel textEditorPanel)
    {
        this.textEditorPanel = textEditorPanel;
        this.textEditor = textEditorPanel.TextEditor;
        this.offset = 0;
        this.textEditorPanel.FilePageAdded += OnFilePageAdded;
        this.textEditorPanel.FilePageRemoved += OnFilePageRemoved;
        this.textEditorPanel.FilePageSelected += OnFilePageSelected;
    }
    protected override void OnMouseWheel(MouseEventArgs e)
    {
        int lastOffset = offset;
        // Each notch moves half the wheel delta. With labels totalling 500 pixels in a 300-pixel
        // strip, a -120 delta moves to -60 and the floor is -200; if everything fits, the offset
        // stays 0.
        offset += e.Delta / 2;
        int totalWidth = 0;
        foreach (Control label in Controls)
        {
            totalWidth += label.Width;
        }
        if (offset > 0)
        {
            offset = 0;
        }
        if (offset < this.Width - totalWidth)
        {
            offset = this.Width - totalWidth;
        }
        if (totalWidth <= this.Width)
        {
            offset = 0;
        }
        if (offset != lastOffset)
        {
            UpdateLayout();
        }
    }
    private void OnFilePageAdded(FilePage filePage)
    {
        UpdateLayout();
        // The label takes the new FileInfo and resizes itself first on a rename, because its
        // handler was added earlier, so this layout sees the new width.
        textEditor.FileInfoReplaced += delegate (FileInfo oldFileInfo, FileInfo fileInfo)
        {
            if (filePage.FileInfo == fileInfo)
            {
                UpdateLayout();
            }
        };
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
        // Controls is cleared and refilled on every call, so labels of removed pages drop out and
        // the order always follows FilePages.
        Controls.Clear();
        int width = 0;
        foreach (FilePage filePage in textEditorPanel.FilePages)
        {
            TextEditorLabel label = filePage.TextEditorLabel;
            label.Location = new Point(width + offset, 0);
            label.Height = this.Height;
            width += label.Width;
            this.Controls.Add(label);
        }
    }
}

/*
 * Menu command that runs Program.SaveAs on a file, enabled only while it has a file to act on.
 */
using System;
using System.IO;
using System.Windows.Forms;

public class SaveAsToolStripMenuItem : ToolStripMenuItem
{
    /// <summary>
    /// Follows the selection: clicks save the file selected at click time, and FileInfoSelected
    /// updates Enabled. Program.textEditor must already exist.
    /// </summary>
    public SaveAsToolStripMenuItem() : base("Save As")
    {
        this.Enabled = Program.textEditor.SelectedFileInfo != null;
        this.Click += delegate (object sender, EventArgs e)
        {
            Program.SaveAs(Program.textEditor.SelectedFileInfo);
        };
        Program.textEditor.FileInfoSelected += delegate (FileInfo fileInfo)
        {
            this.Enabled = fileInfo != null;
        };
    }
    /// <summary>
    /// Bound to one FileInfo captured at construction; every click saves that same file.
    /// </summary>
    public SaveAsToolStripMenuItem(FileInfo fileInfo) : base("Save As")
    {
        this.Enabled = fileInfo != null;
        this.Click += delegate (object sender, EventArgs e)
        {
            Program.SaveAs(fileInfo);
        };
        Program.textEditor.FileInfoReplaced += delegate (FileInfo oldFileInfo, FileInfo newFileInfo)
        {
            if (oldFileInfo == fileInfo)
            {
                this.Enabled = fileInfo != null;
            }
        };
    }
}

/*
 * Menu command that closes a file through Program.Close, enabled only while it has a file to act
 * on.
 */
using System;
using System.IO;
using System.Windows.Forms;

public class CloseToolStripMenuItem : ToolStripMenuItem
{
    /// <summary>
    /// Follows the selection: clicks close the file selected at click time, and FileInfoSelected
    /// updates Enabled. Program.textEditor must already exist.
    /// </summary>
    public CloseToolStripMenuItem() : base("Close")
    {
        this.Enabled = Program.textEditor.SelectedFileInfo != null;
        this.Click += delegate (object sender, EventArgs e)
        {
            Program.Close(Program.textEditor.SelectedFileInfo);
        };
        Program.textEditor.FileInfoSelected += delegate (FileInfo fileInfo)
        {
            this.Enabled = fileInfo != null;
        };
    }
    /// <summary>
    /// Bound to one FileInfo captured at construction; every click closes that same file.
    /// </summary>
    public CloseToolStripMenuItem(FileInfo fileInfo) : base("Close")
    {
        this.Enabled = fileInfo != null;
        this.Click += delegate (object sender, EventArgs e)
        {
            Program.Close(fileInfo);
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

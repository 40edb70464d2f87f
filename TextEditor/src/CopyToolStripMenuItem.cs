/*
 * Edit command bound to Ctrl+C that hands copying to Program.Copy, whether clicked or triggered by
 * the shortcut.
 */
using System;
using System.Windows.Forms;

public class CopyToolStripMenuItem : ToolStripMenuItem
{
    public CopyToolStripMenuItem() : base("Copy")
    {
        this.ShortcutKeys = Keys.C | Keys.Control;
        this.Click += delegate (object sender, EventArgs e)
        {
            Program.Copy();
        };
    }
}

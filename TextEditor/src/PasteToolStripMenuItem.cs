/*
 * Edit command bound to Ctrl+V that hands pasting to Program.Paste, whether clicked or triggered
 * by the shortcut.
 */
using System;
using System.Windows.Forms;

public class PasteToolStripMenuItem : ToolStripMenuItem
{
    public PasteToolStripMenuItem() : base("Paste")
    {
        this.ShortcutKeys = Keys.V | Keys.Control;
        this.Click += delegate (object sender, EventArgs e)
        {
            Program.Paste();
        };
    }
}

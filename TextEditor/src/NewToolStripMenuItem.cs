/*
 * Menu command that passes Program.New a fresh FileInfo for the relative path Untitled on every
 * click.
 */
using System;
using System.IO;
using System.Windows.Forms;

public class NewToolStripMenuItem : ToolStripMenuItem
{
    public NewToolStripMenuItem() : base("New")
    {
        this.Click += delegate (object sender, EventArgs e)
        {
            Program.New(new FileInfo("Untitled"));
        };
    }
}

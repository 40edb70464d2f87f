/*
 * Menu command that leaves opening a file entirely to Program.Open.
 */
using System;
using System.Windows.Forms;

public class OpenToolStripMenuItem : ToolStripMenuItem
{
    public OpenToolStripMenuItem() : base("Open")
    {
        this.Click += delegate (object sender, EventArgs e)
        {
            Program.Open();
        };
    }
}

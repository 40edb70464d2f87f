/*
 * Menu command that passes its click straight to Program.Exit.
 */
using System;
using System.Windows.Forms;

public class ExitToolStripMenuItem : ToolStripMenuItem
{
    public ExitToolStripMenuItem() : base("Exit")
    {
        this.Click += delegate (object sender, EventArgs e)
        {
            Program.Exit();
        };
    }
}

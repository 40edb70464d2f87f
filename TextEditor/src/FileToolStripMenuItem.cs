/*
 * Top-level File menu holding New, Open, Save, Save As, Close and Exit in order.
 */
using System.Windows.Forms;

public class FileToolStripMenuItem : ToolStripMenuItem
{
    public FileToolStripMenuItem() : base("File")
    {
        ((ToolStripDropDownMenu)this.DropDown).ShowImageMargin = false;
        this.DropDownItems.Add(new NewToolStripMenuItem());
        this.DropDownItems.Add(new OpenToolStripMenuItem());
        this.DropDownItems.Add(new SaveToolStripMenuItem());
        // This item and Close read Program.textEditor when constructed, so the menu must be built
        // after it is set.
        this.DropDownItems.Add(new SaveAsToolStripMenuItem());
        this.DropDownItems.Add(new CloseToolStripMenuItem());
        this.DropDownItems.Add(new ExitToolStripMenuItem());
    }
}

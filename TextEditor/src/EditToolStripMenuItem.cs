/*
 * Top-level Edit menu whose drop-down, shown without an image margin, holds Copy then Paste.
 */
using System.Windows.Forms;

public class EditToolStripMenuItem : ToolStripMenuItem
{
    public EditToolStripMenuItem() : base("Edit")
    {
        ((ToolStripDropDownMenu)this.DropDown).ShowImageMargin = false;
        this.DropDownItems.Add(new CopyToolStripMenuItem());
        this.DropDownItems.Add(new PasteToolStripMenuItem());
    }
}

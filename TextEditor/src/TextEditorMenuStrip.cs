/*
 * A menu bar docked along the top, holding the File and Edit menus.
 */
using System.Windows.Forms;

public class TextEditorMenuStrip : MenuStrip
{
	public TextEditorMenuStrip()
	{
		Dock = DockStyle.Top;
		Items.Add(new FileToolStripMenuItem());
		Items.Add(new EditToolStripMenuItem());
	}
}

/*
 * A context menu with no image column beside its items.
 */
using System.Windows.Forms;

public class TextEditorContextMenuStrip : ContextMenuStrip
{
	public TextEditorContextMenuStrip()
	{
		ShowImageMargin = false;
	}
}

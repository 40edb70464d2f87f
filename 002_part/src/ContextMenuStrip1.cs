using System.Windows.Forms;

public class ContextMenuStrip1 : ContextMenuStrip
{
	public ContextMenuStrip1()
	{
		// The items carry no images, so the left image column is hidden.
		ShowImageMargin = false;
	}
}

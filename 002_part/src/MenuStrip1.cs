using System.Windows.Forms;

public class MenuStrip1 : MenuStrip
{
	public MenuStrip1()
	{
		// Docked to the top so it stays above the page area.
		Dock = DockStyle.Top;
		Items.Add(new FileToolStripMenuItem());
		Items.Add(new EditToolStripMenuItem());
	}
}

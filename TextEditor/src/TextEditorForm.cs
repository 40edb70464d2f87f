/*
 * The main window, 512 by 512 pixels, with its icon loaded from the embedded resource
 * TextEditorLogo.ico.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

public class TextEditorForm : Form
{
	public TextEditorForm()
	{
		Icon = new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("TextEditorLogo.ico"));
		Size = new Size(512, 512);
		Text = "Text Editor";
	}
}

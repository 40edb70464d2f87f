/*
 * Builds the Save menu item in two forms: without a file it follows the editor's selection, as
 * used in the main menu; with a file it always saves that file, as used in a page's context menu.
 */
using System;
using System.IO;
using System.Windows.Forms;

public class SaveToolStripMenuItem : ToolStripMenuItem
{
	public SaveToolStripMenuItem() : base("Save")
	{
		Enabled = Program.textEditor.SelectedFileInfo != null && Program.textEditor.SelectedFileInfo.Exists;
		Click += (object sender, EventArgs e) =>
		{
			Program.Save(Program.textEditor.SelectedFileInfo);
		};
		Program.textEditor.FileInfoSelected += fileInfo =>
		{
			Enabled = fileInfo != null && fileInfo.Exists;
		};
	}

	public SaveToolStripMenuItem(FileInfo fileInfo) : base("Save")
	{
		Enabled = fileInfo != null && fileInfo.Exists;
		Click += (object sender, EventArgs e) =>
		{
			Program.Save(fileInfo);
		};
		Program.textEditor.FileInfoReplaced += (oldFileInfo, newFileInfo) =>
		{
			// Only the replacement of its own file makes it check again whether that file exists.
			if (oldFileInfo == fileInfo)
			{
				Enabled = fileInfo != null && fileInfo.Exists;
			}
		};
	}
}

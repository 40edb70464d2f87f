/*
 * Runs the editor as a single instance: each launch first tries to hand its arguments to a running
 * copy over the local named pipe "TextEditor", and opens its own window only when no copy answers.
 * The first copy opens one page, then opens each path it receives on that pipe on the UI thread.
 * Static members hold the one shared model, panel, form and menu, which menu items reach through
 * New, Open, Save, SaveAs, Close, Copy and Paste.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Windows.Forms;

public class Program
{
	/// <summary>
	/// Must be set by Start before any menu item is built, because their constructors read it.
	/// </summary>
	public static TextEditor textEditor;
	static TextEditorPanel textEditorPanel;
	static TextEditorForm form;
	static TextEditorContextMenuStrip contextMenuStrip;

	[STAThread]
	public static void Main(string[] args)
	{
		var namedPipeClientStream = new NamedPipeClientStream(".", "TextEditor");
		try
		{
			// Waits up to 100 ms; a timeout means no copy is listening, so this process becomes
			// the editor, otherwise each argument is sent as one line and the process exits.
			namedPipeClientStream.Connect(100);
			var streamWriter = new StreamWriter(namedPipeClientStream);
			foreach (var arg in args)
			{
				streamWriter.WriteLine(arg);
			}
			streamWriter.Flush();
			streamWriter.Dispose();
			namedPipeClientStream.Dispose();
		}
		catch (TimeoutException)
		{
			Start(args);
		}
	}

	static void Start(string[] args)
	{
		textEditor = new TextEditor();

		textEditorPanel = new TextEditorPanel(textEditor);
		textEditorPanel.Dock = DockStyle.Fill;
		// Subscribed before the first New so that the initial page also gets its right-click menu.
		textEditor.FileInfoAdded += OnTextEditorFileInfoAdded;

		contextMenuStrip = new TextEditorContextMenuStrip();

		// Only the first argument is opened here, while a later launch passes along all of its
		// arguments.
		if (args.Length > 0)
		{
			New(new FileInfo(args[0]));
		}
		else
		{
			New(new FileInfo("Untitled"));
		}

		var thread = new Thread(() =>
		{
			while (true)
			{
				using (var namedPipeServerStream = new NamedPipeServerStream("TextEditor"))
				{
					// Lines are read until the client disposes its end; a fresh server stream then
					// waits for the next launch.
					namedPipeServerStream.WaitForConnection();
					using (var streamReader = new StreamReader(namedPipeServerStream))
					{
						string path;
						while ((path = streamReader.ReadLine()) != null)
						{
							// The pipe thread must not touch controls, so each path is handled on
							// the form's UI thread.
							form.Invoke(new Action(() =>
							{
								var fileInfo = new FileInfo(path);
								textEditor.AddFileInfo(fileInfo);
								textEditor.SelectFileInfo(fileInfo);

								if (form.WindowState == FormWindowState.Minimized)
								{
									form.WindowState = FormWindowState.Normal;
								}

								form.TopMost = true;
								form.Activate();
								form.TopMost = false;
							}));
						}
					}
				}
			}
		});
		// As a background thread it does not keep the process alive once the form closes.
		thread.IsBackground = true;

		form = new TextEditorForm();
		form.Controls.Add(textEditorPanel);
		form.Controls.Add(new TextEditorMenuStrip());
		form.Shown += (sender, e) =>
		{
			// Started only once the form is shown, so the form's handle exists before form.Invoke
			// is called.
			thread.Start();
		};

		Application.Run(form);
	}

	static void OnTextEditorFileInfoAdded(FileInfo fileInfo)
	{
		var filePage = textEditorPanel.FindFilePage(fileInfo);
		if (filePage != null)
		{
			filePage.TextEditorLabel.MouseClick += (sender, e) =>
			{
				if (e.Button == MouseButtons.Right)
				{
					// One shared menu is rebuilt on every right-click so its items act on the file
					// this page holds now, which Save As may have replaced.
					contextMenuStrip.Items.Clear();
					contextMenuStrip.Items.Add(new SaveToolStripMenuItem(filePage.FileInfo));
					contextMenuStrip.Items.Add(new SaveAsToolStripMenuItem(filePage.FileInfo));
					contextMenuStrip.Items.Add(new CloseToolStripMenuItem(filePage.FileInfo));
					contextMenuStrip.Show(filePage.TextEditorLabel, e.Location);
				}
			};
		}
	}

	public static void New(FileInfo fileInfo)
	{
		if (fileInfo != null)
		{
			textEditor.AddFileInfo(fileInfo);
			textEditor.SelectFileInfo(fileInfo);
		}
	}

	public static void Open()
	{
		var openFileDialog = new OpenFileDialog();
		openFileDialog.InitialDirectory = "C:\\Users\\" + Environment.UserName + "\\Documents";
		if (openFileDialog.ShowDialog() == DialogResult.OK)
		{
			New(new FileInfo(openFileDialog.FileName));
		}
	}

	public static void Save(FileInfo fileInfo)
	{
		// A page whose file is not on disk yet, such as Untitled, is not written here; SaveAs
		// creates the file.
		if (fileInfo != null && fileInfo.Exists)
		{
			File.WriteAllText(fileInfo.FullName, textEditorPanel.FindFilePage(fileInfo).TextEditorTextBox.Text);
		}
	}

	public static void SaveAs(FileInfo oldFileInfo)
	{
		if (oldFileInfo != null)
		{
			var saveFileDialog = new SaveFileDialog();
			saveFileDialog.InitialDirectory = "C:\\Users\\" + Environment.UserName + "\\Documents";
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				var newFileInfo = new FileInfo(saveFileDialog.FileName);
				// Written before the replace, so that the new FileInfo first reads the file as
				// existing and Save is enabled for it.
				File.WriteAllText(newFileInfo.FullName, textEditorPanel.FindFilePage(oldFileInfo).TextEditorTextBox.Text);
				textEditor.ReplaceFileInfo(oldFileInfo, newFileInfo);
			}
		}
	}

	public static void Close(FileInfo fileInfo)
	{
		if (fileInfo != null)
		{
			// Taken before removal to pick a neighbour: with A, B, C and B selected, closing B
			// selects A; closing A gives index -1, so index 0, now B, is chosen; closing the last
			// page selects null.
			var oldIndex = textEditor.FileInfos.IndexOf(fileInfo);
			textEditor.RemoveFileInfo(fileInfo);
			if (fileInfo == textEditor.SelectedFileInfo)
			{
				if (textEditor.FileInfos.Count > 0)
				{
					if (InBounds(oldIndex - 1, textEditor.FileInfos.Count))
					{
						textEditor.SelectFileInfo(textEditor.FileInfos[oldIndex - 1]);
					}
					else
					{
						textEditor.SelectFileInfo(textEditor.FileInfos[oldIndex]);
					}
				}
				else
				{
					textEditor.SelectFileInfo(null);
				}
			}
		}
	}

	public static void Exit()
	{
		form.Close();
	}

	public static void Copy()
	{
		if (textEditorPanel.SelectedFilePage != null)
		{
			textEditorPanel.SelectedFilePage.TextEditorTextBox.Copy();
		}
	}

	public static void Paste()
	{
		if (textEditorPanel.SelectedFilePage != null)
		{
			textEditorPanel.SelectedFilePage.TextEditorTextBox.Paste();
		}
	}

	static bool InBounds(int index, int count)
	{
		return index >= 0 && index < count;
	}
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The editor, started once through Program.Main for the whole run, as its listening thread
/// outlives its window. Everything that touches the window runs on its thread.
/// </summary>
static class Editor
{
    public static readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
    public static Form Window;
    public static Thread Thread;

    public static void Start()
    {
        if (Window != null)
        {
            return;
        }
        string path = NewFile("a.txt", "alpha");
        Thread = new Thread(() => Program.Main(new[] { path }));
        Thread.SetApartmentState(ApartmentState.STA);
        Thread.IsBackground = true;
        Thread.Start();
        // The pipe listens once the window is shown; a connection that sends no path waits for it.
        using (var probe = new NamedPipeClientStream(".", "TextEditor"))
        {
            probe.Connect(60000);
        }
        Window = Application.OpenForms[0];
    }

    public static string NewFile(string name, string text)
    {
        string path = Path.Combine(Folder, name);
        File.WriteAllText(path, text);
        return path;
    }

    public static T Ui<T>(Func<T> func)
    {
        return (T)Window.Invoke(func);
    }

    public static void Ui(Action action)
    {
        Window.Invoke(action);
    }

    public static TextEditorPanel EditorPanel
    {
        get { return Ui(() => Window.Controls.OfType<TextEditorPanel>().Single()); }
    }

    public static FilePage Selected
    {
        get { return Ui(() => EditorPanel.SelectedFilePage); }
    }

    public static FilePage Page(string name)
    {
        return Ui(() => EditorPanel.FilePages.Single(p => p.FileInfo.Name == name));
    }

    public static ToolStripMenuItem Item(string menu, string item)
    {
        return Ui(() => Window.Controls.OfType<MenuStrip>().Single().Items.OfType<ToolStripMenuItem>()
            .Single(m => m.Text == menu).DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == item));
    }

    public static void Click(ToolStripItem item)
    {
        Ui(() => item.PerformClick());
    }

    /// <summary>Clicks the item, then answers the file dialog that it opens with the path.</summary>
    public static void ClickAndAnswer(ToolStripItem item, string path)
    {
        Window.BeginInvoke(new Action(item.PerformClick));
        Form dialog = null;
        WaitFor(() => (dialog = Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != Window && f.Visible))) != null);
        Ui(() =>
        {
            dialog.Controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            dialog.Controls.OfType<Button>().Single(b => b.Text == "Open" || b.Text == "Save").PerformClick();
        });
        WaitFor(() => Ui(() => !dialog.Visible));
    }

    /// <summary>Right-clicks the tab and returns the menu item that it shows.</summary>
    public static ToolStripItem TabMenuItem(string name, string item)
    {
        var label = Page(name).TextEditorLabel;
        Call(label, "OnMouseClick", new MouseEventArgs(MouseButtons.Right, 1, 1, 1, 0));
        var menu = (ContextMenuStrip)typeof(Program).GetField("contextMenuStrip", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        return Ui(() =>
        {
            menu.Close();
            return menu.Items.Cast<ToolStripItem>().Single(i => i.Text == item);
        });
    }

    /// <summary>Calls a control's protected handler on the window's thread, as a user's input does.</summary>
    public static void Call(Control control, string method, object argument)
    {
        Ui(() => control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { argument }));
    }

    /// <summary>Waits until the window has painted the colour at this point of the screen.</summary>
    public static void WaitForScreen(Point point, Color color)
    {
        using (var bitmap = new Bitmap(1, 1))
        using (var graphics = Graphics.FromImage(bitmap))
        {
            WaitFor(() =>
            {
                graphics.CopyFromScreen(point, Point.Empty, bitmap.Size);
                return bitmap.GetPixel(0, 0).ToArgb() == color.ToArgb();
            });
        }
    }

    public static void WaitFor(Func<bool> condition)
    {
        for (int i = 0; !condition(); i++)
        {
            Assert.True(i < 600, "timed out");
            Thread.Sleep(100);
        }
    }
}

/// <summary>Runs the editor's tests in the order they are written, so Exit comes last.</summary>
public class InOrder : ITestCaseOrderer
{
    public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> testCases) where T : ITestCase
    {
        return testCases.OrderBy(t => ((IReflectionMethodInfo)t.TestMethod.Method).MethodInfo.MetadataToken);
    }
}

using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static Editor;

[TestCaseOrderer("InOrder", "Tests")]
public class EditorTests
{
    public EditorTests()
    {
        Start();
    }

    [Fact]
    public void Start_ShowsTheWindowWithTheFirstArgumentsFile()
    {
        Assert.Equal("Text Editor", Ui(() => Window.Text));
        Assert.Equal(new Size(512, 512), Ui(() => Window.Size));
        Assert.Equal(new[] { "File", "Edit" }, Ui(() => Window.Controls.OfType<MenuStrip>().Single().Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray()));
        Assert.Equal("a.txt", Ui(() => EditorPanel.FilePages.Single().TextEditorLabel.Text));
        Assert.Equal("alpha", Selected.TextEditorTextBox.Text);
    }

    [Fact]
    public void SecondStart_HandsItsPathsToTheRunningWindow()
    {
        string b = NewFile("b.txt", "bravo"), c = NewFile("c.txt", "charlie");
        var second = new Thread(() => Program.Main(new[] { b, c }));
        second.Start();
        Assert.True(second.Join(60000), "the second start did not end");
        WaitFor(() => Ui(() => EditorPanel.FilePages.Count) == 3);
        Assert.Equal("bravo", Page("b.txt").TextEditorTextBox.Text);
        Assert.Equal("c.txt", Selected.FileInfo.Name);
    }

    [Fact]
    public void New_AddsAnEmptySelectedUntitledPage()
    {
        Click(Item("File", "New"));
        Assert.Equal(4, Ui(() => EditorPanel.FilePages.Count));
        Assert.Equal("Untitled", Selected.TextEditorLabel.Text);
        Assert.Equal("", Selected.TextEditorTextBox.Text);
    }

    [Fact]
    public void Open_LoadsTheChosenFileIntoANewSelectedPage()
    {
        ClickAndAnswer(Item("File", "Open"), NewFile("d.txt", "delta"));
        Assert.Equal("d.txt", Selected.FileInfo.Name);
        Assert.Equal("delta", Selected.TextEditorTextBox.Text);
    }

    [Fact]
    public void Save_WritesTheSelectedPage_AndIsDisabledForAFileNotOnDisk()
    {
        Ui(() => Selected.TextEditorTextBox.Text = "delta 2");
        Click(Item("File", "Save"));
        Assert.Equal("delta 2", File.ReadAllText(Path.Combine(Folder, "d.txt")));
        Ui(() => Program.textEditor.SelectFileInfo(Page("Untitled").FileInfo));
        Assert.False(Ui(() => Item("File", "Save").Enabled));
    }

    [Fact]
    public void SaveAs_WritesTheNewFileAndRenamesTheTab_ThenSaveWritesThere()
    {
        string path = Path.Combine(Folder, "e.txt");
        Ui(() => Selected.TextEditorTextBox.Text = "echo");
        ClickAndAnswer(Item("File", "Save As"), path);
        Assert.Equal("e.txt", Selected.TextEditorLabel.Text);
        Assert.Equal("echo", File.ReadAllText(path));
        Ui(() => Selected.TextEditorTextBox.Text = "echo 2");
        Assert.True(Ui(() => Item("File", "Save").Enabled));
        Click(Item("File", "Save"));
        Assert.Equal("echo 2", File.ReadAllText(path));
    }

    [Fact]
    public void Close_SelectsThePageBefore_ElseAfter_ElseNone()
    {
        Assert.Equal(new[] { "a.txt", "b.txt", "c.txt", "e.txt", "d.txt" }, Ui(() => Program.textEditor.FileInfos.Select(f => f.Name).ToArray()));
        Ui(() => Program.textEditor.SelectFileInfo(Page("c.txt").FileInfo));
        Click(Item("File", "Close"));
        Assert.Equal("b.txt", Selected.FileInfo.Name);
        Ui(() => Program.textEditor.SelectFileInfo(Page("a.txt").FileInfo));
        Click(Item("File", "Close"));
        Assert.Equal("b.txt", Selected.FileInfo.Name);
        Ui(() => Program.textEditor.SelectFileInfo(Page("d.txt").FileInfo));
        Click(Item("File", "Close"));
        Click(Item("File", "Close"));
        Click(Item("File", "Close"));
        Assert.Null(Selected);
        Assert.Equal(0, Ui(() => EditorPanel.FilePages.Count + EditorPanel.TextEditorTextBoxPanel.Controls.Count));
        Assert.False(Ui(() => Item("File", "Close").Enabled));
    }

    [Fact]
    public void Copy_PutsTheSelectedTextOnTheClipboard()
    {
        Ui(() => Program.New(new FileInfo(NewFile("f.txt", "foxtrot"))));
        Ui(() => Selected.TextEditorTextBox.Select(0, 3));
        Click(Item("Edit", "Copy"));
        Assert.Equal("fox", Ui(() => Clipboard.GetText()));
    }

    [Fact]
    public void Paste_InsertsTheClipboardText_AndWmPasteTurnsLineEndsIntoCrLf()
    {
        TextBox box = Selected.TextEditorTextBox;
        Ui(() => { Clipboard.SetText("golf"); box.Text = ""; });
        Click(Item("Edit", "Paste"));
        Assert.Equal("golf", Ui(() => box.Text));
        Ui(() => { Clipboard.SetText("a\r\nb\rc\nd"); box.Text = ""; });
        Call(box, "WndProc", Ui(() => Message.Create(box.Handle, 0x0302, IntPtr.Zero, IntPtr.Zero)));
        Assert.Equal("a\r\nb\r\nc\r\nd", Ui(() => box.Text));
    }

    [Fact]
    public void Tabs_ALeftClickSelectsItsPage_ShownTealWithOnlyItsTextBox()
    {
        Ui(() => Program.New(new FileInfo(NewFile("g.txt", "golf"))));
        TextEditorLabel f = Page("f.txt").TextEditorLabel, g = Page("g.txt").TextEditorLabel;
        Call(f, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
        Assert.Equal("f.txt", Selected.FileInfo.Name);
        Assert.Equal(Color.FromArgb(3, 138, 126).ToArgb(), Ui(() => f.BackColor.ToArgb()));
        Assert.Equal(Color.White.ToArgb(), Ui(() => g.BackColor.ToArgb()));
        Assert.Equal(new Control[] { Selected.TextEditorTextBox }, Ui(() => EditorPanel.TextEditorTextBoxPanel.Controls.Cast<Control>().ToArray()));
        Assert.Equal(Ui(() => TextRenderer.MeasureText("g.txt", g.Font).Width + 64), Ui(() => g.Width));
        Assert.Equal(Ui(() => f.Right), Ui(() => g.Left));
    }

    [Fact]
    public void TabMenu_ActsOnTheTabsFile_AlsoAfterSaveAsRenamedIt()
    {
        ClickAndAnswer(TabMenuItem("g.txt", "Save As"), Path.Combine(Folder, "h.txt"));
        Ui(() => Page("h.txt").TextEditorTextBox.Text = "hotel");
        Click(TabMenuItem("h.txt", "Save"));
        Assert.Equal("hotel", File.ReadAllText(Path.Combine(Folder, "h.txt")));
        ClickAndAnswer(TabMenuItem("h.txt", "Save As"), Path.Combine(Folder, "i.txt"));
        Assert.Equal("hotel", File.ReadAllText(Path.Combine(Folder, "i.txt")));
        Click(TabMenuItem("i.txt", "Close"));
        Assert.Equal(new[] { "f.txt" }, Ui(() => Program.textEditor.FileInfos.Select(f => f.Name).ToArray()));
    }

    [Fact]
    public void TabStrip_IsLaidOutAndPaintedAgainWhenAPageThatIsNotSelectedIsRenamed()
    {
        Ui(() => Program.New(new FileInfo(NewFile("j.txt", "juliett"))));
        ClickAndAnswer(TabMenuItem("f.txt", "Save As"), Path.Combine(Folder, "foxtrot-under-a-much-longer-name.txt"));
        Assert.Equal("j.txt", Selected.FileInfo.Name);
        TextEditorLabel tab = Page("foxtrot-under-a-much-longer-name.txt").TextEditorLabel;
        Assert.Equal(Ui(() => tab.Right), Ui(() => Page("j.txt").TextEditorLabel.Left));
        // The renamed tab paints all of its new width, not only the part its old width covered.
        WaitForScreen(Ui(() => tab.PointToScreen(new Point(tab.Width - 2, 2))), Color.White);
    }

    [Fact]
    public void TabScrolling_ShiftsTheTabsOnlyWhileTheyOverflow_WithinTheFirstAndLastEdges()
    {
        TextEditorLabelPanel strip = Ui(() => EditorPanel.TextEditorLabelPanel);
        Func<MouseEventArgs> wheel = () => new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120);
        Ui(() => Program.Close(Page("foxtrot-under-a-much-longer-name.txt").FileInfo));
        Call(strip, "OnMouseWheel", wheel());
        Assert.Equal(0, Ui(() => Page("j.txt").TextEditorLabel.Left));
        foreach (string name in new[] { "kilo", "lima", "mike", "november", "oscar", "papa" })
        {
            Ui(() => Program.New(new FileInfo(NewFile(name + ".txt", name))));
        }
        Call(strip, "OnMouseWheel", wheel());
        Assert.Equal(-60, Ui(() => Page("j.txt").TextEditorLabel.Left));
        Call(strip, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 240));
        Assert.Equal(0, Ui(() => Page("j.txt").TextEditorLabel.Left));
        for (int i = 0; i < 30; i++)
        {
            Call(strip, "OnMouseWheel", wheel());
        }
        Assert.Equal(Ui(() => strip.Width), Ui(() => Page("papa.txt").TextEditorLabel.Right));
    }

    [Fact]
    public void CtrlF_TypesNothing()
    {
        var e = new KeyEventArgs(Keys.Control | Keys.F);
        Call(Selected.TextEditorTextBox, "OnKeyDown", e);
        Assert.True(e.SuppressKeyPress);
    }

    [Fact]
    public void Exit_ClosesTheWindowAndEndsTheProgram()
    {
        Click(Item("File", "Exit"));
        Assert.True(Editor.Thread.Join(60000), "Program.Main did not return");
        Assert.Empty(Application.OpenForms);
    }
}

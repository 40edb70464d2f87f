extern alias installer;
using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using Xunit;

public class InstallerTests
{
    /// <summary>
    /// Runs Install's steps as it runs them, from a scratch folder, CreateShortcuts aside: its
    /// shortcuts need Windows COM. The test command points HOME, where Mono keeps the registry, at a
    /// scratch folder.
    /// </summary>
    [Fact]
    public void Install_CopiesTheEmbeddedEditor_AndRegistersItsOpenCommand()
    {
        string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        string current = Environment.CurrentDirectory;
        Environment.CurrentDirectory = folder;
        try
        {
            foreach (string step in new[] { "CopyExecutable", "RegisterOpenWith" })
            {
                typeof(installer::Program).GetMethod(step, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            }
        }
        finally
        {
            Environment.CurrentDirectory = current;
        }
        string installed = Path.Combine(folder, "C:/Users/" + Environment.UserName + "/AppData/Local/Programs/AllaTia/TextEditor.exe");
        Assert.Equal(File.ReadAllBytes(typeof(Program).Assembly.Location), File.ReadAllBytes(installed));
        using (RegistryKey command = Registry.CurrentUser.OpenSubKey(@"Software\Classes\Applications\TextEditor.exe\shell\open\command"))
        {
            Assert.Equal("\"C:\\Users\\" + Environment.UserName + "\\AppData\\Local\\Programs\\AllaTia\\TextEditor.exe\" \"%1\"", command.GetValue(""));
        }
        using (RegistryKey openWith = Registry.CurrentUser.OpenSubKey(@"Software\Classes\*\OpenWithList\TextEditor.exe"))
        {
            Assert.NotNull(openWith);
        }
    }
}

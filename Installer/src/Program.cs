using System;

using System.IO;

using System.Reflection;

using Microsoft.Win32;

using System.Windows.Forms;

public class Program {
	public static void Main(string[] args) {
		Install();
		MessageBox.Show("Installation complete.","Text Editor Installer");
	}
	static void Install() {
		CopyExecutable();
		CreateShortcuts();
		RegisterOpenWith();
	}
	static void CopyExecutable() {
		Directory.CreateDirectory("C:/Users/" + Environment.UserName + "/AppData/Local/Programs/AllaTia");
		// This returns null when no resource has this exact name, so CopyTo would then throw.
		Stream resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("TextEditor.exe");
		Stream fileStream = File.Create("C:/Users/" + Environment.UserName + "/AppData/Local/Programs/AllaTia/TextEditor.exe");
		resourceStream.CopyTo(fileStream);
		fileStream.Dispose();
		resourceStream.Dispose();
	}
	static void CreateShortcuts() {
		Directory.CreateDirectory("C:/Users/" + Environment.UserName + "/AppData/Roaming/Microsoft/Windows/Start Menu/Programs/AllaTia");
		Type shellType = Type.GetTypeFromProgID("WScript.Shell");
		// Late-bound COM calls through dynamic need the Microsoft.CSharp runtime binder.
		dynamic shell = Activator.CreateInstance(shellType);
		dynamic startMenuShortcut = shell.CreateShortcut("C:/Users/" + Environment.UserName + "/AppData/Roaming/Microsoft/Windows/Start Menu/Programs/AllaTia/TextEditor.lnk");
		startMenuShortcut.TargetPath = "C:/Users/" + Environment.UserName + "/AppData/Local/Programs/AllaTia/TextEditor.exe";
		startMenuShortcut.Save();
		dynamic desktopShortcut = shell.CreateShortcut("C:/Users/" + Environment.UserName + "/Desktop/TextEditor.lnk");
		desktopShortcut.TargetPath = "C:/Users/" + Environment.UserName + "/AppData/Local/Programs/AllaTia/TextEditor.exe";
		desktopShortcut.Save();
	}
	static void RegisterOpenWith() {
		// The quotes around the path and around %1 keep a path containing spaces together as one
		// program path and one file argument.
		string command = "\"C:\\Users\\" + Environment.UserName + "\\AppData\\Local\\Programs\\AllaTia\\TextEditor.exe\" \"%1\"";
		RegistryKey commandKey = Registry.CurrentUser.CreateSubKey("Software\\Classes\\Applications\\TextEditor.exe\\shell\\open\\command");
		commandKey.SetValue("",command);
		commandKey.Dispose();
		// The empty subkey alone lists the editor under "Open with" for every file type, and it
		// relies on the command registered above.
		RegistryKey openWithKey = Registry.CurrentUser.CreateSubKey("Software\\Classes\\*\\OpenWithList\\TextEditor.exe");
		openWithKey.Dispose();
	}
}

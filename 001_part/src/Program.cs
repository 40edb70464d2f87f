using System;

using System.IO;

using System.Reflection;

using Microsoft.Win32;

using Microsoft.CSharp.RuntimeBinder;

using System.Windows.Forms;

using System.Runtime.CompilerServices;

public class Program {
	public static void Main(string[] args) {
		Install();
		MessageBox.Show("Installation complete.","Text Editor Installer");
	}
	static void Install() {
		PartA();
		PartB();
		PartC();
	}
	static void PartA() {
		Directory.CreateDirectory("C:/Users/" + Environment.UserName + "/AppData/Local/Programs/AllaTia");
		// This returns null when no resource has this exact name, so CopyTo would then throw.
		Stream stream0 = Assembly.GetExecutingAssembly().GetManifestResourceStream("TextEditor.exe");
		Stream stream1 = File.Create("C:/Users/" + Environment.UserName + "/AppData/Local/Programs/AllaTia/TextEditor.exe");
		stream0.CopyTo(stream1);
		stream1.Dispose();
		stream0.Dispose();
	}
	static void PartB() {
		Directory.CreateDirectory("C:/Users/" + Environment.UserName + "/AppData/Roaming/Microsoft/Windows/Start Menu/Programs/AllaTia");
		Type type0 = Type.GetTypeFromProgID("WScript.Shell");
        // Late-bound COM calls through dynamic need the Microsoft.CSharp runtime binder.
        dynamic dynamic0 = Activator.CreateInstance(type0);
        dynamic dynamic1 = dynamic0.CreateShortcut("C:/Users/" + Environment.UserName + "/AppData/Roaming/Microsoft/Windows/Start Menu/Programs/AllaTia/TextEditor.lnk");
        dynamic1.TargetPath = "C:/Users/" + Environment.UserName + "/AppData/Local/Programs/AllaTia/TextEditor.exe";
        dynamic1.Save();
        dynamic dynamic2 = dynamic0.CreateShortcut("C:/Users/" + Environment.UserName + "/Desktop/TextEditor.lnk");
        dynamic2.TargetPath = "C:/Users/" + Environment.UserName + "/AppData/Local/Programs/AllaTia/TextEditor.exe";
        dynamic2.Save();
	}
	static void PartC() {
		// The quotes around the path and around %1 keep a path containing spaces together as one
		// program path and one file argument.
		string string0 = "\"C:\\Users\\" + Environment.UserName + "\\AppData\\Local\\Programs\\AllaTia\\TextEditor.exe\" \"%1\"";
		RegistryKey RegistryKey0 = Registry.CurrentUser.CreateSubKey("Software\\Classes\\Applications\\TextEditor.exe\\shell\\open\\command");
		RegistryKey0.SetValue("",string0);
		RegistryKey0.Dispose();
		// The empty subkey alone lists the editor under "Open with" for every file type, and it
		// relies on the command registered above.
		RegistryKey RegistryKey1 = Registry.CurrentUser.CreateSubKey("Software\\Classes\\*\\OpenWithList\\TextEditor.exe");
		RegistryKey1.Dispose();
	}
}

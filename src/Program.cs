/*
 * Loads the saved settings, builds the main window, opens the ghost folder passed as the first
 * argument if there is one, and runs the message loop until the window closes.
 */
using System;
using System.Windows.Forms;

namespace Satolist
{
	static class Program
	{
		/// <summary>
		/// 設定を読み、引数のゴーストフォルダを開いてメインウィンドウを動かす
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			// ProjectData is filled before any window is created.
			ProjectData.Load(ProjectData.SettingsPath);
			RootWindow root = new RootWindow();
			if (args.Length > 0)
			{
				root.OpenGhost(args[0]);
			}
			Application.Run(root);
		}
	}
}

/*
 * Holds static settings read line by line from a UTF-8 file under the user's application data
 * folder. Every line is offered to both save settings, and also to the newest upload preset once
 * one has started. A line beginning with UploadListItem.NAME_HEAD starts a new preset. After the
 * loop the stored boolean is copied into isDisableListDefault.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Satolist
{
	/// <summary>
	/// 起動時に設定ファイルから読む設定
	/// </summary>
	public static class ProjectData
	{
		public static readonly string SettingsPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Satolist", "settings.txt");

		public static IntSaveSetting autoInsertNextLine = new IntSaveSetting("-autoInsertNextLine", 0);  // イベントの後ろに入れる空行の数
		public static BoolSaveSetting disableListDefault = new BoolSaveSetting("-disableListDefault", false);
		public static bool isDisableListDefault;  // 設定記述のない辞書を管理外にする
		public static List<UploadListItem> uploadSettings = new List<UploadListItem>();  // アップロード先のプリセット

		public static void Load(string path)
		{
			// A missing file leaves the defaults and the current presets untouched; presets are
			// cleared only when the file exists.
			if (!File.Exists(path)) return;
			uploadSettings.Clear();
			foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
			{
				autoInsertNextLine.Load(line);
				disableListDefault.Load(line);
				// IndexOf(...) == 0 means the line starts with the head. The new preset then
				// receives this same line in the next block.
				if (line.IndexOf(UploadListItem.NAME_HEAD) == 0)
				{
					uploadSettings.Add(new UploadListItem());
				}
				// Lines before the first preset head belong to no preset.
				if (uploadSettings.Count > 0)
				{
					uploadSettings[uploadSettings.Count - 1].Load(line);
				}
			}
			isDisableListDefault = disableListDefault.mValue;
		}
	}
}

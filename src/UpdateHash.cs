/*
 * Reads update-list text into a map from file name to md5, and compares one file's md5 across two
 * such lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Satolist
{
	/// <summary>
	/// updates2.dau か updates.txt の、ファイルごとの md5
	/// </summary>
	public class UpdateHash
	{
		public enum FileType
		{
			updates2_dau,  // path\x01md5\x01size=N\x01
			updates_txt,  // file,path\x01md5\x01size=N\x01
		}

		private Dictionary<string, string> mHash = new Dictionary<string, string>();

		public void InitFromMemory(string text, FileType type)
		{
			// The map is never cleared, so a second call merges into it and a repeated name keeps
			// the later md5.
			foreach (string line in text.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
			{
				string entry = line;
				if (type == FileType.updates_txt)
				{
					if (!line.StartsWith("file,")) continue;
					entry = line.Substring("file,".Length);
				}
				string[] items = entry.Split('\u0001');
				if (items.Length > 1) mHash[items[0]] = items[1];
			}
		}

		public void InitFromFile(string path, FileType type)
		{
			InitFromMemory(File.ReadAllText(path, Encoding.UTF8), type);
		}

		// 両方に name があり、md5 が同じなら true
		public static bool Compare(string name, UpdateHash a, UpdateHash b)
		{
			// Names must match exactly, while the md5 text is compared ignoring case; a name
			// missing from either list gives false.
			return a.mHash.ContainsKey(name) && b.mHash.ContainsKey(name) && string.Equals(a.mHash[name], b.mHash[name], StringComparison.OrdinalIgnoreCase);
		}
	}
}

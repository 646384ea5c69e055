/*
 * Reads a comma-separated options file once, when the object is built, and answers whether a
 * "/"-separated relative path carries a given option. Each kept line becomes a string array: the
 * first item is the path pattern and the remaining items are options. HasOption scans these arrays
 * in file order.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Satolist
{
	/// <summary>
	/// developer_options.txt（"相対パス,オプション[,オプション…]"、/ で終わるパスはフォルダ以下すべて）を読む
	/// </summary>
	public class EasyDeveloperOptionsAnalyzer
	{
		private List<string[]> mOptions = new List<string[]>();

		// ファイルがなければオプションなし
		public EasyDeveloperOptionsAnalyzer(string path)
		{
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path, Encoding.GetEncoding("Shift_JIS")))
			{
				string[] items = line.Split(',');
				// A line without a comma splits into one item and is dropped, so blank lines and
				// bare paths carry no options.
				if (items.Length > 1) mOptions.Add(items);
			}
		}

		// relativePath（/ 区切り）に option（nonar、noupdate）がついているか
		public bool HasOption(string relativePath, string option)
		{
			foreach (string[] items in mOptions)
			{
				// A pattern ending in "/" matches every path under it by prefix, so "shell/"
				// matches "shell/master/surface0.png". Any other pattern must equal the path
				// exactly. Items are not trimmed, so "a.txt, nonar" stores " nonar" and does not
				// match "nonar".
				bool match = items[0].EndsWith("/") ? relativePath.StartsWith(items[0]) : relativePath == items[0];
				if (match && items.Skip(1).Contains(option)) return true;
			}
			return false;
		}
	}
}

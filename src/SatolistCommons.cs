/*
 * Helpers for dictionary text: a file wildcard becomes an anchored, case-insensitive regex, and a
 * line loses its ＃ comment or its bracketed spans.
 */
using System.Text.RegularExpressions;

namespace Satolist
{
	public static class SatolistCommons
	{
		// 辞書フォルダ直下の別名
		public const string SATORI_ROOT_FOLDER = "<里々 ルートフォルダ>";

		// "dic*.txt" のようなワイルドカードを、名前全体に合う正規表現にする。Windows と同じく大文字小文字を区別しない
		public static string CreateWildCard(string wildCard)
		{
			// Escaping first keeps dots literal, then the escaped \* and \? turn back into .* and
			// ., so "dic*.txt" becomes (?i)^dic.*\.txt$.
			return "(?i)^" + Regex.Escape(wildCard).Replace("\\*", ".*").Replace("\\?", ".") + "$";
		}

		// ＃ 以降のコメントを除く。φ の直後の ＃ は文字として残す
		public static string GetIgnoreCommentLine(string line)
		{
			for (int i = 0; i < line.Length; i++)
			{
				// A ＃ at index 0 always cuts the line, and the scan continues past φ＃, so "aφ＃b＃c"
				// gives "aφ＃b".
				if (line[i] == '＃' && (i == 0 || line[i - 1] != 'φ'))
				{
					return line.Substring(0, i);
				}
			}
			return line;
		}

		// 「…」と（…）の部分を除く
		public static string GetIgnoreKakko(string line)
		{
			return Regex.Replace(line, "「.*?」|（.*?）", "");
		}
	}
}

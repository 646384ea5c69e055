/*
 * Splits a marked line into its first character, the name up to the first tab, and the text after
 * that tab. IsOperationLine tests whether the first character is one of the five marks.
 */
namespace Satolist
{
	/// <summary>
	/// 記号で始まる行を 記号、名前、タブ以降の条件 に分ける
	/// </summary>
	public class LineOperation
	{
		const string OPERATION_CHARS = "＊＠＞＿＄";

		public char operation;
		public string title;
		public string judge;  // タブがなければ null

		public LineOperation(string line)
		{
			// The line must not be empty, since line[0] throws on "".
			operation = line[0];
			int tab = line.IndexOf('\t');
			if (tab < 0)
			{
				title = line.Substring(1);
			}
			else
			{
				// For "＊OnBoot\tcond" the tab is at index 7, which gives title "OnBoot" and judge
				// "cond".
				title = line.Substring(1, tab - 1);
				judge = line.Substring(tab + 1);
			}
		}

		public static bool IsOperationLine(string line)
		{
			return line.Length > 0 && OPERATION_CHARS.IndexOf(line[0]) >= 0;
		}
	}
}

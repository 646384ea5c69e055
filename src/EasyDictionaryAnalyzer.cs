/*
 * Scans raw dictionary text line by line and collects the lines that start with ＊ or ＠ as labels,
 * keeping the mark and the name before any tab. A label line is skipped when the line before it is
 * the inline-event marker, or when SatoriData.IsNextlineEscape reports that the line before it
 * continues onto it.
 */
using System.Collections.Generic;
using System.IO;

namespace Satolist
{
	/// <summary>
	/// 管理外の辞書の本文から、ラベル（φで続いていない ＊ と ＠ の行）を拾う
	/// </summary>
	public class EasyDictionaryAnalyzer
	{
		public List<string> Labels = new List<string>();  // 記号つきの名前、ファイル順

		public EasyDictionaryAnalyzer(string text, bool isDistinct, SatoriDic dic)
		{
			StringReader reader = new StringReader(text ?? "");
			bool nextLineFinish = false;
			bool inlinePre = false;
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				// Both flags still describe the previous line here; they are updated for the
				// current line only after this test.
				if (!nextLineFinish && !inlinePre && (line.StartsWith("＊") || line.StartsWith("＠")))
				{
					LineOperation lo = new LineOperation(line);
					string label = lo.operation + lo.title;
					// With isDistinct, a repeated label such as "＊OnBoot" is kept only at its
					// first position.
					if (!isDistinct || !Labels.Contains(label))
					{
						Labels.Add(label);
					}
				}
				inlinePre = (line == "＃＃＃インラインイベント");
				nextLineFinish = SatoriData.IsNextlineEscape(line);
			}
		}
	}
}

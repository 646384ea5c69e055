/*
 * Holds one parsed unit of a dictionary: its kind, name, optional condition, body lines and the
 * names those lines reference. It also keeps the owning dictionary and the file names, and both
 * can be reassigned after construction.
 */
using System.Collections.Generic;

namespace Satolist
{
	/// <summary>
	/// 辞書内のひとつのイベント（ヘッダ、文、単語群）
	/// </summary>
	public class SatoriEvent
	{
		public enum TYPE
		{
			HEADER,
			EVENT,
			WORD,
		}

		public TYPE EventType;
		public string Name;
		public string Condition;  // ラベルにタブ部分がなければ null
		public bool Enabled = true;  // 無効化マーカー付きのラベルなら false
		public List<string> Lines = new List<string>();
		public List<SatoriReference> References = new List<SatoriReference>();

		public SatoriDic Dictionary { get; private set; }
		public string FileName { get; private set; }
		public string FileNameN { get; private set; }

		public SatoriEvent(SatoriDic dic)
		{
			Dictionary = dic;
		}

		public void SetParentDictionary(SatoriDic dic)
		{
			Dictionary = dic;
		}

		public void SetFileName(string fileName, string fileNameN)
		{
			FileName = fileName;
			FileNameN = fileNameN;
		}

		public void AddLine(string line)
		{
			Lines.Add(line);
		}

		public bool IsEmpty
		{
			get { return Lines.Count == 0; }
		}

		// 所属する辞書から取り除く
		public void RemoveEvent()
		{
			// This delegates to the owning dictionary, so Dictionary must be non-null here or the
			// call throws NullReferenceException.
			Dictionary.RemoveEvent(this);
		}
	}
}

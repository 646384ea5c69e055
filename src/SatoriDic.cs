/*
 * Holds one dictionary file's state: its paths, flags, settings read from its header, and its
 * ordered event list. It can also keep the file's raw text when the file is unmanaged. Setting
 * isChanged to true drops the cached analyzer, so the next read of unmanagedAnalyzer rebuilds it
 * from unmanagedText. AddEvent places new events next to related ones, and SortEvents groups
 * events by full name.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

namespace Satolist
{
	/// <summary>
	/// さとり辞書
	/// </summary>
	public class SatoriDic
	{
		private bool is_changed_;  // 編集されていない場合はfalse
		/// <summary>
		/// Built lazily by the unmanagedAnalyzer getter and discarded whenever isChanged is set to
		/// true.
		/// </summary>
		private EasyDictionaryAnalyzer unmanaged_analyzer_;

		public string fileName;
		public string fileNameN;  // file name with nick name
		public string folderName;
		public string folderNameN;
		public bool isVisible;
		public int readMode;  // -1: undefined, 0: show, !0: hide
		public string descript;
		public bool isManaged;
		public bool isSatori;  // True: satory, False: else ghost dictionary
		public bool isAutoSort;
		public bool isUploadableMark;

		public string unmanagedText;

		public List<SatoriEvent> eventList;

		public EasyDictionaryAnalyzer unmanagedAnalyzer
		{
			get
			{
				// Gives null for managed or non-Satori dictionaries; otherwise it builds the
				// analyzer once from unmanagedText and reuses it.
				if (isManaged || ! isSatori) return null;

				if (unmanaged_analyzer_ == null)
				{
					unmanaged_analyzer_ = new EasyDictionaryAnalyzer(this.unmanagedText, true, this);
				}
				return unmanaged_analyzer_;
			}
			private set
			{
				unmanaged_analyzer_ = value;
			}
		}

		public bool isChanged
		{
			get { return is_changed_; }
			set
			{
				is_changed_ = value;
				if (is_changed_){
					unmanagedAnalyzer = null;
				}
			}
		}


		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SatoriDic()
		{
			this.eventList = new List<SatoriEvent>();
			// Assigned through the property so the analyzer cache is also cleared; readMode -1
			// means no disable_list setting was read.
			this.isChanged = false;
			this.isManaged = true;
			this.isSatori = true;
			this.isAutoSort = false;
			this.isUploadableMark = false;
			readMode = -1;
			descript = "";
			this.unmanagedAnalyzer = null;
		}

		// すべてのイベントを返す
		public IEnumerable<SatoriEvent> Events
		{
			get
			{
				return eventList;
			}
		}

		// すべてのイベントのNameを返す
		public IEnumerable<string> EventNames
		{
			get
			{
				HashSet<string> ret = new HashSet<string>();
				foreach (var ev in eventList) {
					ret.Add(ev.Name);
				}
				return ret;
			}
		}

		//イベントを削除する
		//変更情報のリセッは行わない。
		public void RemoveEvent(SatoriEvent ev)
		{
			// Marks the dictionary changed even when the event was not in the list.
			eventList.Remove(ev);
			this.isChanged = true;
		}

		// イベント名でイベントのリストを引き出す
		public IEnumerable<SatoriEvent> FindEvent(string name)
		{
			// Lazy filter over eventList, so enumerating it after eventList changes throws.
			return eventList.Where(ev => ev.Name == name);
		}

		// イベントを追加するメソッド
		public void AddEvent(SatoriEvent ev, string upevent = null)
		{
			bool overEvent = false;
			// interstice(隙間)
			int interstice = -1;

			if (upevent != null) {
				// 逆ループによる探査
				for (int i = eventList.Count - 1; i >= 0; --i) {
					if (ev.EventType == eventList[i].EventType
						&& ev.Name == eventList[i].Name) {
						interstice = i + 1;
						break;
					}
				}

				if (interstice == -1) {
					if (upevent == fileNameN) {
						interstice = 0;
					} else {
						for (int i = 0; i < eventList.Count; ++i) {
							if ((!overEvent) && (SatoriKeyword.GetEventFullName(eventList[i]) == upevent)) {
								overEvent = true;
							} else if (overEvent && (SatoriKeyword.GetEventFullName(eventList[i]) != upevent)) {
								interstice = i;
								break;
							}
						}
					}
				}
			}

			if (interstice != -1) {
				eventList.Insert(interstice, ev);
			} else {
				eventList.Add(ev);
			}

			this.isChanged = true;
			ev.SetParentDictionary(this);
		}

		/// <summary>
		/// 辞書内を整列する。
		/// </summary>
		public void SortEvents()
		{
			// イベントフルネームで列挙するKVを作る。
			// 追加用の辞書の作成

			Dictionary<string, List<SatoriEvent>> eventsDictionary
					= new Dictionary<string, List<SatoriEvent>>();
			List<string> fullNameList = new List<string>();

			foreach (SatoriEvent ev in eventList) {
				string eventFullName = SatoriKeyword.GetEventFullName(ev);
				if (!eventsDictionary.ContainsKey(eventFullName)) {
					eventsDictionary.Add(eventFullName, new List<SatoriEvent>());
					fullNameList.Add(eventFullName);
				}
				eventsDictionary[eventFullName].Add(ev);
			}

			eventList.Clear();

			foreach (string fullName in fullNameList) {
				foreach (SatoriEvent ev in eventsDictionary[fullName]) {
					eventList.Add(ev);
				}
			}
		}

		private void AnalyzeTextTask()
		{
			string target = this.unmanagedText;

		}

		private void SetText(string unmanaged_text)
		{

		}

	}  // public class SatoriDic
}

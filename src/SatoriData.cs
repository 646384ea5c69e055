/*
 * Keeps every loaded dictionary file of a project and parses each one line by line into header,
 * talk and word events. It also keeps a name index of those events and writes dictionaries back as
 * Shift_JIS text. AddSatoriDic opens a file and hands the reader to AddSatoriDicInternal, which
 * registers the dictionary under its alias name in satoriFiles and fills its event list. Depending
 * on readMode, the dictionary may then be turned into stored raw text by ManagedToUnManaged, which
 * serializes it through SaveTextStream before removing its events. UpdateEvents rebuilds the name
 * index from visible dictionaries, and OutputData saves only dictionaries flagged as changed.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Linq;
using System.Text;
using System.IO;

namespace Satolist
{
	public class SatoriData
	{
		/// <summary>
		/// Name-to-events index. The parser appends talk and word events here as it reads, whatever
		/// the dictionary's visibility, while UpdateEvents clears it and refills it from visible
		/// dictionaries only.
		/// </summary>
		Dictionary<string, List<SatoriEvent>> satoriDic;
		Dictionary<string, SatoriDic> satoriFiles; // key: fileNameN

		/// <summary>
		/// Both lists get an entry in AddSatoriDic and NewSatoriDic and lose it by value in
		/// ReloadDictionary and DeleteDictionary, so a name loaded twice keeps one copy after a
		/// single removal.
		/// </summary>
		List<string> loadedFiles;  // LoadedFiles.FolderPath + LoadedFiles.FileName
		List<string> loadedFilesN; // LoadedFiles.FolderNameN + LoadedFiles.FileName

		string dir;
		RootWindow root;

		/// <summary>
		/// When true, AddSatoriDic skips the readMode-based switch to unmanaged text, so settings
		/// dictionaries stay parsed.
		/// </summary>
		bool is_settings_file;

		public SatoriData(RootWindow root, bool is_settings_file = false)
		{
			this.satoriDic = new Dictionary<string, List<SatoriEvent>>();
			this.satoriFiles = new Dictionary<string, SatoriDic>();
			this.loadedFiles = new List<string>();
			this.loadedFilesN = new List<string>();

			this.root = root;

			this.is_settings_file = is_settings_file;
		}

		public string Directory
		{
			get { return dir; }
			set { this.dir = value; }
		}

		// すべてのイベントを返す
		public IEnumerable<SatoriEvent> AllEvents
		{
			get
			{
				foreach (var dic in Dictionaries) {
					foreach (var ev in dic.Events) {
						yield return ev;
					}
				}
			}
		}

		// 辞書一覧を列挙子で返す
		public IEnumerable<SatoriDic> Dictionaries
		{
			get
			{
				return satoriFiles.Values;
			}
		}

		// すべてのイベントのNameを返す
		public IEnumerable<string> EventNames
		{
			get
			{
				HashSet<string> ret = new HashSet<string>();
				foreach (var dic in Dictionaries) {
					ret.UnionWith(dic.EventNames);
				}
				return ret;
			}
		}


		// 読み込み済みファイル一覧を文字列型の列挙子で返す
		public IEnumerable<string> LoadedFiles
		{
			get { return loadedFiles; }
		}

		// 読み込み済みファイル一覧（エイリアス表記）を文字列型の列挙子で返す
		public IEnumerable<string> LoadedFilesN
		{
			get { return loadedFilesN; }
		}

		// 与えられた文字列名のイベントを得る
		public IEnumerable<SatoriEvent> FindEvent(string name)
		{
			// Searches each dictionary's own event list rather than the satoriDic index, so hidden
			// dictionaries are searched too; results are produced lazily.
			foreach (var dic in Dictionaries) {
				var evs = dic.FindEvent(name);
				foreach (var ev in evs) {
					yield return ev;
				}
			}
		}

		/// <summary>
		/// Returns the first match in Dictionaries enumeration order, or null when no dictionary
		/// has an event with that name.
		/// </summary>
		public SatoriEvent FindEventFirst(string name)
		{
			foreach(SatoriDic dic in Dictionaries)
			{
				SatoriEvent ret = dic.FindEvent(name).FirstOrDefault();
				if (ret != null) return ret;
			}
			return null;
		}

		/// <summary>
		/// The key is the alias name (folderNameN plus file name, or the bare name for the root
		/// folder); an unknown key gives null.
		/// </summary>
		public SatoriDic FindDictionary(string filenameN)
		{
			if (satoriFiles.ContainsKey(filenameN))
			{
				return satoriFiles[filenameN];
			}

			return null;
		}

		// すべてのイベントを消す
		public void Clear()
		{
			// Only the name index is emptied; satoriFiles and both loaded-file lists are left as
			// they are.
			satoriDic.Clear();
		}

		public void ReloadDictionary(SatoriDic dict)
		{
			// The events are copied into a separate list before RemoveEvent is called on each, so
			// the loop does not enumerate eventList itself while events are removed.
			List<SatoriEvent> events = new List<SatoriEvent>();
			foreach (var e in dict.eventList) {
				events.Add(e);
			}
			foreach (var e in events) {
				e.RemoveEvent();
			}
			satoriFiles.Remove(dict.fileNameN);
			loadedFiles.Remove(dict.fileName);
			loadedFilesN.Remove(dict.fileNameN);
			// Re-reads the file from disk as a normal, non-temporary, managed load through
			// root.satori. It then carries the old visibility over, and rebuilds the index before
			// the tree view is refreshed.
			SatoriDic editDic = root.satori.AddSatoriDic(dict.fileName, dict.folderNameN, false, null, false);
			editDic.isVisible = dict.isVisible;
			UpdateEvents();

			root.eventTree.UpdateList();
		}

		public void DeleteDictionary(SatoriDic dic)
		{
			// The UI views are cleared before the data goes away, so none of them keeps showing
			// events of the removed file.
			root.eventTree.RemoveFileNode(dic.fileNameN);
			root.ClearSearchResult();
			root.reference.ClearList();
			root.eventList.ClearList();
			root.CloseDictionaryEvent(dic, null);
			// Only talk and word events of visible dictionaries were entered in the name index;
			// the header event and hidden dictionaries never were, so they are skipped here.
			foreach (var ev in dic.eventList) {
				if ((ev.EventType == SatoriEvent.TYPE.EVENT || ev.EventType == SatoriEvent.TYPE.WORD) && satoriDic.ContainsKey(ev.Name)) {
					satoriDic[ev.Name].Remove(ev);
				}
			}
			satoriFiles.Remove(dic.fileNameN);
			loadedFiles.Remove(dic.fileName);
			loadedFilesN.Remove(dic.fileNameN);
			// The file is sent to the recycle bin rather than erased, and only error dialogs are
			// shown.
			if (File.Exists(dic.fileName)) {
				Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(
					dic.fileName,
					Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs,
					Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);
			}
		}

		/// <summary>
		/// Compares against each dictionary's full path with exact string equality, so a path
		/// differing only in case or separators does not match.
		/// </summary>
		public bool IsExistFile(string fullPass)
		{
			foreach (var item in satoriFiles) {
				if (fullPass == item.Value.fileName) return true;
			}
			return false;
		}
		/// <summary>
		/// Creates an empty dictionary for a file that has no text yet. It holds one header event
		/// and has isChanged set, so OutputData writes it on the next save.
		/// </summary>
		public SatoriDic NewSatoriDic(string fileName, string folderNameN)
		{
			string fileNameN;
			// The alias is the bare file name in the root folder, otherwise folderNameN prefixed;
			// e.g. folderNameN "sub/" and file "dic01.txt" give "sub/dic01.txt".
			if (folderNameN == SatolistCommons.SATORI_ROOT_FOLDER) {
				fileNameN = Path.GetFileName(fileName);
			} else {
				fileNameN = folderNameN + Path.GetFileName(fileName);
			}

			this.loadedFiles.Add(fileName);
			this.loadedFilesN.Add(fileNameN);
			SatoriDic dic = new SatoriDic();
			dic.fileName = fileName;
			dic.fileNameN = fileNameN;
			dic.folderNameN = folderNameN;
			dic.folderName = new DirectoryInfo(fileName).Parent.FullName;
			dic.isChanged = true;
			dic.isVisible = false;

			SatoriEvent ev = new SatoriEvent(dic);
			ev.SetFileName(dic.fileName, dic.fileNameN);
			ev.EventType = SatoriEvent.TYPE.HEADER;
			dic.eventList.Add(ev);

			// 同じフォルダの表示状態を引き継ぐ
			foreach (var item in satoriFiles) {
				if (item.Value.folderNameN == folderNameN) {
					dic.isVisible = item.Value.isVisible;
					break;
				}
			}

			// File names not matching dic*.txt are kept as unmanaged, non-Satori text; matching
			// names are managed unless isDisableListDefault is set.
			var regex = new Regex(SatolistCommons.CreateWildCard("dic*.txt"));
			if (!regex.IsMatch(Path.GetFileName(fileName))) {
				dic.isManaged = false;
				dic.isSatori = false;
			} else {
				dic.isManaged = !ProjectData.isDisableListDefault;
			}

			// Dictionary.Add throws if another dictionary already uses this alias name.
			this.satoriFiles.Add(dic.fileNameN, dic);
			return dic;
		}
		/// <summary>
		/// Parses the text from sr into dic, or into a new dictionary registered in satoriFiles
		/// when dic is null. Each call adds one new header event first, so lines before the first
		/// label land in it.
		/// </summary>
		public SatoriDic AddSatoriDicInternal(TextReader sr, string fileName, string fileNameN, string folderNameN, bool isTemp = false, SatoriDic dic = null)
		{
			SatoriDic insertDic;

			bool isNew = false;
			if (dic == null) {
				insertDic = new SatoriDic();
				isNew = true;
			} else {
				insertDic = dic;
			}

			// Setting isChanged to true also drops the dictionary's cached unmanaged analyzer.
			if (isTemp) {
				// 一時ファイルからの読み込みは変更ありとして扱う。
				insertDic.isChanged = true;
			}

			// True when the previous line ended with 'φ'; the current line then continues the
			// current event and is never read as a label.
			bool nextLineFinish = false;  // false: nextline not detected  true: nextline detected

			// Set by the inline-event marker line so that the next line is stored as body text
			// even if it starts with ＊ or ＠.
			bool inlinePre = false;  // false: default  true: ここの行はたまたまインラインイベントになった

			if (isNew) {
				insertDic.fileName = fileName;
				insertDic.fileNameN = fileNameN;
				insertDic.folderNameN = folderNameN;

				insertDic.folderName = new DirectoryInfo(fileName).Parent.FullName;

				// 表示データかどうか
				if (insertDic.folderNameN == SatolistCommons.SATORI_ROOT_FOLDER) {
					insertDic.isVisible = (GhostSettings.mCurrent.mLoadedFolder.Contains(SatolistCommons.SATORI_ROOT_FOLDER));
				} else {
					// The folder alias ends with one separator character that is cut off before
					// the lookup, e.g. "sub/" is checked as "sub".
					insertDic.isVisible = GhostSettings.mCurrent.mLoadedFolder.Contains(insertDic.folderNameN.Substring(0, insertDic.folderNameN.Length - 1));
				}

				satoriFiles.Add(insertDic.fileNameN, insertDic);
			}

			// readMode and descript are reset so that only settings lines in this text decide
			// them; isAutoSort is not reset here.
			insertDic.readMode = -1;
			insertDic.descript = "";
			SatoriEvent insertEvent;

			insertEvent = new SatoriEvent(insertDic);
			insertEvent.EventType = SatoriEvent.TYPE.HEADER;
			insertEvent.SetFileName(insertDic.fileName, insertDic.fileNameN);
			insertDic.eventList.Add(insertEvent);

			string str;

			while ((str = sr.ReadLine()) != null) {
				// Empty lines must be handled first, since the label test below reads str[0].
				if (string.IsNullOrEmpty(str)) {
					// 空行なので、その行を読む所属でどうせエスケープ行になる。

					insertEvent.AddLine(str);
					nextLineFinish = IsNextlineEscape(str);
				} else if (str == "＃＃＃インラインイベント") {
					// インラインエスケープ行読み込み。そのまま格納。
					inlinePre = true;
					nextLineFinish = IsNextlineEscape(str);
				} else if (inlinePre) {
					// たまたまインラインイベントになった行。
					inlinePre = false;
					nextLineFinish = IsNextlineEscape(str);
					AnalyzeReference(str, insertEvent);
					insertEvent.AddLine(str);
				} else if (nextLineFinish) {
					// 行エスケープ状態なので、所属して読ませる
					AnalyzeReference(str, insertEvent);
					insertEvent.AddLine(str);
					// 行エスケープ判定
					nextLineFinish = IsNextlineEscape(str);
				} else {
					// ラベル判定
					switch (str[0]) {
						// A ＊ line starts a talk event with title and condition taken from
						// LineOperation. The event is added both to the name index and to this
						// dictionary.
						case '＊':
							// 文イベント
							{
								insertEvent = new SatoriEvent(insertDic);
								insertEvent.EventType = SatoriEvent.TYPE.EVENT;
								LineOperation label = new LineOperation(str);
								insertEvent.Name = label.title;
								insertEvent.Condition = label.judge;
								insertEvent.SetFileName(fileName, insertDic.fileNameN);

								// さとりすと用
								if (insertEvent.Name.IndexOf("さとりすとにより無効化_") == 0) {
									// 名前がマーカーで始まるなら
									insertEvent.Name = insertEvent.Name.Substring("さとりすとにより無効化_".Length);
									insertEvent.Enabled = false;
								}

								//辞書イベントを辞書に登録
								if (!this.satoriDic.ContainsKey(insertEvent.Name)) {
									List<SatoriEvent> eventList
										= new List<SatoriEvent>();
									this.satoriDic.Add(insertEvent.Name, eventList);
								}
								this.satoriDic[insertEvent.Name].Add(insertEvent);
								insertDic.eventList.Add(insertEvent);
							}
							break;

						// A ＠ line starts a word event the same way, but without the
						// disable-prefix handling.
						case '＠':
							// 単語イベント
							{
								insertEvent = new SatoriEvent(insertDic);
								insertEvent.EventType = SatoriEvent.TYPE.WORD;
								LineOperation label = new LineOperation(str);
								insertEvent.Name = label.title;
								insertEvent.Condition = label.judge;
								insertEvent.SetFileName(fileName, insertDic.fileNameN);

								//辞書イベントを辞書に登録
								if (!this.satoriDic.ContainsKey(insertEvent.Name)) {
									List<SatoriEvent> eventList
										= new List<SatoriEvent>();
									this.satoriDic.Add(insertEvent.Name, eventList);
								}
								this.satoriDic[insertEvent.Name].Add(insertEvent);
								insertDic.eventList.Add(insertEvent);
							}
							break;

						default:
							{
								// 参照を検索
								AnalyzeReference(str, insertEvent);
								// 特殊行
								if (insertEvent.EventType == SatoriEvent.TYPE.HEADER) {
									if (str.IndexOf("satolist.disable_list,") == 0) {
										// オートリスト除外状態の取得
										string novalue_data = str.Substring("satolist.disable_list,".Length);
										try {
											// "satolist.disable_list,1" sets readMode to 1; a
											// value that is not an integer is ignored and readMode
											// stays -1.
											insertDic.readMode = int.Parse(novalue_data);
										} catch {
										}
									} else if (str.IndexOf("satolist.descript,") == 0) {
										// 備考の取得
										string novalue_data = str.Substring("satolist.descript,".Length);
										insertDic.descript = novalue_data;
									} else if (str.IndexOf("satolist.sort,") == 0) {
										// オートソート状態の取得
										// 整数として解釈する
										string novalue_data = str.Substring("satolist.sort,".Length);
										try {
											// Any nonzero integer turns auto-sort on, and a
											// non-integer leaves it unchanged.
											insertDic.isAutoSort = (0 != int.Parse(novalue_data));
										} catch {
										}
									} else if (str.IndexOf("＃さとりすとが自動で作成した設定記述です。") == 0) {
										// 読み捨てる
									} else {
										insertEvent.AddLine(str);
									}
								} else {
									insertEvent.AddLine(str);
								}
							}
							break;
					}
					// Recomputed after labels too, so a label ending with 'φ' makes the following
					// line a continuation.
					nextLineFinish = IsNextlineEscape(str);
				}  // if
			}  // while

			// 末尾の空行を自動削除する

			if (ProjectData.autoInsertNextLine.mValue > 0) {
				foreach (var ev in insertDic.eventList) {
					for (int i = 0; i < ProjectData.autoInsertNextLine.mValue; i++) {
						if (ev.IsEmpty) break;
						if (string.IsNullOrEmpty(ev.Lines[ev.Lines.Count - 1])) {
							ev.Lines.RemoveAt(ev.Lines.Count - 1);
						}
					}
				}
			}

			// Sorting happens after all lines are read, so the stored order groups events by full
			// name.
			if (insertDic.isAutoSort) {
				insertDic.SortEvents();
			}
			return insertDic;
		} // SatoriDic AddSatoriDicInternal(TextReader ...)

		// ファイル名を与える
		public SatoriDic AddSatoriDic(string fileName, string folderNameN, bool isTemp = false, RootWindow root = null, bool isUnmanaged = false)
		{
			string fileNameN;
			if (folderNameN == SatolistCommons.SATORI_ROOT_FOLDER) {
				fileNameN = Path.GetFileName(fileName);
			} else {
				fileNameN = folderNameN + Path.GetFileName(fileName);
			}

			// Both loaded-file lists get their entry before the file is opened or parsed.
			this.loadedFiles.Add(fileName);
			this.loadedFilesN.Add(fileNameN);
			StreamReader sr;
			SatoriDic insertDic;

			if (isTemp) {
				// テンポラリファイルのパス
				string tempFileName = root.mTempDirectory + "outside/" + fileNameN;
				// A temporary load reads the copy under the temp directory's "outside/" folder,
				// while the dictionary keeps the real fileName.
				sr = new StreamReader(
							tempFileName,
							Encoding.GetEncoding("Shift_JIS"));
			} else {
				sr = new StreamReader(
							fileName,
							Encoding.GetEncoding("Shift_JIS"));
			}
			try {
				if (isUnmanaged) {
					// 強制未管理指定の場合

					insertDic = AddSatoriDicInternal(sr, fileName, fileNameN, folderNameN, isTemp);

					// すべてを UnManaged にしてしまう

					ManagedToUnManaged(insertDic);
					// isChanged is cleared so a conversion made while loading does not by itself
					// cause a save.
					insertDic.isChanged = false;
				} else {
					insertDic = AddSatoriDicInternal(sr, fileName, fileNameN, folderNameN, isTemp);

					// 設定ファイル用でなければ実行する。
					if (!is_settings_file) {
						// readMode 1 from the file's settings, or no setting (-1) while the
						// project default disables lists, turns the dictionary into stored text.
						if ((insertDic.readMode == 1) || (insertDic.readMode == -1 && ProjectData.isDisableListDefault)) {
							ManagedToUnManaged(insertDic);
							insertDic.isChanged = false;
						}
					}
				}
			} finally {
				// Closed in finally so the file handle is released even when parsing throws.
				sr.Close();
			}

			return insertDic;
		}

		/// <summary>
		/// Re-parses the stored text into the same dictionary as a temporary load, which marks it
		/// changed. The text field is cleared and isManaged set before parsing.
		/// </summary>
		public void UnManagedToManaged(SatoriDic dic)
		{
			StringReader reader = new StringReader(dic.unmanagedText);
			dic.unmanagedText = null;
			dic.isManaged = true;

			AddSatoriDicInternal(reader, dic.fileName, dic.fileNameN, dic.folderNameN, true, dic);
			
			root.satori.UpdateEvents();
		}

		/// <summary>
		/// Snapshots the current events as text first, then removes every event through a copied
		/// list, and rebuilds the index through root.satori.
		/// </summary>
		public void ManagedToUnManaged(SatoriDic editDic)
		{
			editDic.isManaged = false;
			editDic.unmanagedText = GetUnManagedString(editDic);

			// 自身の登録している辞書イベントのリストを消す
			List<SatoriEvent> eventRemoveList = new List<SatoriEvent>();

			foreach (SatoriEvent satoriEvent in editDic.eventList)
			{
				eventRemoveList.Add(satoriEvent);
			}

			foreach (SatoriEvent satoriEvent in eventRemoveList)
			{
				satoriEvent.RemoveEvent();
			}


			root.satori.UpdateEvents();
		}

		// 表示中の辞書のイベントデータを登録しなおす
		public void UpdateEvents()
		{
			// The index is rebuilt from scratch: header events are skipped, and same-named events
			// from several visible files share one list in satoriFiles order.
			satoriDic.Clear();
			foreach (KeyValuePair<string, SatoriDic> item in satoriFiles)
			{
				if (item.Value.isVisible)
				{
					foreach (SatoriEvent ev in item.Value.eventList)
					{
						if (ev.EventType != SatoriEvent.TYPE.HEADER)
						{
							if (!satoriDic.ContainsKey(ev.Name))
							{
								satoriDic.Add(ev.Name, new List<SatoriEvent>());
							}
							satoriDic[ev.Name].Add(ev);

						}
					}
				}
			}
		}

		/// <summary>
		/// Collects the references found in one line into ev.References, after stripping the
		/// comment part of the line.
		/// </summary>
		public static void AnalyzeReference(string line, SatoriEvent ev)
		{
			line = SatolistCommons.GetIgnoreCommentLine(line);

			if (LineOperation.IsOperationLine(line))
			{
				LineOperation lo = new LineOperation(line);
				// 参照
				if (lo.operation == '＞' || lo.operation == '＿')
				{
					bool choice = false;

					// A ＿ line with a condition adds only a choice reference to that condition and
					// returns, skipping the bracket and \q scans. Without a condition it refers to
					// its title as a choice, and a ＞ line refers to its title as a jump.
					if (lo.operation == '＿')
					{
						if (lo.judge != null)
						{
							// 選択肢参照
							ev.References.Add(new SatoriReference(lo.judge, SatoriReference.ReferenceType.SatoriChoice));
							return;
						}
						else
						{
							choice = true;
						}
					}

					ev.References.Add(new SatoriReference(
						lo.title,
						choice ? SatoriReference.ReferenceType.SatoriChoice : SatoriReference.ReferenceType.Choice
						));
				}
			}

			{
				// Each non-greedy bracket pair adds its inner text; e.g. "「朝」と（時刻）" gives "朝" and
				// "時刻". Opening and closing marks need not be of the same kind.
				Regex r = new Regex("[「（].*?[」）]", RegexOptions.None);
				MatchCollection matches = r.Matches(line);

				foreach (Match match in matches)
				{
					ev.References.Add(new SatoriReference(
						match.Value.Substring(1, match.Value.Length - 2),
						SatoriReference.ReferenceType.Kakko));
				}
			}
			// Bracket contents are removed before the \q scan, so \q tags inside brackets are not
			// read as choices.
			line = SatolistCommons.GetIgnoreKakko(line);
			// 文参照（組込み）
			GetMatchJumpString(line, "\\\\q\\[.+?,(?<jump>.*?)[,\\]]", ev);
		}

		/// <summary>
		/// The pattern captures the second comma-separated field of each \q[...] tag; e.g.
		/// "\q[はい,返事]" yields "返事", while targets starting with "script:" are skipped.
		/// </summary>
		private static void GetMatchJumpString(string target, string pattern, SatoriEvent ev)
		{
			Regex r = new Regex(pattern);
			if (r.IsMatch(target)) {
				MatchCollection matches = r.Matches(target);
				foreach (Match match in matches) {
					string jump = match.Groups["jump"].Value;
					if (jump.IndexOf("script:") != 0) {
						ev.References.Add(new SatoriReference(jump, SatoriReference.ReferenceType.Choice));
					}
				}
			}
		}

		public void OutputData()
		{
			// 変更したファイルを修正

			foreach (var item in satoriFiles)
			{
				
				SatoriDic dic = item.Value;

				// Only changed dictionaries are written, and each flag is cleared after its own
				// write.
				if (dic.isChanged)
				{
					SaveSatoriDic(dic, dic.fileName);
					dic.isChanged = false;
				}
			}
		}

		/// <summary>
		/// Writes every dictionary, changed or not, under directory plus its alias name and leaves
		/// isChanged untouched. The directory string is concatenated as given, so it needs its
		/// trailing separator.
		/// </summary>
		public void OutputDataDebug(string directory)
		{
			foreach (var item in satoriFiles)
			{
				// デバッグ用。

				SatoriDic dic = item.Value;
				string saveFile = directory + dic.fileNameN;

				System.IO.Directory.CreateDirectory(System.IO.Directory.GetParent(saveFile).ToString());
				SaveSatoriDic(dic, saveFile);
			}
		}

		public static void SaveSatoriDic(SatoriDic dic, string saveFile)
		{
			Encoding enc = Encoding.GetEncoding("Shift_JIS");

			string folderName = System.IO.Directory.GetParent(saveFile).FullName;

			if (!System.IO.Directory.Exists(folderName))
			{
				System.IO.Directory.CreateDirectory(folderName);
			}
			StreamWriter sw = new StreamWriter(saveFile, false, enc);

			// Managed dictionaries are serialized from their events; unmanaged ones write their
			// stored text unchanged.
			if (dic.isManaged) {
				SaveTextStream(dic, sw);
			} else {
				sw.Write(dic.unmanagedText);
			}

			sw.Close();
		}

		// forceOutput
		// false: 管理外では、出力を行わない
		// true : いつでも出力を行う。
		public static void SaveTextStream(SatoriDic dic, TextWriter wr, bool isForceOutput = false)
		{
			// The stored text is only used when output is forced. Otherwise events are serialized
			// even for unmanaged dictionaries, which is how GetUnManagedString builds that text.
			if (dic.isManaged == false && isForceOutput) {
				wr.Write(dic.unmanagedText);
				return;
			}

			bool nextLineFinish = false;

			// The first pass writes only header events, so header text and settings always come
			// before any label whatever the order of eventList.
			foreach (var ev in dic.eventList) {
				SatoriEvent.TYPE type = ev.EventType;
				if (type == SatoriEvent.TYPE.HEADER) {
					// 処理共通
					foreach (var line in ev.Lines) {
						wr.WriteLine(line);
						nextLineFinish = IsNextlineEscape(line);
					}
					// Settings lines are written only when they differ from the defaults (-1,
					// empty, off), with the generated-comment line first; the parser drops that
					// comment on reading.
					if (dic.readMode != -1 || dic.descript.Length > 0 || dic.isAutoSort) {
						wr.WriteLine("＃さとりすとが自動で作成した設定記述です。");  // 自動で記述した旨を連絡。
					}
					if (dic.descript.Length > 0) {
						wr.WriteLine("satolist.descript," + dic.descript);
					}
					if (dic.readMode != -1) {
						wr.WriteLine("satolist.disable_list," + dic.readMode.ToString());
					}
					if (dic.isAutoSort) {
						wr.WriteLine("satolist.sort," + "1");
					}

					// MemO: ★改行自動挿入
					if (ProjectData.autoInsertNextLine.mValue > 0) {
						for (int i = 0; i < ProjectData.autoInsertNextLine.mValue; i++) {
							wr.WriteLine("");
						}
					}
				}
			}
			// Reset so escape state from the header pass does not carry into the first label.
			nextLineFinish = false;
			foreach (SatoriEvent ev in dic.eventList) {
				SatoriEvent.TYPE type = ev.EventType;
				switch (type) {
					case SatoriEvent.TYPE.EVENT:
					case SatoriEvent.TYPE.WORD:
						{
							// ラベル処理
							string labelLine;
							if (ev.Enabled) {
								labelLine = (SatoriKeyword.GetTypeChar(ev.EventType).ToString() + ev.Name);
							} else {
								// A disabled event gets the prefix the parser strips, and a
								// non-empty condition follows the name after a tab.
								labelLine = (SatoriKeyword.GetTypeChar(ev.EventType).ToString() + "さとりすとにより無効化_" + ev.Name);
							}
							if (ev.Condition != null && ev.Condition.Length > 0) {
								labelLine = labelLine + "\t" + ev.Condition;
							}
							wr.WriteLine(labelLine);
							nextLineFinish = IsNextlineEscape(labelLine);

							foreach (var line in ev.Lines) {
								// SORIN のルール
								if (line.Length > 0 && ! nextLineFinish) {
									if (line[0] == '＊' || line[0] == '＠') {
										wr.WriteLine("＃＃＃インラインイベント");
									}
								}
								wr.WriteLine(line);
								nextLineFinish = IsNextlineEscape(line);
							}

							// MemO: ★改行自動挿入
							if (ProjectData.autoInsertNextLine.mValue > 0) {
								for (int i = 0; i < ProjectData.autoInsertNextLine.mValue; i++) {
									wr.WriteLine("");
								}
							}
						}
						break;
					default:
						break;
				}
			}
		}

		// ヘッダのみ
		private static void SaveTextStreamAutoSorted(SatoriDic dic, TextWriter wr)
		{
			bool nextLineFinish = false;
			foreach (var ev in dic.eventList) {
				SatoriEvent.TYPE type = ev.EventType;

				if (type == SatoriEvent.TYPE.HEADER) {
					// 処理共通
					foreach (var line in ev.Lines) {
						wr.WriteLine(line);
						nextLineFinish = IsNextlineEscape(line);
					}
				}
			}

			if (dic.readMode != -1 || dic.descript.Length > 0) {
				wr.WriteLine("＃さとりすとが自動で作成した設定記述です。");  // 自動で記述した旨を連絡。
			}
			if (dic.descript.Length > 0) {
				wr.WriteLine("satolist.descript," + dic.descript);
			}
			if (dic.readMode != -1) {
				wr.WriteLine("satolist.disable_list," + dic.readMode.ToString());
			}
			if (dic.isAutoSort) {
				wr.WriteLine("satolist.sort," + "1");
			}
		}

		/// <summary>
		/// Serializes the dictionary into memory with isForceOutput false, so the result comes from
		/// eventList even for an unmanaged dictionary.
		/// </summary>
		public static string GetUnManagedString(SatoriDic dic)
		{
			StringWriter writer = new StringWriter();
			SatoriData.SaveTextStream(dic, writer);
			return writer.ToString();
		}

		// 編集情報あり状態なら true 、なければ false
		public bool IsChanged()
		{
			bool ret = false;
			foreach (var item in satoriFiles) {
				SatoriDic dic = item.Value;

				if (dic.isChanged) {
					ret = true;
					break;
				}
			}

			return ret;
		}

		/// <summary>
		/// True only when the last character is 'φ'; e.g. "abcφ" gives true, while null and "" give
		/// false.
		/// </summary>
		public static bool IsNextlineEscape(string str)
		{
			if (str == null) return false;
			if (str.Length <= 0) return false;
			return (str[str.Length - 1] == 'φ');
		}
	}
}

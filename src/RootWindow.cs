/*
 * Runs the main window. It opens a ghost folder, loads its dictionaries into SatoriData, and keeps
 * the tree, event list, reference list and editor tabs in step with that data. Selecting a tree
 * node fills the event list, and selecting an event fills the reference list. Double-clicks open
 * editor tabs whose edits go straight back into the event or dictionary and mark it changed. The
 * upload part writes update lists and nar archives from the ghost or shell folder, leaving out
 * files that developer_options.txt marks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Satolist.Properties;

namespace Satolist
{
	/// <summary>
	/// メインウィンドウ。辞書のツリー、イベントと参照の一覧、編集タブ
	/// </summary>
	public class RootWindow : Form
	{
		/// <summary>
		/// Null until a ghost is opened, which is why many handlers test it first.
		/// </summary>
		public SatoriData satori;
		public Surfaces surfaces = new Surfaces();
		public EventTree eventTree;
		public EventListView eventList;
		public ReferenceListView reference;
		/// <summary>
		/// Each window gets a new GUID folder under the system temp path; the path ends with "/".
		/// </summary>
		public string mTempDirectory = MakeTempDirectoryPath();

		public RootWindow()
		{
			InitializeComponent();
			StartPosition = FormStartPosition.Manual;
			// StartPosition Manual makes the saved Location take effect instead of a default
			// position.
			Location = Settings.Default.RootWindowLocation;
			Size = Settings.Default.RootWindowSize;
			WindowState = Settings.Default.RootWindowState;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The split is set here, not in the constructor, because the docked container has its
			// real width only once the form loads.
			mListSplit.SplitterDistance = mListSplit.Width / 2;
		}

		public static string MakeTempDirectoryPath()
		{
			return Path.Combine(Path.GetTempPath(), "Satolist", Guid.NewGuid().ToString("N")) + "/";
		}

		#region 開く・保存

		// ゴーストフォルダを開き、ghost/master 以下の dic*.txt をすべて読む
		public void OpenGhost(string ghostDirectory)
		{
			// master is made absolute so that RelativePath and the Directory results below share
			// one prefix.
			string master = Path.GetFullPath(Path.Combine(ghostDirectory, "ghost/master"));
			if (!Directory.Exists(master))
			{
				MessageBox.Show(this, "このフォルダには ghost/master がありません。", "開く", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			satori = new SatoriData(this);
			satori.Directory = master;
			surfaces.directory = Path.GetFullPath(Path.Combine(ghostDirectory, "shell/master"));

			// A new GhostData drops the previous ghost's folder list and upload choices.
			GhostSettings.mCurrent = new GhostData();
			GhostSettings.mCurrent.mLoadedFolder.Add(SatolistCommons.SATORI_ROOT_FOLDER);
			// Every subfolder at any depth is added as a "/"-separated path relative to master,
			// for example "sub/talk".
			foreach (string folder in Directory.GetDirectories(master, "*", SearchOption.AllDirectories))
			{
				GhostSettings.mCurrent.mLoadedFolder.Add(RelativePath(master, folder));
			}

			// The regex built from "dic*.txt" is tested against the file name only, so
			// dictionaries in subfolders are found too.
			Regex regex = new Regex(SatolistCommons.CreateWildCard("dic*.txt"));
			// Ordinal order of the full paths fixes the load order regardless of the file system's
			// enumeration order.
			foreach (string file in Directory.GetFiles(master, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
			{
				if (!regex.IsMatch(Path.GetFileName(file))) continue;
				string folder = RelativePath(master, Path.GetDirectoryName(file));
				// Files directly in master get SATORI_ROOT_FOLDER; others get their relative
				// folder plus "/", for example "sub/".
				satori.AddSatoriDic(file, folder.Length == 0 ? SatolistCommons.SATORI_ROOT_FOLDER : folder + "/");
			}
			// Events are updated once, after all dictionaries have been added.
			satori.UpdateEvents();

			// Tabs and lists that point at the previous ghost's events are cleared before the tree
			// is rebuilt.
			mEditorTabs.TabPages.Clear();
			eventList.ClearList();
			reference.ClearList();
			eventTree.UpdateList();
			Text = "Satolist - " + Path.GetFullPath(ghostDirectory);
		}

		// base の中の path を / 区切りの相対パスにする
		private static string RelativePath(string basePath, string path)
		{
			// For base "C:\g\ghost\master" and path "C:\g\ghost\master\sub\a" the result is
			// "sub/a"; a path equal to base gives "". The path has to lie under base, because the
			// base's length is cut off without a check.
			return Path.GetFullPath(path).Substring(Path.GetFullPath(basePath).TrimEnd('/', '\\').Length).TrimStart('/', '\\').Replace('\\', '/');
		}

		// 変更があれば保存するか尋ねる。キャンセルなら false
		private bool ConfirmSave()
		{
			// With no ghost loaded or nothing changed, the caller goes ahead without a prompt.
			if (satori == null || !satori.IsChanged()) return true;
			DialogResult result = MessageBox.Show(this, "変更された辞書があります。保存しますか？", "保存", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (result == DialogResult.Cancel) return false;
			// No also returns true: the caller goes ahead and the changes are dropped.
			if (result == DialogResult.Yes) satori.OutputData();
			return true;
		}

		private void mOpenMenu_Click(object sender, EventArgs e)
		{
			if (!ConfirmSave()) return;
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				dialog.Description = "ゴーストのフォルダを選んでください。";
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					OpenGhost(dialog.SelectedPath);
				}
			}
		}

		private void mSaveMenu_Click(object sender, EventArgs e)
		{
			if (satori != null) satori.OutputData();
		}

		private void mExitMenu_Click(object sender, EventArgs e)
		{
			Close();
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			// Cancelling the save prompt cancels the close, and the window settings below are not
			// saved.
			if (!ConfirmSave())
			{
				e.Cancel = true;
				return;
			}
			// Bounds are stored only in the normal state, because maximized or minimized bounds
			// are not the ones to restore.
			if (WindowState == FormWindowState.Normal)
			{
				Settings.Default.RootWindowLocation = Location;
				Settings.Default.RootWindowSize = Size;
			}
			// A minimized window is stored as Normal so the next start does not open minimized.
			Settings.Default.RootWindowState = (WindowState == FormWindowState.Minimized) ? FormWindowState.Normal : WindowState;
			Settings.Default.Save();
		}

		#endregion

		#region 一覧と編集タブ

		private void eventTree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			reference.ClearList();
			SatoriDic dic = (SatoriDic)e.Node.Tag;
			// A dictionary root shows no events. A child shows every non-header event of that
			// dictionary whose full name equals the node text, so events sharing a name all
			// appear.
			if (e.Node.Parent == null)
			{
				eventList.ClearList();
			}
			else
			{
				eventList.SetEvents(dic.Events.Where(ev => ev.EventType != SatoriEvent.TYPE.HEADER && SatoriKeyword.GetEventFullName(ev) == e.Node.Text));
			}
		}

		// 管理外の辞書は本文をまるごと編集する
		private void eventTree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			SatoriDic dic = (SatoriDic)e.Node.Tag;
			// Managed dictionaries are edited event by event from the event list instead.
			if (!dic.isManaged) OpenDictionaryEditor(dic);
		}

		private void eventList_SelectedIndexChanged(object sender, EventArgs e)
		{
			// This handler is shared by eventList and mSearchResult; the sender decides whose
			// selection is used.
			SatoriEvent ev = ((EventListView)sender).SelectedEvent;
			if (ev != null) reference.SetEvent(ev);
		}

		private void eventList_DoubleClick(object sender, EventArgs e)
		{
			SatoriEvent ev = ((EventListView)sender).SelectedEvent;
			if (ev != null) OpenEventEditor(ev);
		}

		// タブを開く。同じものを開いているタブがあればそれを選んで null を返す
		private TextBox AddEditorTab(string title, string text, object tag)
		{
			foreach (TabPage page in mEditorTabs.TabPages)
			{
				// A null tag never matches, so AddTextEditor always opens a new tab.
				if (tag != null && page.Tag == tag)
				{
					mEditorTabs.SelectedTab = page;
					return null;
				}
			}
			TextBox box = new TextBox();
			box.Multiline = true;
			box.AcceptsTab = true;
			box.WordWrap = false;
			box.ScrollBars = ScrollBars.Both;
			box.Dock = DockStyle.Fill;
			box.Text = text;
			TabPage tab = new TabPage(title);
			tab.Tag = tag;
			tab.Controls.Add(box);
			mEditorTabs.TabPages.Add(tab);
			mEditorTabs.SelectedTab = tab;
			return box;
		}

		public void AddTextEditor(string text, string title)
		{
			AddEditorTab(title, text, null);
		}

		// イベントの行を編集する。書き換えると辞書は変更ありになる
		public void OpenEventEditor(SatoriEvent ev)
		{
			TextBox box = AddEditorTab(ev.Dictionary.fileNameN + " " + SatoriKeyword.GetEventFullName(ev), string.Join("\r\n", ev.Lines), ev);
			if (box == null) return;
			box.TextChanged += (sender, e) =>
			{
				// Each change splits the text on CRLF or LF and rebuilds the references from
				// scratch, so Lines and References follow the box exactly.
				ev.Lines = box.Text.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None).ToList();
				ev.References.Clear();
				foreach (string line in ev.Lines)
				{
					SatoriData.AnalyzeReference(line, ev);
				}
				ev.Dictionary.isChanged = true;
			};
		}

		public void OpenDictionaryEditor(SatoriDic dic)
		{
			TextBox box = AddEditorTab(dic.fileNameN, dic.unmanagedText, dic);
			if (box == null) return;
			box.TextChanged += (sender, e) =>
			{
				dic.unmanagedText = box.Text;
				dic.isChanged = true;
			};
			// Leaving the box rebuilds the tree.
			box.Leave += (sender, e) => eventTree.UpdateList();
		}

		// ev が null ならその辞書のタブをすべて閉じる
		public void CloseDictionaryEvent(SatoriDic dic, SatoriEvent ev)
		{
			// ToList copies the pages first, because removing from TabPages while enumerating it
			// would break the loop.
			foreach (TabPage page in mEditorTabs.TabPages.Cast<TabPage>().ToList())
			{
				SatoriEvent tabEvent = page.Tag as SatoriEvent;
				// With an event given, only that event's tab closes. With null, the dictionary's
				// own tab and the tab of every event in it close.
				bool close = (ev != null) ? (page.Tag == ev) : (page.Tag == dic || (tabEvent != null && tabEvent.Dictionary == dic));
				if (close)
				{
					mEditorTabs.TabPages.Remove(page);
					// Removing a page does not dispose it, so the page and its TextBox are
					// disposed here.
					page.Dispose();
				}
			}
		}

		#endregion

		#region 辞書とイベントの操作

		// 選んでいる辞書のフォルダ（なければ辞書フォルダ直下）に新しい辞書を作る。既にあれば false
		public bool NewDictionary(string name)
		{
			SatoriDic selected = eventTree.SelectedDictionary;
			// Without a selection, the file goes directly into satori.Directory, which is
			// ghost/master.
			string path = Path.Combine((selected != null) ? selected.folderName : satori.Directory, name);
			// Both the loaded dictionaries and the disk are checked, so a file that exists but is
			// not loaded is also refused.
			if (satori.IsExistFile(path) || File.Exists(path)) return false;
			satori.NewSatoriDic(path, (selected != null) ? selected.folderNameN : SatolistCommons.SATORI_ROOT_FOLDER);
			eventTree.UpdateList();
			return true;
		}

		public void ReloadDictionary(SatoriDic dic)
		{
			// Tabs and lists tied to the dictionary are cleared before satori reloads it.
			CloseDictionaryEvent(dic, null);
			eventList.ClearList();
			reference.ClearList();
			satori.ReloadDictionary(dic);
		}

		// 管理外にする、または管理下に戻す。readMode が disable_list として保存される
		public void SetUnmanaged(SatoriDic dic, bool unmanaged)
		{
			// Returns early when the dictionary is already in the requested state, for example
			// unmanaged true while isManaged is false, or when it is not a Satori dictionary.
			if (dic.isManaged != unmanaged || !dic.isSatori) return;
			CloseDictionaryEvent(dic, null);
			eventList.ClearList();
			reference.ClearList();
			if (unmanaged)
			{
				dic.readMode = 1;
				satori.ManagedToUnManaged(dic);
			}
			else
			{
				satori.UnManagedToManaged(dic);
				dic.readMode = 0;
			}
			eventTree.UpdateList();
		}

		// "＊名前" か "＠名前" のイベントを、選んでいるノードのまとまりの後ろに加える
		public SatoriEvent AddEvent(string fullName)
		{
			SatoriDic dic = eventTree.SelectedDictionary;
			// No selection, an unmanaged dictionary or an empty name returns null without changing
			// anything.
			if (dic == null || !dic.isManaged || fullName.Length == 0) return null;
			SatoriEvent ev = new SatoriEvent(dic);
			// "＠greeting" becomes a WORD named "greeting". "＊OnBoot" becomes an EVENT named
			// "OnBoot". A name with neither mark becomes an EVENT and keeps the whole name.
			ev.EventType = (fullName[0] == '＠') ? SatoriEvent.TYPE.WORD : SatoriEvent.TYPE.EVENT;
			ev.Name = (fullName[0] == '＠' || fullName[0] == '＊') ? fullName.Substring(1) : fullName;
			ev.SetFileName(dic.fileName, dic.fileNameN);
			// The selected node's text tells the dictionary where to insert: a root gives the file
			// name, a child gives the full event name.
			dic.AddEvent(ev, eventTree.SelectedNode.Text);
			satori.UpdateEvents();
			eventTree.UpdateList();
			return ev;
		}

		public void RemoveEvent(SatoriEvent ev)
		{
			// The search result is cleared too, since it may still list the removed event.
			CloseDictionaryEvent(ev.Dictionary, ev);
			ev.RemoveEvent();
			satori.UpdateEvents();
			ClearSearchResult();
			eventList.ClearList();
			reference.ClearList();
			eventTree.UpdateList();
		}

		public void Search(string name)
		{
			mSearchResult.SetEvents(satori.FindEvent(name));
		}

		public void ClearSearchResult()
		{
			mSearchResult.ClearList();
		}

		private void mNewDictionaryMenu_Click(object sender, EventArgs e)
		{
			if (satori == null) return;
			string name = Microsoft.VisualBasic.Interaction.InputBox("新しい辞書のファイル名", "辞書の新規作成", "dic_new.txt");
			// InputBox returns "" when cancelled, which stops here.
			if (name.Length == 0) return;
			if (!NewDictionary(name))
			{
				MessageBox.Show(this, "その辞書は既にあります。", "辞書の新規作成", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void mReloadDictionaryMenu_Click(object sender, EventArgs e)
		{
			if (eventTree.SelectedDictionary != null) ReloadDictionary(eventTree.SelectedDictionary);
		}

		private void mDeleteDictionaryMenu_Click(object sender, EventArgs e)
		{
			SatoriDic dic = eventTree.SelectedDictionary;
			if (dic == null) return;
			if (MessageBox.Show(this, dic.fileNameN + " を削除しますか？\r\nファイルも削除されます。", "辞書の削除", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
			{
				satori.DeleteDictionary(dic);
			}
		}

		private void mUnmanageMenu_Click(object sender, EventArgs e)
		{
			if (eventTree.SelectedDictionary != null) SetUnmanaged(eventTree.SelectedDictionary, true);
		}

		private void mManageMenu_Click(object sender, EventArgs e)
		{
			if (eventTree.SelectedDictionary != null) SetUnmanaged(eventTree.SelectedDictionary, false);
		}

		private void mAddEventMenu_Click(object sender, EventArgs e)
		{
			if (eventTree.SelectedDictionary == null) return;
			string name = Microsoft.VisualBasic.Interaction.InputBox("追加するイベント（＊名前 は文、＠名前 は単語群）", "イベントの追加", "＊");
			SatoriEvent ev = AddEvent(name);
			if (ev != null) OpenEventEditor(ev);
		}

		private void mRemoveEventMenu_Click(object sender, EventArgs e)
		{
			if (eventList.SelectedEvent != null) RemoveEvent(eventList.SelectedEvent);
		}

		private void mSearchBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter && satori != null) Search(mSearchBox.Text);
		}

		private void reference_DoubleClick(object sender, EventArgs e)
		{
			if (reference.SelectedItems.Count == 0) return;
			// Opens the first event found for the name in the selected reference's first column.
			SatoriEvent ev = satori.FindEventFirst(reference.SelectedItems[0].Text);
			if (ev != null) OpenEventEditor(ev);
		}

		private void mSurfaceMultiplierMenu_Click(object sender, EventArgs e)
		{
			// The surfaces.txt path is built from the shell/master folder that OpenGhost set.
			if (satori != null) new SurfaceMultiplier(this, surfaces.directory + "/surfaces.txt").Show(this);
		}

		#endregion

		#region アップロード

		public List<string> CreateUpdate(UploadWizard.UPLOAD_TYPE type, EasyDeveloperOptionsAnalyzer opt)
		{
			return CreateUpdate(this, null, type, opt);
		}

		// 対象フォルダに updates2.dau と updates.txt を書き、アップロードするファイルの相対パスを返す
		public static List<string> CreateUpdate(RootWindow root, string source_dir, UploadWizard.UPLOAD_TYPE type, EasyDeveloperOptionsAnalyzer opt)
		{
			string dir = UploadDirectory(root, source_dir, type);
			// Copies of updates2.dau and updates.txt left from earlier runs are kept out of the
			// list, because this method writes both. Files with the noupdate option are also
			// excluded.
			List<string> files = UploadFiles(dir, opt, "noupdate").Where(f => f != "updates2.dau" && f != "updates.txt").ToList();
			StringBuilder dau = new StringBuilder();
			StringBuilder txt = new StringBuilder("charset,UTF-8\r\n");
			using (MD5 md5 = MD5.Create())
			{
				foreach (string file in files)
				{
					byte[] data = File.ReadAllBytes(Path.Combine(dir, file));
					// BitConverter gives "AB-CD-…", so the dashes are removed and the result
					// lowercased, leaving 32 hex characters.
					string hash = BitConverter.ToString(md5.ComputeHash(data)).Replace("-", "").ToLowerInvariant();
					string line = file + "\u0001" + hash + "\u0001size=" + data.Length + "\u0001\r\n";
					dau.Append(line);
					txt.Append("file," + line);
				}
			}
			// WriteAllText without an encoding writes UTF-8 with no byte order mark, in line with
			// the charset line.
			File.WriteAllText(Path.Combine(dir, "updates2.dau"), dau.ToString());
			File.WriteAllText(Path.Combine(dir, "updates.txt"), txt.ToString());
			// The two list files go last, after the sorted content files.
			files.Add("updates2.dau");
			files.Add("updates.txt");
			return files;
		}

		public void CreateNar(string path, UploadWizard.UPLOAD_TYPE type, EasyDeveloperOptionsAnalyzer opt)
		{
			CreateNar(this, null, path, type, opt);
		}

		// 対象フォルダを zip にまとめる
		public static void CreateNar(RootWindow root, string source_dir, string path, UploadWizard.UPLOAD_TYPE type, EasyDeveloperOptionsAnalyzer opt)
		{
			string dir = UploadDirectory(root, source_dir, type);
			// Create mode opens the file as new, so an existing file at path makes this throw.
			using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
			{
				// Files with the nonar option are left out. Entry names are the "/"-separated
				// relative paths.
				foreach (string file in UploadFiles(dir, opt, "nonar"))
				{
					zip.CreateEntryFromFile(Path.Combine(dir, file), file);
				}
			}
		}

		// source_dir、なければゴーストは satori.Directory の２階層上、シェルは選択しているシェル
		private static string UploadDirectory(RootWindow root, string source_dir, UploadWizard.UPLOAD_TYPE type)
		{
			if (source_dir != null) return Path.GetFullPath(source_dir);
			// For a ghost, "C:\g\ghost\master/../.." resolves to "C:\g", the ghost folder. For a
			// shell, this is the shell/master folder that OpenGhost set.
			return Path.GetFullPath((type == UploadWizard.UPLOAD_TYPE.GHOST) ? root.satori.Directory + "/../.." : root.surfaces.directory);
		}

		// フォルダ以下のファイルの相対パス。option のついたものは除く
		private static List<string> UploadFiles(string dir, EasyDeveloperOptionsAnalyzer opt, string option)
		{
			// Options are tested on the "/"-separated relative form that developer_options.txt
			// patterns use. Ordinal sorting gives the same order on every run.
			return Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Select(f => RelativePath(dir, f))
				.Where(f => opt == null || !opt.HasOption(f, option)).OrderBy(f => f, StringComparer.Ordinal).ToList();
		}

		private void OpenUploadWizard(UploadWizard.UPLOAD_TYPE type)
		{
			if (satori == null) return;
			string dir = UploadDirectory(this, null, type);
			// developer_options.txt is read from the top of the folder being uploaded; a missing
			// file means no options apply.
			new UploadWizard(this, type, new EasyDeveloperOptionsAnalyzer(Path.Combine(dir, "developer_options.txt"))).Show(this);
		}

		private void mUploadGhostMenu_Click(object sender, EventArgs e)
		{
			OpenUploadWizard(UploadWizard.UPLOAD_TYPE.GHOST);
		}

		private void mUploadShellMenu_Click(object sender, EventArgs e)
		{
			OpenUploadWizard(UploadWizard.UPLOAD_TYPE.SHELL);
		}

		#endregion

		#region Windows フォーム デザイナで生成されたコード

		private MenuStrip mMainMenu;
		private ToolStripMenuItem mFileMenu;
		private ToolStripMenuItem mOpenMenu;
		private ToolStripMenuItem mSaveMenu;
		private ToolStripMenuItem mExitMenu;
		private ToolStripMenuItem mDictionaryMenu;
		private ToolStripMenuItem mNewDictionaryMenu;
		private ToolStripMenuItem mReloadDictionaryMenu;
		private ToolStripMenuItem mDeleteDictionaryMenu;
		private ToolStripMenuItem mUnmanageMenu;
		private ToolStripMenuItem mManageMenu;
		private ToolStripMenuItem mEventMenu;
		private ToolStripMenuItem mAddEventMenu;
		private ToolStripMenuItem mRemoveEventMenu;
		private ToolStripMenuItem mToolMenu;
		private ToolStripMenuItem mSurfaceMultiplierMenu;
		private ToolStripMenuItem mUploadGhostMenu;
		private ToolStripMenuItem mUploadShellMenu;
		private SplitContainer mMainSplit;
		private SplitContainer mLeftSplit;
		private TextBox mSearchBox;
		private EventListView mSearchResult;
		private SplitContainer mRightSplit;
		private SplitContainer mListSplit;
		private TabControl mEditorTabs;

		/// <summary>
		/// Builds the menus and the nested split layout. The left side holds the tree above the
		/// search box and its results. The right side holds the event and reference lists above the
		/// editor tabs. mSearchResult is wired to the same handlers as eventList.
		/// </summary>
		private void InitializeComponent()
		{
			this.mMainMenu = new MenuStrip();
			this.mFileMenu = new ToolStripMenuItem();
			this.mOpenMenu = new ToolStripMenuItem();
			this.mSaveMenu = new ToolStripMenuItem();
			this.mExitMenu = new ToolStripMenuItem();
			this.mDictionaryMenu = new ToolStripMenuItem();
			this.mNewDictionaryMenu = new ToolStripMenuItem();
			this.mReloadDictionaryMenu = new ToolStripMenuItem();
			this.mDeleteDictionaryMenu = new ToolStripMenuItem();
			this.mUnmanageMenu = new ToolStripMenuItem();
			this.mManageMenu = new ToolStripMenuItem();
			this.mEventMenu = new ToolStripMenuItem();
			this.mAddEventMenu = new ToolStripMenuItem();
			this.mRemoveEventMenu = new ToolStripMenuItem();
			this.mToolMenu = new ToolStripMenuItem();
			this.mSurfaceMultiplierMenu = new ToolStripMenuItem();
			this.mUploadGhostMenu = new ToolStripMenuItem();
			this.mUploadShellMenu = new ToolStripMenuItem();
			this.mMainSplit = new SplitContainer();
			this.mLeftSplit = new SplitContainer();
			this.mSearchBox = new TextBox();
			this.mSearchResult = new EventListView();
			this.mRightSplit = new SplitContainer();
			this.mListSplit = new SplitContainer();
			this.eventTree = new EventTree(this);
			this.eventList = new EventListView();
			this.reference = new ReferenceListView();
			this.mEditorTabs = new TabControl();
			this.SuspendLayout();
			// 
			// mMainMenu
			// 
			this.mMainMenu.Items.AddRange(new ToolStripItem[] { this.mFileMenu, this.mDictionaryMenu, this.mEventMenu, this.mToolMenu });
			this.mMainMenu.Name = "mMainMenu";
			this.mFileMenu.DropDownItems.AddRange(new ToolStripItem[] { this.mOpenMenu, this.mSaveMenu, this.mExitMenu });
			this.mFileMenu.Text = "ファイル(&F)";
			this.mOpenMenu.Text = "開く(&O)...";
			this.mOpenMenu.Click += new EventHandler(this.mOpenMenu_Click);
			this.mSaveMenu.Text = "保存(&S)";
			this.mSaveMenu.ShortcutKeys = Keys.Control | Keys.S;
			this.mSaveMenu.Click += new EventHandler(this.mSaveMenu_Click);
			this.mExitMenu.Text = "終了(&X)";
			this.mExitMenu.Click += new EventHandler(this.mExitMenu_Click);
			this.mDictionaryMenu.DropDownItems.AddRange(new ToolStripItem[] { this.mNewDictionaryMenu, this.mReloadDictionaryMenu, this.mDeleteDictionaryMenu, this.mUnmanageMenu, this.mManageMenu });
			this.mDictionaryMenu.Text = "辞書(&D)";
			this.mNewDictionaryMenu.Text = "新規(&N)...";
			this.mNewDictionaryMenu.Click += new EventHandler(this.mNewDictionaryMenu_Click);
			this.mReloadDictionaryMenu.Text = "再読み込み(&R)";
			this.mReloadDictionaryMenu.Click += new EventHandler(this.mReloadDictionaryMenu_Click);
			this.mDeleteDictionaryMenu.Text = "削除(&D)";
			this.mDeleteDictionaryMenu.Click += new EventHandler(this.mDeleteDictionaryMenu_Click);
			this.mUnmanageMenu.Text = "管理外にする(&U)";
			this.mUnmanageMenu.Click += new EventHandler(this.mUnmanageMenu_Click);
			this.mManageMenu.Text = "管理下に戻す(&M)";
			this.mManageMenu.Click += new EventHandler(this.mManageMenu_Click);
			this.mEventMenu.DropDownItems.AddRange(new ToolStripItem[] { this.mAddEventMenu, this.mRemoveEventMenu });
			this.mEventMenu.Text = "イベント(&E)";
			this.mAddEventMenu.Text = "追加(&A)...";
			this.mAddEventMenu.Click += new EventHandler(this.mAddEventMenu_Click);
			this.mRemoveEventMenu.Text = "削除(&D)";
			this.mRemoveEventMenu.Click += new EventHandler(this.mRemoveEventMenu_Click);
			this.mToolMenu.DropDownItems.AddRange(new ToolStripItem[] { this.mSurfaceMultiplierMenu, this.mUploadGhostMenu, this.mUploadShellMenu });
			this.mToolMenu.Text = "ツール(&T)";
			this.mSurfaceMultiplierMenu.Text = "サーフェス拡大縮小(&S)...";
			this.mSurfaceMultiplierMenu.Click += new EventHandler(this.mSurfaceMultiplierMenu_Click);
			this.mUploadGhostMenu.Text = "ゴーストをアップロード(&G)...";
			this.mUploadGhostMenu.Click += new EventHandler(this.mUploadGhostMenu_Click);
			this.mUploadShellMenu.Text = "シェルをアップロード(&H)...";
			this.mUploadShellMenu.Click += new EventHandler(this.mUploadShellMenu_Click);
			// 
			// eventTree
			// 
			this.eventTree.Dock = DockStyle.Fill;
			this.eventTree.Name = "eventTree";
			this.eventTree.AfterSelect += new TreeViewEventHandler(this.eventTree_AfterSelect);
			this.eventTree.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.eventTree_NodeMouseDoubleClick);
			// 
			// eventList, reference
			// 
			this.eventList.Dock = DockStyle.Fill;
			this.eventList.Name = "eventList";
			this.eventList.SelectedIndexChanged += new EventHandler(this.eventList_SelectedIndexChanged);
			this.eventList.DoubleClick += new EventHandler(this.eventList_DoubleClick);
			this.reference.Dock = DockStyle.Fill;
			this.reference.Name = "reference";
			this.reference.DoubleClick += new EventHandler(this.reference_DoubleClick);
			// 
			// mSearchBox, mSearchResult
			// 
			this.mSearchBox.Dock = DockStyle.Top;
			this.mSearchBox.Name = "mSearchBox";
			this.mSearchBox.KeyDown += new KeyEventHandler(this.mSearchBox_KeyDown);
			this.mSearchResult.Dock = DockStyle.Fill;
			this.mSearchResult.Name = "mSearchResult";
			this.mSearchResult.SelectedIndexChanged += new EventHandler(this.eventList_SelectedIndexChanged);
			this.mSearchResult.DoubleClick += new EventHandler(this.eventList_DoubleClick);
			// 
			// mEditorTabs
			// 
			this.mEditorTabs.Dock = DockStyle.Fill;
			this.mEditorTabs.Name = "mEditorTabs";
			// 
			// 分割
			// 
			this.mListSplit.Dock = DockStyle.Fill;
			this.mListSplit.Panel1.Controls.Add(this.eventList);
			this.mListSplit.Panel2.Controls.Add(this.reference);
			this.mRightSplit.Dock = DockStyle.Fill;
			this.mRightSplit.Orientation = Orientation.Horizontal;
			this.mRightSplit.Panel1.Controls.Add(this.mListSplit);
			this.mRightSplit.Panel2.Controls.Add(this.mEditorTabs);
			this.mMainSplit.Dock = DockStyle.Fill;
			this.mLeftSplit.Dock = DockStyle.Fill;
			this.mLeftSplit.Orientation = Orientation.Horizontal;
			this.mLeftSplit.Panel1.Controls.Add(this.eventTree);
			this.mLeftSplit.Panel2.Controls.Add(this.mSearchResult);
			this.mLeftSplit.Panel2.Controls.Add(this.mSearchBox);
			this.mMainSplit.Panel1.Controls.Add(this.mLeftSplit);
			this.mMainSplit.Panel2.Controls.Add(this.mRightSplit);
			// 
			// RootWindow
			// 
			this.ClientSize = new System.Drawing.Size(1160, 505);
			this.Controls.Add(this.mMainSplit);
			this.Controls.Add(this.mMainMenu);
			this.MainMenuStrip = this.mMainMenu;
			this.Name = "RootWindow";
			this.Text = "Satolist";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}

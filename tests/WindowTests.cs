using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Satolist.Tests
{
	// The jobs of the main window, run through RootWindow as the menus run them.
	public class WindowTests : IDisposable
	{
		string mGhost = TestGhost.Make();
		RootWindow mRoot;

		RootWindow Open()
		{
			// Replaces any earlier window so a test can reopen the ghost and see what was saved.
			if (mRoot != null) mRoot.Dispose();
			mRoot = new RootWindow();
			mRoot.Show();
			mRoot.OpenGhost(mGhost);
			return mRoot;
		}

		public void Dispose()
		{
			if (mRoot != null) mRoot.Dispose();
			Directory.Delete(mGhost, true);
		}

		static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true)[0];
		}

		static void Menu(RootWindow root, string menu, string item)
		{
			ToolStripMenuItem top = root.MainMenuStrip.Items.Cast<ToolStripMenuItem>().First(m => m.Text == menu);
			top.DropDownItems.Cast<ToolStripItem>().First(m => m.Text == item).PerformClick();
		}

		static void Select(RootWindow root, string path)
		{
			// Paths look like "dic01.txt\＊OnBoot", joined by the tree's separator. Only two levels
			// are searched.
			root.eventTree.SelectedNode = root.eventTree.Nodes.Cast<TreeNode>()
				.SelectMany(n => n.Nodes.Cast<TreeNode>().Prepend(n)).First(n => n.FullPath == path);
		}

		static TextBox Editor(RootWindow root)
		{
			// The editor is the first control on the selected tab.
			return (TextBox)Find<TabControl>(root, "mEditorTabs").SelectedTab.Controls[0];
		}

		SatoriDic Dic(string fileNameN)
		{
			return mRoot.satori.FindDictionary(fileNameN);
		}

		[Fact]
		public void J1_WindowKeepsItsPlaceAndSizeBetweenRuns()
		{
			using (RootWindow root = new RootWindow())
			{
				root.Show();
				root.Location = new Point(123, 45);
				root.Size = new Size(900, 600);
				root.Close();
			}
			// Settings is internal, so it is found by reflection. Reload drops the cached values
			// so the next window reads what was stored on Close.
			ApplicationSettingsBase settings = (ApplicationSettingsBase)typeof(RootWindow).Assembly
				.GetType("Satolist.Properties.Settings").GetProperty("Default").GetValue(null);
			settings.Reload();
			using (RootWindow root = new RootWindow())
			{
				Assert.Equal(new Point(123, 45), root.Location);
				Assert.Equal(new Size(900, 600), root.Size);
				Assert.Equal(FormWindowState.Normal, root.WindowState);
			}
		}

		[Fact]
		public void J2_OpenReadsEveryDictionaryUnderGhostMaster()
		{
			// Found despite the upper-case name, because dictionary matching ignores case.
			TestGhost.Write(mGhost, "ghost/master/sub/Dic_Up.TXT", TestGhost.DIC_SUB);
			Open();
			Assert.Equal(new[] { "dic01.txt", "dic_off.txt", "sub/Dic_Up.TXT", "sub/dic_sub.txt" }, mRoot.satori.Dictionaries.Select(d => d.fileNameN).OrderBy(n => n, StringComparer.Ordinal));
			Assert.Equal("説明", Dic("dic01.txt").descript);
			Assert.Equal("sub/", Dic("sub/dic_sub.txt").folderNameN);
			Assert.False(Dic("dic_off.txt").isManaged);
			Assert.Equal("＃さとりすとが自動で作成した設定記述です。\n" + TestGhost.DIC_OFF, Dic("dic_off.txt").unmanagedText.Replace("\r\n", "\n"));
			Assert.Equal(Path.GetFullPath(mGhost + "/shell/master"), mRoot.surfaces.directory);
		}

		[Fact]
		public void J3_TreeNamesEventsAndReferences()
		{
			Open();
			Assert.Equal(new[] { "dic01.txt", "dic_off.txt", "sub/dic_sub.txt" }, mRoot.eventTree.Nodes.Cast<TreeNode>().Select(n => n.Text));
			// The two ＊OnBoot events share one node. The list view below shows each with its
			// condition.
			Assert.Equal(new[] { "＊OnBoot", "＠挨拶" }, mRoot.eventTree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
			Assert.Equal(new[] { "＊OnOff" }, mRoot.eventTree.Nodes[1].Nodes.Cast<TreeNode>().Select(n => n.Text));

			Select(mRoot, "dic01.txt\\＊OnBoot");
			Assert.Equal(new[] { "", "（Ｒ０）＝＝1" }, mRoot.eventList.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
			mRoot.eventList.Items[0].Selected = true;
			// References follow line order: （時刻）, then 「挨拶」, then ＞OnNext.
			Assert.Equal(new[] { "時刻", "挨拶", "OnNext" }, mRoot.reference.Items.Cast<ListViewItem>().Select(i => i.Text));
		}

		[Fact]
		public void J4_J5_EditedEventAndUnmanagedTextAreSaved()
		{
			Open();
			mRoot.OpenEventEditor(Dic("sub/dic_sub.txt").eventList[1]);
			// A line that looks like a label stays body text after save and reopen.
			Editor(mRoot).Text = "\\0edited\r\n＊looks like a label";
			Assert.True(Dic("sub/dic_sub.txt").isChanged);
			Assert.False(Dic("dic01.txt").isChanged);
			mRoot.OpenDictionaryEditor(Dic("dic_off.txt"));
			Editor(mRoot).Text = "satolist.disable_list,1\n＊OnOff2\n";
			Menu(mRoot, "ファイル(&F)", "保存(&S)");
			Assert.False(mRoot.satori.IsChanged());

			Open();
			Assert.Equal(new[] { "\\0edited", "＊looks like a label" }, Dic("sub/dic_sub.txt").eventList[1].Lines);
			Assert.Equal("satolist.disable_list,1\n＊OnOff2\n", TestGhost.Read(mGhost, "ghost/master/dic_off.txt"));
			// dic01.txt was not changed, so the save leaves it as it was.
			Assert.Equal(TestGhost.DIC01, TestGhost.Read(mGhost, "ghost/master/dic01.txt"));
		}

		[Fact]
		public void J6_SettingsFileIsReadThroughSaveSettings()
		{
			string file = Path.Combine(mGhost, "settings.txt");
			// The value is written right after the key, with no separator.
			File.WriteAllText(file, "-autoInsertNextLine2\n-disableListDefaultTrue\n");
			try
			{
				ProjectData.Load(file);
				Assert.Equal(2, ProjectData.autoInsertNextLine.mValue);
				Open();
				// With the default set to true, a dictionary that has no disable_list line opens
				// unmanaged.
				Assert.False(Dic("sub/dic_sub.txt").isManaged);
			}
			finally
			{
				// Writing the defaults back and loading them restores the static settings for
				// other tests.
				File.WriteAllText(file, "-autoInsertNextLine0\n-disableListDefaultFalse\n");
				ProjectData.Load(file);
			}
		}

		[Fact]
		public void J7_NewDictionaryIsWrittenOnSave()
		{
			Open();
			Select(mRoot, "sub/dic_sub.txt");
			// The new dictionary goes in the folder of the selected one, sub/.
			Assert.True(mRoot.NewDictionary("dic_new.txt"));
			Assert.False(mRoot.NewDictionary("dic_new.txt"));
			TestGhost.Write(mGhost, "ghost/master/sub/secret.txt", "secret");
			// An existing file is refused even though it was never read as a dictionary.
			Assert.False(mRoot.NewDictionary("secret.txt"));
			Assert.Contains("sub/dic_new.txt", mRoot.eventTree.Nodes.Cast<TreeNode>().Select(n => n.Text));
			Menu(mRoot, "ファイル(&F)", "保存(&S)");
			Assert.True(File.Exists(Path.Combine(mGhost, "ghost/master/sub/dic_new.txt")));
		}

		[Fact]
		public void J8_ReloadShowsWhatChangedOnDisk()
		{
			Open();
			// The file is changed behind the open window, and reload replaces both the events and
			// the tree node.
			TestGhost.Write(mGhost, "ghost/master/sub/dic_sub.txt", "＊OnChanged\n");
			Select(mRoot, "sub/dic_sub.txt");
			Menu(mRoot, "辞書(&D)", "再読み込み(&R)");
			Assert.Equal("OnChanged", Dic("sub/dic_sub.txt").eventList[1].Name);
			Assert.Equal(new[] { "＊OnChanged" }, mRoot.eventTree.Nodes[2].Nodes.Cast<TreeNode>().Select(n => n.Text));
		}

		[Fact]
		public void J9_DeleteRemovesTreeNodeSearchResultAndFile()
		{
			Open();
			mRoot.Search("OnBoot");
			// Two hits, because dic01.txt holds two ＊OnBoot events.
			Assert.Equal(2, Find<EventListView>(mRoot, "mSearchResult").Items.Count);
			mRoot.satori.DeleteDictionary(Dic("dic01.txt"));
			Assert.Empty(Find<EventListView>(mRoot, "mSearchResult").Items);
			Assert.DoesNotContain("dic01.txt", mRoot.eventTree.Nodes.Cast<TreeNode>().Select(n => n.Text));
			Assert.False(File.Exists(Path.Combine(mGhost, "ghost/master/dic01.txt")));

			// Deleting must also work for a dictionary made invisible first.
			Dic("sub/dic_sub.txt").isVisible = false;
			mRoot.satori.UpdateEvents();
			mRoot.satori.DeleteDictionary(Dic("sub/dic_sub.txt"));
			Assert.Null(Dic("sub/dic_sub.txt"));
			Assert.False(File.Exists(Path.Combine(mGhost, "ghost/master/sub/dic_sub.txt")));
		}

		[Fact]
		public void J10_UnmanagedChoiceSurvivesAReload()
		{
			Open();
			Select(mRoot, "sub/dic_sub.txt");
			Menu(mRoot, "辞書(&D)", "管理外にする(&U)");
			Menu(mRoot, "ファイル(&F)", "保存(&S)");
			// The unmanaged choice is kept in the file, so it holds through save and reload.
			Menu(mRoot, "辞書(&D)", "再読み込み(&R)");
			Assert.False(Dic("sub/dic_sub.txt").isManaged);
			Assert.Equal(new[] { "＊OnSub" }, mRoot.eventTree.Nodes[2].Nodes.Cast<TreeNode>().Select(n => n.Text));

			Select(mRoot, "sub/dic_sub.txt");
			Menu(mRoot, "辞書(&D)", "管理下に戻す(&M)");
			Assert.Equal(new[] { "\\0sub" }, Dic("sub/dic_sub.txt").eventList[1].Lines);
			// Back under management, the events take the dictionary's file name.
			Assert.Equal(Dic("sub/dic_sub.txt").fileName, Dic("sub/dic_sub.txt").eventList[1].FileName);
			Menu(mRoot, "ファイル(&F)", "保存(&S)");
			Menu(mRoot, "辞書(&D)", "再読み込み(&R)");
			Assert.True(Dic("sub/dic_sub.txt").isManaged);
			Assert.Equal("OnSub", mRoot.satori.FindEventFirst("OnSub").Name);
		}

		[Fact]
		public void J11_AddedEventSitsAfterTheSelectedGroupAndRemoveTakesItOut()
		{
			Open();
			Select(mRoot, "dic01.txt\\＊OnBoot");
			SatoriEvent ev = mRoot.AddEvent("＊OnNew");
			Assert.Equal(new[] { "＊OnBoot", "＊OnNew", "＠挨拶" }, mRoot.eventTree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
			Menu(mRoot, "ファイル(&F)", "保存(&S)");
			// It is inserted after both OnBoot events and before ＠挨拶.
			Assert.Contains("\\0b\n＊OnNew\n＠挨拶", TestGhost.Read(mGhost, "ghost/master/dic01.txt"));

			Select(mRoot, "dic01.txt\\＊OnNew");
			mRoot.eventList.Items[0].Selected = true;
			mRoot.Search("OnNew");
			Menu(mRoot, "イベント(&E)", "削除(&D)");
			Assert.Null(mRoot.satori.FindEventFirst("OnNew"));
			Assert.Empty(Find<EventListView>(mRoot, "mSearchResult").Items);
			mRoot.satori.DeleteDictionary(Dic("dic01.txt"));
		}

		[Fact]
		public void J12_SearchFindsEventsInEveryDictionary()
		{
			TestGhost.Write(mGhost, "ghost/master/sub/dic_sub.txt", "＊OnBoot\n");
			Open();
			mRoot.Search("OnBoot");
			Assert.Equal(new[] { "dic01.txt", "dic01.txt", "sub/dic_sub.txt" },
				Find<EventListView>(mRoot, "mSearchResult").Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text).OrderBy(n => n));
		}

		[Fact]
		public void J13_SurfaceMultiplierScalesByWholeAndDecimalFactors()
		{
			TestGhost.Write(mGhost, "shell/master/surfaces.txt",
				"element0,overlay,a.png,10,21\ncollisionex1,Face,rect,7,9 //c\ncollision0,1,2,3,4,Head\nanimation0.pattern0,overlay,100,50,3,-7\nballoon.offset,15\npoint.centerx,33\n");
			Open();
			using (SurfaceMultiplier form = new SurfaceMultiplier(mRoot, mRoot.surfaces.directory + "/surfaces.txt"))
			{
				form.Show();
				Find<TextBox>(form, "scale").Text = "2";
				Find<Button>(form, "button2").PerformClick();
				// ×2 doubles the positions in element, collisionex, collision, animation offsets,
				// balloon.offset and point. The first three pattern numbers stay, and "9 //c"
				// loses its space.
				Assert.Equal("element0,overlay,a.png,20,42\ncollisionex1,Face,rect,14,18//c\ncollision0,2,4,6,8,Head\nanimation0.pattern0,overlay,100,50,6,-14\nballoon.offset,30\npoint.centerx,66\n",
					Editor(mRoot).Text.Replace("\r\n", "\n"));

				Find<TextBox>(form, "scale").Text = "1.5";
				Find<CheckBox>(form, "checkCollision").Checked = false;
				Find<Button>(form, "button2").PerformClick();
				// ×1.5 truncates toward zero: 21→31, -7→-10, 15→22, 33→49, 3→4. With collision
				// unchecked, those lines stay as written.
				Assert.Equal("element0,overlay,a.png,15,31\ncollisionex1,Face,rect,7,9 //c\ncollision0,1,2,3,4,Head\nanimation0.pattern0,overlay,100,50,4,-10\nballoon.offset,22\npoint.centerx,49\n",
					Editor(mRoot).Text.Replace("\r\n", "\n"));
			}
		}
	}
}

/*
 * Checks the dictionary parser and writer on in-memory text: labels, conditions, carried and
 * disabled lines, header settings, sorting, references and insertion. Most cases also save the
 * result and compare it with the input.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace Satolist.Tests
{
	// The dictionary format: reading with AddSatoriDicInternal, writing with SaveTextStream.
	public class DictionaryTests
	{
		/// <summary>
		/// Parses from a StringReader under a fixed path, file name and the root-folder alias, so
		/// no file is read.
		/// </summary>
		static SatoriDic Parse(string text)
		{
			return new SatoriData(null).AddSatoriDicInternal(new StringReader(text), "/g/dic.txt", "dic.txt", SatolistCommons.SATORI_ROOT_FOLDER);
		}

		static string Save(SatoriDic dic)
		{
			StringWriter writer = new StringWriter();
			writer.NewLine = "\n";
			SatoriData.SaveTextStream(dic, writer);
			return writer.ToString();
		}

		[Fact]
		public void LabelsGiveTypeNameAndCondition()
		{
			// The tab separates "a" from its condition, and eventList[0] is a header event even
			// though the text opens with a label.
			SatoriDic dic = Parse("＊a\tx＝＝1\n1\n＊b\n＠w\nword\n");
			SatoriEvent[] evs = dic.eventList.ToArray();
			Assert.Equal(SatoriEvent.TYPE.HEADER, evs[0].EventType);
			Assert.Equal(new[] { "a", "b", "w" }, evs.Skip(1).Select(ev => ev.Name));
			Assert.Equal("x＝＝1", evs[1].Condition);
			Assert.Null(evs[2].Condition);
			Assert.Equal(SatoriEvent.TYPE.WORD, evs[3].EventType);
			Assert.Equal("＠w", SatoriKeyword.GetEventFullName(evs[3]));
			Assert.Equal(new[] { "word" }, evs[3].Lines);
		}

		[Fact]
		public void PhiCarriesTheNextLineAndInlineMarkerKeepsALabelLine()
		{
			string text = "＊a\nlineφ\n＊carried\n＃＃＃インラインイベント\n＊inline\n＊b\n";
			SatoriDic dic = Parse(text);
			// Because "lineφ" ends in φ, "＊carried" is body text, and the marker makes "＊inline"
			// body text too. The marker line is absent from Lines, yet the save reproduces it.
			Assert.Equal(new[] { "lineφ", "＊carried", "＊inline" }, dic.eventList[1].Lines);
			Assert.Equal(3, dic.eventList.Count);
			Assert.Equal(text, Save(dic));
		}

		[Fact]
		public void DisabledEventKeepsItsMarkerOnlyInTheFile()
		{
			string text = "＊さとりすとにより無効化_OnClose\nbye\n＊OnOpen\nhi\n";
			SatoriDic dic = Parse(text);
			// The marker prefix is stripped from Name and survives only as Enabled being false.
			Assert.Equal("OnClose", dic.eventList[1].Name);
			Assert.False(dic.eventList[1].Enabled);
			Assert.True(dic.eventList[2].Enabled);
			Assert.Equal(text, Save(dic));
		}

		[Fact]
		public void HeaderSettingsAreReadAndWrittenBack()
		{
			SatoriDic dic = Parse("＃c\n＃さとりすとが自動で作成した設定記述です。\nsatolist.descript,説明\nsatolist.disable_list,0\nsatolist.sort,1\n＊a\nsatolist.descript,text\n");
			Assert.Equal("説明", dic.descript);
			Assert.Equal(0, dic.readMode);
			Assert.True(dic.isAutoSort);
			// Inside an event, the same key is plain body text and not a setting.
			Assert.Equal(new[] { "satolist.descript,text" }, dic.eventList[1].Lines);
			Assert.Equal("＃c\n＃さとりすとが自動で作成した設定記述です。\nsatolist.descript,説明\nsatolist.disable_list,0\nsatolist.sort,1\n＊a\nsatolist.descript,text\n", Save(dic));

			// Unparsable values give readMode -1 and no auto sort, and this dictionary saves as
			// empty text.
			SatoriDic bad = Parse("satolist.disable_list,x\nsatolist.sort,y\n");
			Assert.Equal(-1, bad.readMode);
			Assert.False(bad.isAutoSort);
			Assert.Equal("", Save(bad));
		}

		[Fact]
		public void AutoSortGroupsEventsByFullNameInFirstOrder()
		{
			SatoriDic dic = Parse("satolist.sort,1\n＊b\n1\n＠b\n2\n＊a\n3\n＊b\n4\n");
			// Groups keep the order of first appearance, and the symbol is part of the key: ＊b (1,
			// 4), then ＠b (2), then ＊a (3).
			Assert.Equal(new[] { "1", "4", "2", "3" }, dic.eventList.Skip(1).Select(ev => ev.Lines[0]));
		}

		[Fact]
		public void CommentsAndBracketsAreStripped()
		{
			Assert.Equal("a", SatolistCommons.GetIgnoreCommentLine("a＃b"));
			Assert.Equal("aφ＃b", SatolistCommons.GetIgnoreCommentLine("aφ＃b"));
			Assert.Equal("", SatolistCommons.GetIgnoreCommentLine("＃all"));
			Assert.Equal("ad", SatolistCommons.GetIgnoreKakko("a「b」（c）d"));
			Assert.Matches(SatolistCommons.CreateWildCard("dic*.txt"), "dic_a.txt");
			Assert.DoesNotMatch(SatolistCommons.CreateWildCard("dic*.txt"), "dic_a.txt.bak");
			Assert.DoesNotMatch(SatolistCommons.CreateWildCard("dic*.txt"), "mydic.txt");
		}

		[Fact]
		public void ReferencesOfEachKind()
		{
			// For ＿shown\tchosen the name after the tab is taken, \q[go,script:\e] adds nothing,
			// and 「comment」 after ＃ is ignored.
			SatoriDic dic = Parse("＊a\n＞jump\n＿label\n＿shown\tchosen\n「kakko」と（paren）\n\\q[yes,OnYes]\\q[go,script:\\e]\n「in」\\q[x,OnX]＃「comment」\n");
			var refs = dic.eventList[1].References.Select(r => r.Type + ":" + r.Name);
			Assert.Equal(new[] {
				"Choice:jump", "SatoriChoice:label", "SatoriChoice:chosen",
				"Kakko:kakko", "Kakko:paren", "Choice:OnYes", "Kakko:in", "Choice:OnX" }, refs);
		}

		[Fact]
		public void AutoInsertNextLineDropsAndWritesTrailingBlankLines()
		{
			// This is a static setting, so the finally resets it; tests in this assembly run one
			// at a time, so no other test sees the value 1.
			ProjectData.autoInsertNextLine.mValue = 1;
			try
			{
				SatoriDic dic = Parse("＊a\n1\n\n\n＊b\n2\n");
				// ＊a keeps one of its two blank lines. The expected save has one blank line after
				// each event, and the empty header gives the leading \n.
				Assert.Equal(new[] { "1", "" }, dic.eventList[1].Lines);
				Assert.Equal(new[] { "2" }, dic.eventList[2].Lines);
				Assert.Equal("\n＊a\n1\n\n\n＊b\n2\n\n", Save(dic));
			}
			finally
			{
				ProjectData.autoInsertNextLine.mValue = 0;
			}
		}

		[Fact]
		public void AddEventGoesAfterTheGroupAtTheTopOrAtTheEnd()
		{
			SatoriDic dic = Parse("＊a\n＊a\n＊b\n");
			SatoriEvent afterA = new SatoriEvent(dic) { EventType = SatoriEvent.TYPE.EVENT, Name = "new1" };
			// With ＊a as the anchor, new1 goes after the last ＊a.
			dic.AddEvent(afterA, "＊a");
			SatoriEvent sameName = new SatoriEvent(dic) { EventType = SatoriEvent.TYPE.EVENT, Name = "b" };
			// An event whose full name already exists joins its group and ignores the anchor.
			dic.AddEvent(sameName, "＊a");
			SatoriEvent top = new SatoriEvent(dic) { EventType = SatoriEvent.TYPE.WORD, Name = "w" };
			// Using the file name as the anchor puts the event first, ahead even of the header.
			dic.AddEvent(top, "dic.txt");
			SatoriEvent last = new SatoriEvent(dic) { EventType = SatoriEvent.TYPE.EVENT, Name = "new2" };
			dic.AddEvent(last, "＊b");
			Assert.Equal(new[] { "＠w", "＊", "＊a", "＊a", "＊new1", "＊b", "＊b", "＊new2" }, dic.eventList.Select(SatoriKeyword.GetEventFullName));
			Assert.True(dic.isChanged);
		}

		[Fact]
		public void UnmanagedTextLabelsSkipCarriedAndInlineLines()
		{
			SatoriDic dic = new SatoriDic();
			dic.isManaged = false;
			dic.unmanagedText = "＊a\nxφ\n＊carried\n＃＃＃インラインイベント\n＊inline\n＠w\t1\n＊a\n";
			// Labels come out once each in first order, cut at the tab, and without the carried or
			// inline lines.
			Assert.Equal(new[] { "＊a", "＠w" }, dic.unmanagedAnalyzer.Labels);
			dic.unmanagedText += "＊added\n";
			dic.isChanged = true;
			Assert.Equal("＊added", dic.unmanagedAnalyzer.Labels.Last());
		}
	}
}

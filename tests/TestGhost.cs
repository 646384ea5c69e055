/*
 * Builds a throwaway ghost folder under the temp path, holding three dictionaries and one
 * non-dictionary text file, all written in Shift_JIS. Read turns CRLF into LF so results compare
 * with \n strings. The assembly attribute stops tests from running in parallel, so changes to
 * static ProjectData settings cannot overlap between tests.
 */
using System;
using System.IO;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Satolist.Tests
{
	// A ghost folder in the temp directory, with Shift_JIS dictionaries.
	static class TestGhost
	{
		public static readonly Encoding SJIS = Encoding.GetEncoding("Shift_JIS");

		public const string DIC01 = "＃ header\nsatolist.descript,説明\n＊OnBoot\n\\0（時刻）「挨拶」\n＞OnNext\n＊OnBoot\t（Ｒ０）＝＝1\n\\0b\n＠挨拶\nやあ\n";
		public const string DIC_SUB = "＊OnSub\n\\0sub\n";
		/// <summary>
		/// Unlike the other two files, DIC_OFF opens with disable_list set to 1.
		/// </summary>
		public const string DIC_OFF = "satolist.disable_list,1\n＊OnOff\n\\0off\n";

		public static string Make()
		{
			// The Guid in N format gives every call its own folder.
			string dir = Path.Combine(Path.GetTempPath(), "satolist_test_" + Guid.NewGuid().ToString("N"));
			Write(dir, "ghost/master/dic01.txt", DIC01);
			Write(dir, "ghost/master/sub/dic_sub.txt", DIC_SUB);
			Write(dir, "ghost/master/dic_off.txt", DIC_OFF);
			Write(dir, "ghost/master/readme.txt", "not a dictionary");
			return dir;
		}

		public static void Write(string dir, string relative, string text)
		{
			string path = Path.Combine(dir, relative);
			// Missing parent folders are created, such as sub for dic_sub.txt.
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, text, SJIS);
		}

		public static string Read(string dir, string relative)
		{
			return File.ReadAllText(Path.Combine(dir, relative), SJIS).Replace("\r\n", "\n");
		}
	}
}

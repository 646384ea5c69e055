/*
 * Gives each event its label symbol: ＠ for word groups and ＊ for headers and events, so a word
 * group named w becomes "＠w".
 */
namespace Satolist
{
	/// <summary>
	/// ラベルの記号
	/// </summary>
	public static class SatoriKeyword
	{
		public static char GetTypeChar(SatoriEvent.TYPE type)
		{
			return (type == SatoriEvent.TYPE.WORD) ? '＠' : '＊';
		}

		// 記号つきの名前。ツリーの名前ノードの文字列になる
		public static string GetEventFullName(SatoriEvent ev)
		{
			return GetTypeChar(ev.EventType) + ev.Name;
		}
	}
}

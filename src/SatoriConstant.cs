/*
 * Holds a fixed, publicly shared list of getter names, stored in a static readonly array. Several
 * entries contain an empty 「」 pair, and the rest are plain names.
 */
namespace Satolist
{
	public class SatoriConstant
	{
		/// <summary>
		/// readonly only stops the field from being reassigned. The array elements can still be
		/// overwritten by any caller, and the list keeps entries in their written order, repeats
		/// included.
		/// </summary>
		public static readonly string[] SATORI_GETTER = {
			"現在年"
			, "現在月"
			, "現在日"
			, "現在曜日"
			, "現在時"
			, "現在分"
			, "現在秒"
			, "起動回数"
			, "累計時"
			, "累計分"
			, "累計秒"
			, "起動時"
			, "起動分"
			, "起動秒"
			, "ＯＳ起動時"
			, "ＯＳ起動分"
			, "ＯＳ起動秒"
			, "単純累計秒"
			, "単純起動秒"
			, "単純ＯＳ起動秒"
			, "単純累計分"
			, "単純起動分"
			, "単純ＯＳ起動分"
			, "最終トークからの経過秒"
			, "ゴースト起動時間累計ミリ秒"
			, "サーフェス0"
			, "サーフェス1"
			, "前回終了時サーフェス0"
			, "前回終了時サーフェス1"
			, "文「」の存在"
			, "単語群「」の存在"
			, "変数「」の存在"
			, "文「」の数"
			, "単語群「」の数"
			, "里々のバージョン"
			, "本体の所在"
			, "Sender"
			, "Status"
			, "Charset"
			, "隣で起動しているゴースト"
			, "起動しているゴースト数"
			, "乱数１～１０"
			, "選択ラベル"
			, "選択ＩＤ"
			, "選択番号"
			, "導入済み「」の存在"
			, "導入済みプラグイン「」のID"
			, "使ってるぞグラフ「」の本体側の名前"
			, "使ってるぞグラフ「」の本体側の名前"
			, "使ってるぞグラフ「」の相方側の名前"
			, "使ってるぞグラフ「」の起動回数"
			, "使ってるぞグラフ「」の単純累計分"
			, "使ってるぞグラフ「」の起動割合"
			, "使ってるぞグラフ「」の状態"
			, "countTalk"
			, "countNoNameTalk"
			, "countEventTalk"
			, "countOtherTalk"
			, "countWords"
			, "countWord"
			, "countVariable"
			, "countAnchor"
			, "countParenthesis"
			, "countLine"
		};
	}
}

/*
 * Keeps each setting as one text line made of a fixed head followed by the value text, plus colour
 * data for keywords and a generic tree node. Load replaces a setting's value only when a line
 * starts with its head, and Save writes head and value back as one line. Subclasses convert the
 * value text for bool, string and int.
 */
namespace Satolist {
	/// <summary>
	/// -hogeの形式の設定行の文字列を読み取る。
	/// </summary>
	public abstract class SaveSetting<Type> {
		protected string mHead;
		public Type mValue;

		protected abstract string GiveString();
		protected abstract Type GiveType(string data);

		/// <summary>
		/// 設定名
		/// </summary>
		public SaveSetting(string head, Type defaultValue) {
			mHead = head;
			mValue = defaultValue;
		}

		/// <summary>
		/// lineをロードする。
		/// </summary>
		public void Load(string line) {
			// A line not starting with the head leaves the current value untouched; with head
			// "-size", the line "-size12" passes "12" on.
			if (line.IndexOf(mHead) == 0) {
				mValue = this.GiveType(line.Substring(mHead.Length));
			}
		}

		/// <summary>
		/// セーブする。
		/// </summary>
		/// <param name="wr">書き込む先</param>
		public void Save(System.IO.TextWriter wr) {
			wr.WriteLine(mHead + this.GiveString());
		}
	}

	/// <summary>
	/// 設定用のbool
	/// </summary>
	public class BoolSaveSetting : SaveSetting<bool> {
		public BoolSaveSetting(string head, bool defaultValue) : base(head, defaultValue) { }

		/// <summary>
		/// Writes "True" or "False", which bool.Parse reads back.
		/// </summary>
		protected override string GiveString() { return mValue.ToString(); }
		protected override bool GiveType(string data) { return bool.Parse(data); }
	}

	/// <summary>
	/// 設定用のstring
	/// </summary>
	public class StringSaveSetting : SaveSetting<string> {
		public StringSaveSetting(string head, string defaultValue) : base(head, defaultValue) { }

		protected override string GiveString() { return mValue; }
		protected override string GiveType(string data) { return data; }
	}

	/// <summary>
	/// 設定用のint
	/// </summary>
	public class IntSaveSetting : SaveSetting<int> {
		public IntSaveSetting(string head, int defaultValue) : base(head, defaultValue) { }

		protected override string GiveString() { return mValue.ToString(); }
		/// <summary>
		/// Text that is not an integer or overflows throws out of Load, leaving mValue unchanged.
		/// </summary>
		protected override int GiveType(string data) { return int.Parse(data); }
	}

	/// <summary>
	/// キーワードのカラー情報
	/// </summary>
	public class KeyWordColor {
		public enum UseState {
			INVALID,
			DEFAULT,
			USER,
		}

		public string mSettingName = "";	//設定文字列
		public int mBackColor;				//背景色
		public int mForeColor;				//文字色
		public string[] mRegex = new string[] { };		//正規表現配列
		public string[] mKeyWords = new string[] { };	//キーワード配列
		public UseState mUseState;
	}

	/// <summary>
	/// リスト化できるTreeのノード。
	/// </summary>
	public class ListTreeNode<Type> {
		public Type data;
		/// <summary>
		/// Starts empty, so children can be added without a null check.
		/// </summary>
		public System.Collections.Generic.List<ListTreeNode<Type>> nodes = new System.Collections.Generic.List<ListTreeNode<Type>>();
	}
}

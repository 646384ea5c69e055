namespace Satolist
{
	/// <summary>
	/// イベントの行が参照している名前
	/// </summary>
	public class SatoriReference
	{
		public enum ReferenceType
		{
			Choice,  // ＞ の行、\q[] のジャンプ先
			SatoriChoice,  // ＿ の行
			Kakko,  // 括弧の中身
		}

		public string Name;
		public ReferenceType Type;

		public SatoriReference(string name, ReferenceType type)
		{
			Name = name;
			Type = type;
		}
	}
}

namespace Satolist
{
	/// <summary>
	/// 選択しているシェル
	/// </summary>
	public class Surfaces
	{
		public string directory;  // <ゴースト>/shell/master
	}
}

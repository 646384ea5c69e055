/*
 * Holds state for the open ghost: the folder names shown for it and the choices last made in the
 * upload wizard. RootWindow.OpenGhost replaces the whole object, so every field returns to its
 * default.
 */
using System.Collections.Generic;

namespace Satolist
{
	/// <summary>
	/// 開いているゴーストの、この実行中だけの状態
	/// </summary>
	public class GhostData
	{
		public List<string> mLoadedFolder = new List<string>();  // 表示するフォルダの別名（末尾の / なし）

		// アップロードウィザードで前回選んだもの
		public bool mIsUpdateUploadNoShell;
		public bool mIsUpdateUploadDiff;
		public bool mIsUploadNar;
		public bool mIsUploadBoth;
		/// <summary>
		/// -1 means nothing has been chosen yet in this run.
		/// </summary>
		public int mUsedUpdateUploadIndex = -1;
		public int mUsedNarUploadIndex = -1;
	}
}

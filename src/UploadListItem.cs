/*
 * Holds one upload preset and fills it from a settings line by sending each field through a typed
 * setting reader. ToString returns the preset name, which is what a list of presets displays.
 */
using System;

namespace Satolist
{
	/// <summary>
	/// アップロード先のプリセット。設定ファイルの -uploadName の行から次のプリセットまで
	/// </summary>
	public class UploadListItem
	{
		public enum UploadMode
		{
			Ftp,
			NarNaLoader,
			NarNaLoader2,
			NarNaUploaderGlue,
		}

		public const string NAME_HEAD = "-uploadName";

		public string mName = "";
		public UploadMode mUploadMode = UploadMode.Ftp;
		public string mHostName = "";  // ポートつきでもよい
		public string mDirectory = "";
		public string mUserName = "";
		public string mPassword = "";
		public string mNarName = "";
		public bool mIsEveryInputPassword;  // アップロードのたびにパスワードを尋ねる
		public bool mIsUsePassive = true;
		public bool mIsUseSSL;

		public void Load(string line)
		{
			// Every field is read from the same line: each setting starts from the field's current
			// value, loads the line, and its mValue becomes the field's new value.
			mName = Read(new StringSaveSetting(NAME_HEAD, mName), line);
			// Enum.Parse throws ArgumentException unless the text is an UploadMode name or number.
			mUploadMode = (UploadMode)Enum.Parse(typeof(UploadMode), Read(new StringSaveSetting("-uploadMode", mUploadMode.ToString()), line));
			mHostName = Read(new StringSaveSetting("-uploadHost", mHostName), line);
			mDirectory = Read(new StringSaveSetting("-uploadDirectory", mDirectory), line);
			mUserName = Read(new StringSaveSetting("-uploadUser", mUserName), line);
			mPassword = Read(new StringSaveSetting("-uploadPassword", mPassword), line);
			mNarName = Read(new StringSaveSetting("-uploadNarName", mNarName), line);
			mIsEveryInputPassword = Read(new BoolSaveSetting("-uploadEveryInputPassword", mIsEveryInputPassword), line);
			mIsUsePassive = Read(new BoolSaveSetting("-uploadPassive", mIsUsePassive), line);
			mIsUseSSL = Read(new BoolSaveSetting("-uploadSSL", mIsUseSSL), line);
		}

		/// <summary>
		/// All ten reads go through this helper, and each setting object is dropped once its value
		/// is taken.
		/// </summary>
		private static T Read<T>(SaveSetting<T> setting, string line)
		{
			setting.Load(line);
			return setting.mValue;
		}

		public override string ToString()
		{
			return mName;
		}
	}
}

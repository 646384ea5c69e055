/*
 * Uploads and downloads files over FTP with one FtpWebRequest per operation. Each request is built
 * by Create from the stored credentials, passive and SSL flags, with KeepAlive off. UpLoad first
 * creates parent folders it has not tried yet, then sends the file, retrying on failure. Cancel
 * sets a flag that makes every later Create throw, and aborts the request last stored in mRequest.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace Satolist
{
	/// <summary>
	/// FTP でアップロード先のディレクトリにファイルを送る。要求ごとに接続を閉じる
	/// </summary>
	public class FtpUpload
	{
		private const int RETRY_MAX = 3;

		private string mUserName;
		private string mPassword;
		private string mHost;  // "ホスト名" か "ホスト名:ポート"
		private string mDirectory;
		private bool mIsUsePassive;
		private bool mIsUseSSL;
		/// <summary>
		/// Receives (attempt number, maximum) before each retry, for example (1, 3), then (2, 3),
		/// then (3, 3).
		/// </summary>
		private Action<int, int> mRetry;
		/// <summary>
		/// Holds folder paths already tried, relative to the host root and ending in "/". Once
		/// tried, a folder is never requested again by this instance, whether it was made or
		/// already existed.
		/// </summary>
		private HashSet<string> mMadeFolders = new HashSet<string>();
		/// <summary>
		/// Marked volatile so that a flag set by Cancel on another thread is seen by the transfer
		/// loop.
		/// </summary>
		private volatile bool mCanceled;
		private FtpWebRequest mRequest;  // 送受信中の要求

		public FtpUpload(string user, string password, string host, string directory, bool passive, bool ssl)
		{
			mUserName = user;
			mPassword = password;
			mHost = host;
			mDirectory = directory;
			mIsUsePassive = passive;
			mIsUseSSL = ssl;
		}

		// 再試行の前に (何回目, 最大回数) で呼ばれる
		public void SetRetry(Action<int, int> retry)
		{
			mRetry = retry;
		}

		// remote はアップロード先ディレクトリからの相対パス。途中のフォルダは作る
		public void UpLoad(string local, string remote)
		{
			// With RETRY_MAX at 3 there are at most four attempts. Failures on retry 0, 1 and 2
			// are caught and followed by a one-second wait; a failure on retry 3 escapes. After
			// Cancel, the next failure escapes at once.
			for (int retry = 0; ; retry++)
			{
				try
				{
					MakeFolders(remote);
					FtpWebRequest request = Create(remote, WebRequestMethods.Ftp.UploadFile);
					using (Stream stream = request.GetRequestStream())
					using (FileStream file = File.OpenRead(local))
					{
						file.CopyTo(stream);
					}
					// The upload is complete only once GetResponse returns, after the request
					// stream has been closed by the using block.
					request.GetResponse().Close();
					return;
				}
				catch (Exception) when (!mCanceled && retry < RETRY_MAX)
				{
					if (mRetry != null) mRetry(retry + 1, RETRY_MAX);
					Thread.Sleep(1000);
				}
			}
		}

		// remote の中身を文字列で返す
		public string DownLoad(string remote)
		{
			// There is no retry here, and the content is decoded as UTF-8.
			FtpWebRequest request = Create(remote, WebRequestMethods.Ftp.DownloadFile);
			using (WebResponse response = request.GetResponse())
			using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
			{
				return reader.ReadToEnd();
			}
		}

		// 送受信中の要求を止める。以後の送受信は失敗する
		public void Cancel()
		{
			mCanceled = true;
			FtpWebRequest request = mRequest;
			// Reading mRequest into a local once keeps the null test and the Abort on the same
			// request, even if another thread replaces the field.
			if (request != null) request.Abort();
		}

		// 要求ごとに接続を閉じているので、残っている要求を忘れるだけ
		public void Disconnect()
		{
			mRequest = null;
		}

		private void MakeFolders(string remote)
		{
			// For mDirectory "/www/ghost/" and remote "shell/a.png", the path is
			// "www/ghost/shell/a.png". The loop then tries "www/", "www/ghost/" and
			// "www/ghost/shell/", but not the file name.
			string[] parts = RemotePath(remote).Split('/');
			string folder = "";
			for (int i = 0; i < parts.Length - 1; i++)
			{
				folder += parts[i] + "/";
				if (!mMadeFolders.Add(folder)) continue;
				// Any WebException is ignored, including the one Create throws after Cancel. The
				// upload request that follows then fails and goes through UpLoad's retry filter.
				try
				{
					// inDirectory is false because folder already starts with mDirectory.
					Create(folder, WebRequestMethods.Ftp.MakeDirectory, false).GetResponse().Close();
				}
				catch (WebException)
				{
					// 既にある
				}
			}
		}

		private string RemotePath(string remote)
		{
			// Trimming gives a path with no leading or trailing "/". An empty mDirectory gives "/"
			// + remote, which trims back to remote.
			return (mDirectory.Trim('/') + "/" + remote).Trim('/');
		}

		private FtpWebRequest Create(string remote, string method, bool inDirectory = true)
		{
			if (mCanceled) throw new WebException("キャンセルされました。", WebExceptionStatus.RequestCanceled);
			FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://" + mHost + "/" + (inDirectory ? RemotePath(remote) : remote));
			request.Method = method;
			request.Credentials = new NetworkCredential(mUserName, mPassword);
			request.UsePassive = mIsUsePassive;
			request.EnableSsl = mIsUseSSL;
			request.KeepAlive = false;
			// Stored so that Cancel can abort the request created most recently.
			mRequest = request;
			return request;
		}
	}
}

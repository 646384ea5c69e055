/*
 * Posts a nar file to an upload service as a multipart form and reads the outcome from the
 * returned HTML page. The constructor only stores the form values. UploadFile sends them with the
 * file bytes, fills mPageTitle, mResultCode and mResult by regular expressions, and returns a
 * one-line log of the HTTP status.
 */
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace Satolist
{
	/// <summary>
	/// ゴーストアップローダ サービスに nar を送る
	/// </summary>
	public class GhostUploaderConnect
	{
		public string mResultCode = "";  // "success" なら成功
		public string mPageTitle = "";
		public string mResult = "";

		private string mHost;
		private string mAction;
		private string mUserName;
		private string mPassword;
		private string mTarget;  // 旧版の送信先
		private string mItem;  // Version2 のゴーストID

		public GhostUploaderConnect(string host, string action, string user, string password, string target, string item)
		{
			mHost = host;
			mAction = action;
			mUserName = user;
			mPassword = password;
			mTarget = target;
			mItem = item;
		}

		// multipart/form-data で送り、応答のページから結果を読む。通信の記録を返す
		public string UploadFile(string nar)
		{
			using (HttpClient client = new HttpClient())
			using (MultipartFormDataContent content = new MultipartFormDataContent())
			{
				content.Add(new StringContent(mAction), "action");
				content.Add(new StringContent(mUserName), "id");
				content.Add(new StringContent(mPassword), "password");
				// target and item are added only when they are not null, so one class serves both
				// form layouts.
				if (mTarget != null) content.Add(new StringContent(mTarget), "target");
				if (mItem != null) content.Add(new StringContent(mItem), "item");
				// The whole file is read into memory; it is sent in the "file" field under its
				// name without folders.
				content.Add(new ByteArrayContent(File.ReadAllBytes(nar)), "file", Path.GetFileName(nar));
				// .Result blocks the calling thread until the reply arrives. A non-success status
				// does not throw, so the outcome is judged from mResultCode.
				HttpResponseMessage response = client.PostAsync(mHost, content).Result;
				string page = response.Content.ReadAsStringAsync().Result;
				mPageTitle = Find(page, "<title>(.*?)</title>");
				mResultCode = Find(page, "<p id=\"result\" class=\"(.*?)\">");
				// HTML entities in the message are decoded, so "&amp;" becomes "&".
				mResult = WebUtility.HtmlDecode(Find(page, "<p id=\"result\" class=\".*?\">(.*?)</p>"));
				return "POST " + mHost + ": " + (int)response.StatusCode + " " + response.ReasonPhrase;
			}
		}

		private static string Find(string page, string pattern)
		{
			// Singleline lets "." cross line breaks, so a multi-line paragraph is captured. When
			// nothing matches, Groups[1].Value is "", which leaves the field empty.
			return Regex.Match(page, pattern, RegexOptions.Singleline).Groups[1].Value;
		}
	}
}

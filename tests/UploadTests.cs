/*
 * Integration tests for uploading ghosts. A class fixture starts two pyftpdlib FTP servers that
 * share one root folder and an uploader script, each as a python3 process on a free loopback port.
 * Each test gets its own temporary ghost and drives UploadWizard either through its window or
 * headless, reading Console output and the server folders. ProjectData.uploadSettings is static
 * and shared, so the wizard test clears it before and after use. xUnit builds the fixture once for
 * the class and disposes it after the last test, which kills the servers and deletes both roots.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Satolist.Tests
{
	// The FTP servers (Debian's pyftpdlib) and the uploader stand-in on free loopback ports.
	public class UploadServers : IDisposable
	{
		/// <summary>
		/// A GUID in "N" format gives a new 32-hex-digit folder name on every run, so runs never
		/// reuse each other's files.
		/// </summary>
		public string FtpRoot = Path.Combine(Path.GetTempPath(), "satolist_ftp_" + Guid.NewGuid().ToString("N"));
		public string UploaderRoot = Path.Combine(Path.GetTempPath(), "satolist_uploader_" + Guid.NewGuid().ToString("N"));
		public string FtpHost;
		public string ReadOnlyFtpHost;
		public string UploaderUrl;
		/// <summary>
		/// Every started server process is kept here so that Dispose can kill it.
		/// </summary>
		List<Process> mProcesses = new List<Process>();

		public UploadServers()
		{
			Directory.CreateDirectory(FtpRoot);
			Directory.CreateDirectory(UploaderRoot);
			// Climbs from the test binary folder until some ancestor holds a "stubs" folder. The
			// trailing '/' is trimmed first because GetDirectoryName of "a/b/" only drops the
			// separator and would never climb.
			string stub = AppDomain.CurrentDomain.BaseDirectory;
			while (!Directory.Exists(Path.Combine(stub, "stubs"))) stub = Path.GetDirectoryName(stub.TrimEnd('/'));
			// The -w flag allows writes, and -u/-P set the login that Preset gives Ftp items.
			FtpHost = "127.0.0.1:" + Start("-m pyftpdlib -i 127.0.0.1 -w -d {1} -u ghost -P secret -p {0}", FtpRoot);
			// Without -w or a user, this server on the same root takes only anonymous, read-only
			// logins, so the retry test can get refused uploads.
			ReadOnlyFtpHost = "127.0.0.1:" + Start("-m pyftpdlib -i 127.0.0.1 -d {1} -p {0}", FtpRoot);
			// The script receives the port, the account ghostid/pw that Preset uses for uploader
			// modes, and the folder to store into.
			UploaderUrl = "http://127.0.0.1:" + Start(Path.Combine(stub, "stubs/ghost_uploader.py") + " {0} ghostid pw {1}", UploaderRoot) + "/upload";
		}

		/// <summary>
		/// Binding port 0 makes the OS pick a free port, which is released and passed to the server
		/// as {0}, with the folder as {1}. Polling then waits up to 100 × 100 ms, about 10 s, for
		/// the server to accept a connection, and throws if it never does.
		/// </summary>
		int Start(string arguments, string dir)
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			ProcessStartInfo info = new ProcessStartInfo("/usr/bin/python3", string.Format(arguments, port, dir));
			info.UseShellExecute = false;
			// Stderr is redirected and drained by an empty handler. This keeps server logs out of
			// the test output and stops a full pipe from blocking the server.
			info.RedirectStandardError = true;
			Process process = Process.Start(info);
			process.ErrorDataReceived += (sender, e) => { };
			process.BeginErrorReadLine();
			mProcesses.Add(process);
			for (int i = 0; i < 100; i++)
			{
				try
				{
					// A successful connect means the server is listening, so the probe connection
					// is closed at once.
					new TcpClient("127.0.0.1", port).Close();
					return port;
				}
				catch (SocketException)
				{
					Thread.Sleep(100);
				}
			}
			throw new Exception("server did not start: " + arguments);
		}

		public void Dispose()
		{
			foreach (Process process in mProcesses) process.Kill();
			Directory.Delete(FtpRoot, true);
			Directory.Delete(UploaderRoot, true);
		}
	}

	public class UploadTests : IClassFixture<UploadServers>, IDisposable
	{
		UploadServers mServers;
		/// <summary>
		/// xUnit makes a new instance for each test, so each test gets a fresh ghost folder, and
		/// Dispose deletes it.
		/// </summary>
		string mGhost = TestGhost.Make();

		public UploadTests(UploadServers servers)
		{
			mServers = servers;
			TestGhost.Write(mGhost, "shell/master/surfaces.txt", "surface0\n");
			// The nonar line keeps dic_off.txt out of the nar, and the noupdate line keeps
			// everything under shell/ out of update uploads, as J15 checks.
			TestGhost.Write(mGhost, "developer_options.txt", "ghost/master/dic_off.txt,nonar\nshell/,noupdate\n");
		}

		public void Dispose()
		{
			Directory.Delete(mGhost, true);
		}

		/// <summary>
		/// Ftp items get FtpHost and the ghost/secret login. Every other mode gets the uploader URL
		/// and ghostid/pw. The directory names a subfolder under the server's root.
		/// </summary>
		UploadListItem Preset(UploadListItem.UploadMode mode, string directory, string narName = "ghost.nar")
		{
			UploadListItem item = new UploadListItem();
			item.mUploadMode = mode;
			item.mHostName = (mode == UploadListItem.UploadMode.Ftp) ? mServers.FtpHost : mServers.UploaderUrl;
			item.mDirectory = directory;
			item.mUserName = (mode == UploadListItem.UploadMode.Ftp) ? "ghost" : "ghostid";
			item.mPassword = (mode == UploadListItem.UploadMode.Ftp) ? "secret" : "pw";
			item.mNarName = narName;
			return item;
		}

		// Runs the uploads without the window, as another tool would, and returns what they printed.
		static string Headless(Action<UploadWizard> upload, bool cancel = false)
		{
			// Console.Out is swapped for a StringWriter to capture progress text, and the finally
			// block restores it even if the upload throws.
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			try
			{
				UploadWizard wizard = new UploadWizard(UploadWizard.UPLOAD_TYPE.GHOST);
				wizard.mTryCancel = cancel;
				upload(wizard);
			}
			finally
			{
				Console.SetOut(console);
			}
			return output.ToString();
		}

		static T Find<T>(Control parent, string name) where T : Control
		{
			// Searches nested controls recursively and takes the first match, so a wrong name
			// throws IndexOutOfRangeException.
			return (T)parent.Controls.Find(name, true)[0];
		}

		// Clicks through the wizard for an update upload and returns the list of what was sent.
		static List<string> RunWizard(RootWindow root, bool diff)
		{
			// The clicks choose an update upload, pick the first preset, set diff mode and then
			// start the upload. DoEvents lets the window process its messages while the loop waits
			// up to 300 × 50 ms, about 15 s, for UPLOAD_COMPLETE.
			using (UploadWizard wizard = new UploadWizard(root, UploadWizard.UPLOAD_TYPE.GHOST))
			{
				wizard.Show();
				Button next = Find<Button>(wizard, "buttonNext");
				Find<RadioButton>(wizard, "uploadTypeUpdate").Checked = true;
				next.PerformClick();
				Find<ListBox>(wizard, "listBox1").SelectedIndex = 0;
				next.PerformClick();
				Find<CheckBox>(wizard, "defUpload").Checked = diff;
				next.PerformClick();
				next.PerformClick();
				for (int i = 0; i < 300 && wizard.mState != UploadWizard.STATE.UPLOAD_COMPLETE; i++)
				{
					Application.DoEvents();
					Thread.Sleep(50);
				}
				Assert.Equal("アップロードが完了しました。", Find<Label>(wizard, "completeLabel").Text);
				// The first listBox2 entry is skipped, and the rest are the sent paths in order.
				return Find<ListBox>(wizard, "listBox2").Items.Cast<string>().Skip(1).ToList();
			}
		}

		[Fact]
		public void J14_WizardSendsEveryFileThenOnlyTheChangedOnes()
		{
			// The list is cleared so that index 0, which RunWizard selects, is this preset.
			ProjectData.uploadSettings.Clear();
			ProjectData.uploadSettings.Add(Preset(UploadListItem.UploadMode.Ftp, "wizard"));
			using (RootWindow root = new RootWindow())
			{
				root.Show();
				root.OpenGhost(mGhost);
				// The first run sends every file, including the nonar and noupdate ones, with
				// updates2.dau and updates.txt last.
				Assert.Equal(new[] { "developer_options.txt", "ghost/master/dic01.txt", "ghost/master/dic_off.txt", "ghost/master/readme.txt",
					"ghost/master/sub/dic_sub.txt", "shell/master/surfaces.txt", "updates2.dau", "updates.txt" }, RunWizard(root, false));
				TestGhost.Write(mGhost, "ghost/master/sub/dic_sub.txt", "＊changed\n");
				// In diff mode only the edited file and the two regenerated list files are sent.
				Assert.Equal(new[] { "ghost/master/sub/dic_sub.txt", "updates2.dau", "updates.txt" }, RunWizard(root, true));
			}
			Assert.Equal("＊changed\n", TestGhost.Read(mServers.FtpRoot, "wizard/ghost/master/sub/dic_sub.txt"));
			ProjectData.uploadSettings.Clear();
		}

		[Fact]
		public void J15_UploadsWithoutTheWindowAndPrintsProgress()
		{
			UploadListItem item = Preset(UploadListItem.UploadMode.Ftp, "headless");
			EasyDeveloperOptionsAnalyzer opt = new EasyDeveloperOptionsAnalyzer(Path.Combine(mGhost, "developer_options.txt"));
			string output = Headless(wizard =>
			{
				new UploadWizard(UploadWizard.UPLOAD_TYPE.GHOST, opt).UploadUpdateFile(item, false, mGhost, false);
				new UploadWizard(UploadWizard.UPLOAD_TYPE.GHOST, opt).UploadNarFile(item, mGhost, false);
			});
			// The update has seven files because shell/ is excluded, and updates2.dau is the sixth
			// of them.
			Assert.Contains("アップロードしています。:Upload: 6 / 7 updates2.dau", output);
			// One completion line is expected for the update upload and one for the nar upload.
			Assert.Equal(2, output.Split('\n').Count(line => line.Trim() == "完了しました。"));
			Assert.False(File.Exists(Path.Combine(mServers.FtpRoot, "headless/shell/master/surfaces.txt")));
			using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(mServers.FtpRoot, "headless/ghost.nar")))
			{
				// The nar drops dic_off.txt but keeps shell files. Ordinal sorting puts
				// "updates.txt" before "updates2.dau" because '.' (0x2E) sorts below '2' (0x32).
				Assert.Equal(new[] { "developer_options.txt", "ghost/master/dic01.txt", "ghost/master/readme.txt", "ghost/master/sub/dic_sub.txt",
					"shell/master/surfaces.txt", "updates.txt", "updates2.dau" }, zip.Entries.Select(e => e.FullName).OrderBy(n => n, StringComparer.Ordinal));
			}
		}

		[Fact]
		public void NarGoesToTheUploaderServiceInEachModeAndAWrongPasswordShowsItsError()
		{
			UploadListItem v1 = Preset(UploadListItem.UploadMode.NarNaLoader, "t1");
			UploadListItem v2 = Preset(UploadListItem.UploadMode.NarNaLoader2, "t2");
			UploadListItem glue = Preset(UploadListItem.UploadMode.NarNaUploaderGlue, "t3", "*LOGIN_GHOST_UPLOADER*");
			// Each mode must store the nar as directory/temp.nar. Opening it with ZipFile proves
			// it is a valid zip.
			foreach (UploadListItem item in new[] { v1, v2, glue })
			{
				string output = Headless(wizard => wizard.UploadNarFile(item, mGhost, false));
				Assert.Contains("データを送信しました。:アップロードサービス「Ghost Uploader (stand-in)」からのメッセージ:", output);
				Assert.Contains("stored " + item.mDirectory + "/temp.nar", output);
				ZipFile.OpenRead(Path.Combine(mServers.UploaderRoot, item.mDirectory, "temp.nar")).Dispose();
			}
			v2.mPassword = "wrong";
			Assert.Contains("エラーが発生しました。", Headless(wizard => wizard.UploadNarFile(v2, mGhost, false)));
		}

		[Fact]
		public void CancelEndsTheUploadBeforeTheNextFile()
		{
			// Passing true sets mTryCancel before the upload. The missing "canceled" folder shows
			// that no file reached the server.
			string output = Headless(wizard => wizard.UploadUpdateFile(Preset(UploadListItem.UploadMode.Ftp, "canceled"), false, mGhost, false), true);
			Assert.EndsWith("キャンセルしました。", output.Trim());
			Assert.False(Directory.Exists(Path.Combine(mServers.FtpRoot, "canceled")));
		}

		[Fact]
		public void DeveloperOptionsMatchFilesAndFolders()
		{
			// a.txt matches only at the root, folder/ matches everything below it but not
			// folder.txt, and the line without a comma gives no option. A missing options file
			// yields no options.
			TestGhost.Write(mGhost, "developer_options.txt", "a.txt,nonar\nfolder/,noupdate,nonar\nno options line\n");
			EasyDeveloperOptionsAnalyzer opt = new EasyDeveloperOptionsAnalyzer(Path.Combine(mGhost, "developer_options.txt"));
			Assert.True(opt.HasOption("a.txt", "nonar"));
			Assert.False(opt.HasOption("a.txt", "noupdate"));
			Assert.False(opt.HasOption("dir/a.txt", "nonar"));
			Assert.True(opt.HasOption("folder/sub/b.txt", "noupdate"));
			Assert.False(opt.HasOption("folder.txt", "nonar"));
			Assert.False(new EasyDeveloperOptionsAnalyzer(Path.Combine(mGhost, "none.txt")).HasOption("a.txt", "nonar"));
		}

		[Fact]
		public void UpdateFilesListEachFileAndAreReadBack()
		{
			TestGhost.Write(mGhost, "shell/master/abc.txt", "abc");
			List<string> files = RootWindow.CreateUpdate(null, mGhost + "/shell/master", UploadWizard.UPLOAD_TYPE.SHELL, null);
			Assert.Equal(new[] { "abc.txt", "surfaces.txt", "updates2.dau", "updates.txt" }, files);
			string dau = File.ReadAllText(mGhost + "/shell/master/updates2.dau");
			Assert.StartsWith("abc.txt\u0001900150983cd24fb0d6963f7d28e17f72\u0001size=3\u0001\r\n", dau);
			// updates.txt is a charset line plus the same entries, each prefixed with "file,".
			Assert.Equal("charset,UTF-8\r\nfile," + dau.Replace("\r\nsurfaces", "\r\nfile,surfaces"), File.ReadAllText(mGhost + "/shell/master/updates.txt"));

			UpdateHash local = new UpdateHash();
			local.InitFromFile(mGhost + "/shell/master/updates2.dau", UpdateHash.FileType.updates2_dau);
			UpdateHash remote = new UpdateHash();
			// The uppercase hash still matches abc.txt, so Compare ignores case. Hash "000" makes
			// surfaces.txt differ, and updates2.dau, which remote lacks, compares false.
			remote.InitFromMemory("charset,UTF-8\r\nfile,abc.txt\u0001900150983CD24FB0D6963F7D28E17F72\u0001size=3\u0001\r\nfile,surfaces.txt\u0001000\u0001size=9\u0001\r\n", UpdateHash.FileType.updates_txt);
			Assert.True(UpdateHash.Compare("abc.txt", local, remote));
			Assert.False(UpdateHash.Compare("surfaces.txt", local, remote));
			Assert.False(UpdateHash.Compare("updates2.dau", local, remote));
		}

		[Fact]
		public void FailedTransferIsRetriedThenGivenUpAndCancelStopsTheRetries()
		{
			string file = Path.Combine(mGhost, "developer_options.txt");
			List<int> retries = new List<int>();
			FtpUpload ftp = new FtpUpload("anonymous", "a@b", mServers.ReadOnlyFtpHost, "", true, false);
			// The read-only server refuses the upload. Each retry is recorded as retry*10+max, so
			// 13, 23, 33 means three tries out of 3 before the WebException.
			ftp.SetRetry((retry, max) => retries.Add(retry * 10 + max));
			Assert.Throws<WebException>(() => ftp.UpLoad(file, "refused.txt"));
			Assert.Equal(new[] { 13, 23, 33 }, retries);

			retries.Clear();
			ftp = new FtpUpload("anonymous", "a@b", mServers.ReadOnlyFtpHost, "", true, false);
			// Calling Cancel inside the first retry callback stops further retries, but UpLoad
			// still throws.
			ftp.SetRetry((retry, max) => { retries.Add(retry); ftp.Cancel(); });
			Assert.Throws<WebException>(() => ftp.UpLoad(file, "refused.txt"));
			Assert.Equal(new[] { 1 }, retries);
		}
	}
}

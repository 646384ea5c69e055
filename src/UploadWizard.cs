/*
 * A wizard form that walks the user through choosing an upload format (network update files, a nar
 * archive, or both), an upload preset and a password and options, and then runs the upload on a
 * background task. mState records the current page, and the Next, Back and Cancel handlers switch
 * on it. Each Open* method hides every page and then shows one. The choices for each kind of
 * upload are kept in two UploadSetting objects. Worker threads report through ProgressInvoke,
 * which marshals onto the UI thread. In BOTH mode the update upload runs first, and its completion
 * starts the nar upload. The two upload methods can also run with no UI, writing to the console
 * instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace Satolist
{
	public class UploadWizard : Form
	{
		/// <summary>
		/// UploadWizard は、RootWindowが作成されてからでないと動きません。
		/// </summary>
		/// <param name="root"></param>
		public UploadWizard(RootWindow root, UPLOAD_TYPE type, EasyDeveloperOptionsAnalyzer opt = null, GhostData ghost_data = null)
		{
			// Creates the controls, so it has to run before any control is touched below.
			InitializeComponent();
			mRoot = root;
			mUploadType = type;
			// A null ghost_data falls back to the current GhostSettings entry; every saved
			// preference below is read from and written to this object.
			if (ghost_data != null)
			{
				mGhostData = ghost_data;
			}
			else
			{
				mGhostData = GhostSettings.mCurrent;
			}
			switch (mUploadType)
			{
				case UPLOAD_TYPE.GHOST:
					// For a ghost, the folder two levels above the satori directory is used as the
					// ghost root, which matches the text of label7.
					mTargetDir = mRoot.satori.Directory + @"/../..";
					break;
				case UPLOAD_TYPE.SHELL:
					mTargetDir = mRoot.surfaces.directory;
					// Shell uploads turn off and disable the skip-shell option.
					checkBoxNoShell.Checked = false;
					checkBoxNoShell.Enabled = false;
					label7.Text = "選択しているシェルをアップロードします。";
					break;
			}
			mOpt = opt;
			
			// Because a shell upload disabled the box above, it stays unchecked even if the saved
			// preference asks for it.
			checkBoxNoShell.Checked = checkBoxNoShell.Enabled && mGhostData.mIsUpdateUploadNoShell;
			defUpload.Checked = mGhostData.mIsUpdateUploadDiff;

			// Restores the format used last time; a saved nar flag wins over the both flag.
			if (mGhostData.mIsUploadNar)
			{
				uploadTypeNar.Checked = true;
			}
			else if (mGhostData.mIsUploadBoth)
			{
				uploadTypeBoth.Checked = true;
			}
			else
			{
				uploadTypeUpdate.Checked = true;
			}

			// Presets are added in list order, so a listBox1 index equals an index into
			// ProjectData.uploadSettings, which the saved mUsed*UploadIndex values rely on.
			if (ProjectData.uploadSettings.Count > 0)
			{
				foreach (UploadListItem uli in ProjectData.uploadSettings)
				{
					listBox1.Items.Add(uli);
				}

				OpenUploadSelectTypePanel();
			}
			else
			{
				// With no presets the wizard shows only the message page, and Cancel is the only
				// enabled button.
				mState = STATE.NO_UPLAOD_SETTING;
				noUpdateSettingPanel.Visible = true;
				buttonCancel.Enabled = true;
			}
		}

		/// <summary>
		/// Creates no controls and leaves mRoot null, so the upload methods take their source_dir
		/// branches.
		/// </summary>
		public UploadWizard(UPLOAD_TYPE type, EasyDeveloperOptionsAnalyzer opt = null)
		{
			mUploadType = type;
			mOpt = opt;
		}

		/// <summary>
		/// One value per wizard page or phase; the button handlers decide where to go from it.
		/// </summary>
		public enum STATE
		{
			NO_UPLAOD_SETTING,
			UPLOAD_TYPE_SELECT,
			UPLOAD_TARGET_SELECT_UPDATE,
			UPLOAD_TARGET_SELECT_NAR,
			UPLOAD_READY,
			UPLOAD_PROGRESS,
			UPLOAD_COMPLETE,
			UPLOAD_INPUT_PASSWORD_UPDATE,
			UPLOAD_INPUT_PASSWORD_NAR,
			UPLOAD_INPUT_SUPPORT_KEY,
		}

		public enum UPLOAD_MODE
		{
			UPDATE,
			NAR,
			BOTH,
		}

		public STATE mState;
		public UPLOAD_MODE mMode;
		/// <summary>
		/// Set by Cancel while an upload runs and read on the worker thread, so that an exception
		/// or a loop exit is reported as a cancellation.
		/// </summary>
		public bool mTryCancel;
		public RootWindow mRoot;
		public enum UPLOAD_TYPE
		{
			GHOST,
			SHELL,
		}

		/// <summary>
		/// Copy of the enable_invoke argument, kept for UpdateRetry, whose callback signature
		/// cannot carry it.
		/// </summary>
		public bool mEnableInvoke = true;
		/// <summary>
		/// Base text that UpdateRetry adds its retry note to.
		/// </summary>
		private string originalProgressText = "";
		/// <summary>
		/// Filled on the worker thread and listed, then cleared, by the completion handler.
		/// </summary>
		private List<string> mUploadedFiles = new List<string>();
		/// <summary>
		/// True while the update part runs, so the completion handler can tell when to chain the
		/// nar upload in BOTH mode.
		/// </summary>
		private bool mCurrentUploadUpdate = true;

		/// <summary>
		/// The choices for one upload kind: the preset, its list index, a password typed on the
		/// wizard, the nar name and the skip-shell flag.
		/// </summary>
		public class UploadSetting
		{
			public string mNarName;
			public string mPassword;
			public bool mNoShell;
			public int mUploadPresetIndex;
			public UploadListItem mUploadPreset;
		}

		private UploadSetting mUploadUpdateSetting = new UploadSetting();

		private UploadSetting mUploadNarSetting = new UploadSetting();

		/// <summary>
		/// true selects the update-file setting and false the nar setting.
		/// </summary>
		public UploadSetting GetUploadSetting(bool is_update)
		{
			if (is_update)
				return mUploadUpdateSetting;
			else
				return mUploadNarSetting;
		}

		/// <summary>
		/// The live FTP connection, kept in a field so Cancel can reach it from the UI thread; the
		/// upload methods set it back to null when they finish.
		/// </summary>
		private FtpUpload ftp;

		private string mTargetDir;

		private UPLOAD_TYPE mUploadType;

		private EasyDeveloperOptionsAnalyzer mOpt;

		private GhostData mGhostData;

		/// <summary>
		/// Before an upload, Cancel closes the form. During an upload it only flags and aborts the
		/// transfer, and the form stays open until the worker reports CANCELED.
		/// </summary>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			switch (mState)
			{
				case STATE.NO_UPLAOD_SETTING:
				case STATE.UPLOAD_TYPE_SELECT:
				case STATE.UPLOAD_TARGET_SELECT_UPDATE:
				case STATE.UPLOAD_TARGET_SELECT_NAR:
				case STATE.UPLOAD_READY:
				case STATE.UPLOAD_COMPLETE:
				case STATE.UPLOAD_INPUT_PASSWORD_UPDATE:
				case STATE.UPLOAD_INPUT_PASSWORD_NAR:
					Close();
					break;
				case STATE.UPLOAD_PROGRESS:
					mTryCancel = true;
					if (ftp != null)
						ftp.Cancel();
					progressTitle.Text = "キャンセルしています。";
					break;
			}
		}

		/// <summary>
		/// Steps back along the path buttonNext_Click took. In BOTH mode the nar target page
		/// returns to the update password page.
		/// </summary>
		private void buttonBack_Click(object sender, EventArgs e)
		{
			switch (mState)
			{
				case STATE.UPLOAD_TARGET_SELECT_UPDATE:
					OpenUploadSelectTypePanel();
					break;
				case STATE.UPLOAD_TARGET_SELECT_NAR:
					if (mMode == UPLOAD_MODE.NAR)
					{
						OpenUploadSelectTypePanel();
					}
					else
					{
						OpenPasswordPanel(STATE.UPLOAD_INPUT_PASSWORD_UPDATE);
					}
					break;
				case STATE.UPLOAD_READY:
					if (mMode == UPLOAD_MODE.UPDATE)
					{
						OpenPasswordPanel(STATE.UPLOAD_INPUT_PASSWORD_UPDATE);
					}
					else
					{
						// Reached in NAR and BOTH modes; the nar step was the last one before
						// Ready, and whether it had a password page depends on the nar preset.
						if (GetUploadSetting(false).mUploadPreset.mIsEveryInputPassword)
						{
							OpenPasswordPanel(STATE.UPLOAD_INPUT_PASSWORD_NAR);
						}
						else
						{
							OpenUploadTargetSelectPanel(STATE.UPLOAD_TARGET_SELECT_NAR);
						}
					}
					break;
				case STATE.UPLOAD_INPUT_PASSWORD_UPDATE:
					OpenUploadTargetSelectPanel(STATE.UPLOAD_TARGET_SELECT_UPDATE);
					break;
				case STATE.UPLOAD_INPUT_PASSWORD_NAR:
					OpenUploadTargetSelectPanel(STATE.UPLOAD_TARGET_SELECT_NAR);
					break;
			}
		}

		private void buttonNext_Click(object sender, EventArgs e)
		{
			switch (mState)
			{
				case STATE.UPLOAD_TYPE_SELECT:
					// The radio buttons map to the mode; NAR is the fallback when neither Update
					// nor Both is checked.
					if (uploadTypeUpdate.Checked)
						mMode = UPLOAD_MODE.UPDATE;
					else if (uploadTypeBoth.Checked)
						mMode = UPLOAD_MODE.BOTH;
					else
						mMode = UPLOAD_MODE.NAR;
					// Clearing the selection fires SelectedIndexChanged while mState is still
					// UPLOAD_TYPE_SELECT, so the handler leaves both settings untouched.
					listBox1.SelectedItem = null;
					if (mMode == UPLOAD_MODE.NAR)
						OpenUploadTargetSelectPanel(STATE.UPLOAD_TARGET_SELECT_NAR);
					else
						OpenUploadTargetSelectPanel(STATE.UPLOAD_TARGET_SELECT_UPDATE);
					break;
				case STATE.UPLOAD_TARGET_SELECT_UPDATE:
					UploadListItem ul = (UploadListItem)listBox1.SelectedItem;
					// Presets that target the ななろだ uploaders cannot take update files, so the
					// wizard stays on this page.
					if (ul.mNarName == "*LOGIN_GHOST_UPLOADER*" || ul.mUploadMode == UploadListItem.UploadMode.NarNaLoader || ul.mUploadMode == UploadListItem.UploadMode.NarNaLoader2) {
						MessageBox.Show("ななろだ にアップロードする場合は、ネットワーク更新ファイルではなく、戻るボタンを押してからnarゴーストアーカイブのアップロードをしてください。\r\nnarのアップロードで、ネットワーク更新情報も同時にアップロードされます。");
						return;
					}
					OpenPasswordPanel(STATE.UPLOAD_INPUT_PASSWORD_UPDATE);
					break;
				case STATE.UPLOAD_TARGET_SELECT_NAR:
					// The nar password page is shown only when the preset asks for a password
					// every time; otherwise the wizard goes straight to Ready.
					if (GetUploadSetting(false).mUploadPreset.mIsEveryInputPassword)
					{
						OpenPasswordPanel(STATE.UPLOAD_INPUT_PASSWORD_NAR);
					}
					else
					{
						OpenUpdateReadyPanel();
					}
					break;
				case STATE.UPLOAD_INPUT_PASSWORD_UPDATE:
					// Whatever is in the box is stored, even when it was hidden and cleared; the
					// upload methods use it only if the preset asks for a password every time.
					GetUploadSetting(true).mPassword = textBox1.Text;
					if (mMode == UPLOAD_MODE.BOTH)
					{
						OpenUploadTargetSelectPanel(STATE.UPLOAD_TARGET_SELECT_NAR);
					}
					else
					{
						OpenUpdateReadyPanel();
					}
					break;
				case STATE.UPLOAD_INPUT_PASSWORD_NAR:
					GetUploadSetting(false).mPassword = textBox1.Text;
					OpenUpdateReadyPanel();
					break;
				case STATE.UPLOAD_READY:
					// Clears any earlier cancel request before a new worker starts.
					mTryCancel = false;
					// Captured on the UI thread because the worker reads this setting, not the
					// checkbox.
					GetUploadSetting(true).mNoShell = checkBoxNoShell.Checked;
					// Saves the choices to mGhostData so the next wizard opens with the same
					// format and presets.
					switch (mMode)
					{
						case UPLOAD_MODE.UPDATE:
							mGhostData.mIsUploadNar = false;
							mGhostData.mIsUploadBoth = false;
							mGhostData.mUsedUpdateUploadIndex = GetUploadSetting(true).mUploadPresetIndex;
							mGhostData.mIsUpdateUploadDiff = defUpload.Checked;
							mGhostData.mIsUpdateUploadNoShell = checkBoxNoShell.Checked;
							StartUploadUpdateFile();

							break;
						case UPLOAD_MODE.NAR:
							mGhostData.mIsUploadNar = true;
							mGhostData.mIsUploadBoth = false;
							mGhostData.mUsedNarUploadIndex = GetUploadSetting(false).mUploadPresetIndex;
							StartUploadNarFile();
							break;
						// BOTH starts only the update upload here; UploadProgressUpdate starts the
						// nar upload when this one completes.
						default:
							mGhostData.mIsUploadNar = false;
							mGhostData.mIsUploadBoth = true;
							mGhostData.mUsedNarUploadIndex = GetUploadSetting(false).mUploadPresetIndex;
							mGhostData.mUsedUpdateUploadIndex = GetUploadSetting(true).mUploadPresetIndex;
							mGhostData.mIsUpdateUploadDiff = defUpload.Checked;
							mGhostData.mIsUpdateUploadNoShell = checkBoxNoShell.Checked;
							StartUploadUpdateFile();
							break;
					}
					
					// The worker's Invoke calls wait for this UI-thread handler to return, so this
					// panel is visible before any progress is applied.
					OpenUpdateProgressPanel();
					break;
				case STATE.UPLOAD_COMPLETE:
					Close();
					break;
			}
		}

		#region Open

		/// <summary>
		/// Each Open* method calls this first and then re-enables only the panel and buttons its
		/// page needs.
		/// </summary>
		private void AllControlClose()
		{
			noUpdateSettingPanel.Visible = false;
			uploadTypeSelectPanel.Visible = false;
			uploadProgressPanel.Visible = false;
			targetSelectPanel.Visible = false;
			uploadReadyPanel.Visible = false;
			completedPanel.Visible = false;
			inputPasswordPanel.Visible = false;

			buttonNext.Enabled = false;
			buttonCancel.Enabled = false;
			buttonBack.Enabled = false;
		}

		private void OpenUploadSelectTypePanel()
		{
			AllControlClose();

			mState = STATE.UPLOAD_TYPE_SELECT;

			uploadTypeSelectPanel.Visible = true;

			buttonCancel.Enabled = true;
			buttonNext.Enabled = true;
		}

		/// <summary>
		/// When this kind has no preset yet, the saved index is selected. The kind's setting is
		/// then synced with the selection, and Next is enabled only when a preset is chosen.
		/// </summary>
		private void OpenUploadTargetSelectPanel(STATE next_state)
		{
			AllControlClose();

			if (next_state == STATE.UPLOAD_TARGET_SELECT_NAR)
			{
				label3.Text = "NARファイルのアップロード先を選択します。";
			}
			else
			{
				label3.Text = "更新ファイルのアップロード先を選択します。";
			}

			mState = next_state;

			targetSelectPanel.Visible = true;

			buttonBack.Enabled = true;
			bool is_update = next_state == STATE.UPLOAD_TARGET_SELECT_UPDATE;
			if (GetUploadSetting(is_update).mUploadPreset == null)
			{
				int return_index = -1;

				if (next_state == STATE.UPLOAD_TARGET_SELECT_UPDATE)
				{
					return_index = mGhostData.mUsedUpdateUploadIndex;
				}
				else
				{
					return_index = mGhostData.mUsedNarUploadIndex;
				}

				// Ignores -1 and indices past the end of the list, such as those left after
				// presets were removed.
				if (return_index >= 0 && return_index < listBox1.Items.Count)
				{
					// Setting the index fires SelectedIndexChanged with mState already set, so the
					// handler also fills in the preset and the summary text.
					listBox1.SelectedIndex = return_index;
				}
			}

			if (listBox1.SelectedItem != null)
			{
				GetUploadSetting(is_update).mUploadPreset = (UploadListItem)listBox1.SelectedItem;
				GetUploadSetting(is_update).mUploadPresetIndex = listBox1.SelectedIndex;
			}
			else
			{
				GetUploadSetting(is_update).mUploadPreset = null;
				GetUploadSetting(is_update).mUploadPresetIndex = -1;
			}

			buttonNext.Enabled = GetUploadSetting(is_update).mUploadPreset != null;
			buttonCancel.Enabled = true;
		}

		/// <summary>
		/// Builds the confirmation text from both settings and copies the nar preset's mNarName
		/// into the nar setting.
		/// </summary>
		private void OpenUpdateReadyPanel()
		{
			AllControlClose();

			string update_type;
			string strUploadUpdate = "";
			string strUploadNar = "";

			UploadListItem uploadForUpdate = GetUploadSetting(true).mUploadPreset;
			if (uploadForUpdate != null)
			{
				update_type = "ネットワーク更新ファイル";
				strUploadUpdate = "アップロード対象: " + update_type + "\r\nホスト名: " + uploadForUpdate.mHostName + "\r\nディレクトリ: " + uploadForUpdate.mDirectory;
				if (checkBoxNoShell.Checked)
				{
					strUploadUpdate += "\r\nshell/ 以下のアップロードをスキップ";
				}
				if (defUpload.Checked)
				{
					strUploadUpdate += "\r\n差分アップロード";
				}
			}

			UploadListItem uploadForNar = GetUploadSetting(false).mUploadPreset;
			if (uploadForNar != null)
			{
				update_type = "Nar ゴーストアーカイブ";
				// For ななろだ presets the ghost ID shown is mUserName; for Version2 it is mDirectory.
				if (uploadForNar.mNarName == "*LOGIN_GHOST_UPLOADER*" || (uploadForNar.mUploadMode == UploadListItem.UploadMode.NarNaLoader))
				{
					strUploadNar = "アップローダホスト: " + uploadForNar.mHostName + "\r\n送信先名: " + uploadForNar.mHostName + "\r\nゴーストID: " + uploadForNar.mUserName;
					GetUploadSetting(false).mNarName = uploadForNar.mNarName;
				}
				else if (uploadForNar.mUploadMode == UploadListItem.UploadMode.NarNaLoader2)
				{
					strUploadNar = "アップローダホスト: " + uploadForNar.mHostName + "\r\n送信先名: " + uploadForNar.mHostName + "\r\nゴーストID: " + uploadForNar.mDirectory;
					GetUploadSetting(false).mNarName = uploadForNar.mNarName;
				}
				else
				{
					strUploadNar = "アップロード対象: " + update_type + "\r\nホスト名: " + uploadForNar.mHostName + "\r\nディレクトリ: " + uploadForNar.mDirectory + "\r\nnarファイル名: " + uploadForNar.mNarName;
					GetUploadSetting(false).mNarName = uploadForNar.mNarName;
				}
			}

			// BOTH joins the two summaries with a blank line.
			switch (mMode)
			{
				case UPLOAD_MODE.UPDATE:
					readyUpdateSetting.Text = strUploadUpdate;
					break;
				case UPLOAD_MODE.NAR:
					readyUpdateSetting.Text = strUploadNar;
					break;
				case UPLOAD_MODE.BOTH:
					readyUpdateSetting.Text = strUploadUpdate + "\r\n\r\n" + strUploadNar;
					break;
			}

			mState = STATE.UPLOAD_READY;

			uploadReadyPanel.Visible = true;

			buttonBack.Enabled = true;
			buttonNext.Enabled = true;
			buttonCancel.Enabled = true;
		}

		private void OpenUpdateProgressPanel()
		{
			AllControlClose();

			mState = STATE.UPLOAD_PROGRESS;

			uploadProgressPanel.Visible = true;

			buttonCancel.Enabled = true;
		}

		private void OpenCompletedPanel()
		{
			AllControlClose();

			mState = STATE.UPLOAD_COMPLETE;

			completedPanel.Visible = true;

			buttonNext.Text = "完了";
			buttonNext.Enabled = true;
		}

		/// <summary>
		/// The options are hidden and unchecked in NAR mode, so a nar-only run never skips shell/
		/// or uses diff mode. The password box appears only if the preset asks for a password every
		/// time.
		/// </summary>
		private void OpenPasswordPanel(STATE next_state)
		{
			AllControlClose();

			mState = next_state;

			inputPasswordPanel.Visible = true;

			buttonBack.Enabled = true;
			buttonNext.Enabled = true;
			buttonCancel.Enabled = true;

			checkBoxNoShell.Visible = mMode != UPLOAD_MODE.NAR;
			defUpload.Visible = mMode != UPLOAD_MODE.NAR;

			if (!checkBoxNoShell.Visible)
			{
				labelUploadOptions.Visible = false;
				checkBoxNoShell.Checked = false;
				defUpload.Checked = false;
			}
			else
			{
				labelUploadOptions.Visible = true;
			}

			// Expects the preset of that kind to be set already; the page is only opened after its
			// target page.
			textBox1.Visible = GetUploadSetting(next_state == STATE.UPLOAD_INPUT_PASSWORD_UPDATE).mUploadPreset.mIsEveryInputPassword;

			if (GetUploadSetting(next_state == STATE.UPLOAD_INPUT_PASSWORD_UPDATE).mUploadPreset.mIsEveryInputPassword)
			{
				labelFtpPassword.Visible = true;
				textBox1.Visible = true;
				textBox1.Focus();

			}
			else
			{
				labelFtpPassword.Visible = false;
				textBox1.Visible = false;
				// Clearing the hidden box means the next Next stores an empty password, which is
				// unused for such presets.
				textBox1.Clear();
			}
		}

		#endregion Open

		#region Upload

		/// <summary>
		/// The checkbox is read on the UI thread before the task starts. A continuous bar is used
		/// because the file count is known.
		/// </summary>
		private void StartUploadUpdateFile()
		{
			UploadListItem item = GetUploadSetting(true).mUploadPreset;
			progressBar1.Style = ProgressBarStyle.Continuous;
			bool isDefUpload = defUpload.Checked;
			mCurrentUploadUpdate = true;
			Task.Factory.StartNew(() =>
			{
				UploadUpdateFile(item, isDefUpload);
			});
		}

		private void StartUploadNarFile()
		{
			UploadListItem item = GetUploadSetting(false).mUploadPreset;
			// A marquee is used for the nar because its progress has no count.
			progressBar1.Style = ProgressBarStyle.Marquee;
			mCurrentUploadUpdate = false;
			Task.Factory.StartNew(() =>
			{
				UploadNarFile(item);
			});
		}

		#endregion Upload

		#region UI Multi Thread

		private delegate void UploadProgress(UploadProgressItem progress);
		private delegate void UploadProgressText(string progress);

		/// <summary>
		/// Runs on the UI thread. Any end value other than STAY fills the result page and opens it,
		/// except an update completion in BOTH mode.
		/// </summary>
		private void UploadProgressUpdate(UploadProgressItem progress)
		{
			// Maximum is set before Value so Value stays in range; for example, max=12 and value=3
			// shows a quarter-full bar.
			progressBar1.Maximum = progress.max;
			progressBar1.Value = progress.value;

			progressMessage.Text = progress.message;
			progressTitle.Text = progress.title;

			if (progress.end != UploadProgressItem.ENDINFOMATION.STAY)
			{

				switch (progress.end)
				{
					case UploadProgressItem.ENDINFOMATION.ERROR:
						completeLabel.Text = "エラーが発生して失敗しました。";
						completeInfo.Text = progress.message;
						break;
					case UploadProgressItem.ENDINFOMATION.COMPLETED:
						completeLabel.Text = "アップロードが完了しました。";
						completeInfo.Text = "";
						listBox2.Items.Add("アップロードしたファイル：");
						foreach (var file in mUploadedFiles)
						{
							listBox2.Items.Add(file);
						}
						listBox2.Visible = true;
						mUploadedFiles.Clear();

						// Starts the nar and returns without the completion page. The update file
						// names stay in listBox2, and a second header and the nar name are added
						// when the nar finishes.
						if (mCurrentUploadUpdate && mMode == UPLOAD_MODE.BOTH)
						{
							StartUploadNarFile();
							mCurrentUploadUpdate = false;
							return;
						}
						break;
					case UploadProgressItem.ENDINFOMATION.CANCELED:
						completeLabel.Text = "キャンセルしました。";
						completeInfo.Text = "";
						break;
					case UploadProgressItem.ENDINFOMATION.HTTP_RESULT:
						completeLabel.Text = progress.title;
						completeInfo.Text = progress.message;
						break;
				}

				OpenCompletedPanel();
			}
		}

		private void UpdateProgressTextUpdate(string text)
		{
			progressMessage.Text = text;
		}

		/// <summary>
		/// Invoke blocks the worker until the UI thread has applied the update. Without invoke,
		/// title and message are printed as "title:message", or whichever one is non-empty.
		/// </summary>
		private void ProgressInvoke(UploadProgressItem progress, bool enable_invoke)
		{
			if (enable_invoke)
			{
				Invoke(new UploadProgress(UploadProgressUpdate), progress);
			}
			else
			{
				if (!String.IsNullOrEmpty(progress.title) && !String.IsNullOrEmpty(progress.message))
				{
					Console.WriteLine(progress.title + ":" + progress.message);
				}
				else if (!String.IsNullOrEmpty(progress.title))
				{
					Console.WriteLine(progress.title);
				}
				else if (!String.IsNullOrEmpty(progress.message))
				{
					Console.WriteLine(progress.message);
				}
			}
		}

		/// <summary>
		/// Packs the ghost or shell into temp.nar under the temp directory's nar_arc folder. The
		/// file is sent either to an HTTP ghost uploader or over FTP, and the result is reported
		/// through ProgressInvoke. The temp file is deleted afterwards, whatever the outcome.
		/// </summary>
		public void UploadNarFile(UploadListItem item, string source_dir = null, bool enable_invoke = true)
		{
			mEnableInvoke = enable_invoke;
			GetUploadSetting(false).mNarName = item.mNarName;
			UploadProgressItem progress = new UploadProgressItem();
			progress.end = UploadProgressItem.ENDINFOMATION.STAY;
			progress.max = 1;
			progress.value = 0;
			progress.title = "narを作成しています。";
			progress.message = "";
			originalProgressText = "";
			String temp_dir = null;
			if (mRoot != null)
			{
				temp_dir = mRoot.mTempDirectory;
			}
			else
			{
				temp_dir = RootWindow.MakeTempDirectoryPath();
			}
			ProgressInvoke(progress, enable_invoke);
			try
			{
				try
				{
					// Removes leftovers from an earlier run; a failure such as a missing folder is
					// ignored.
					System.IO.Directory.Delete(temp_dir + "nar_arc", true);
				}
				catch
				{
				}
				System.IO.Directory.CreateDirectory(temp_dir + "nar_arc");

				if (mRoot != null)
				{
					mRoot.CreateNar(temp_dir + "nar_arc/temp.nar", mUploadType, mOpt);
				}
				else
				{
					//mRoot と source_dir はどちらかのみ設定が必要です。
					RootWindow.CreateNar(null, source_dir, temp_dir + "nar_arc/temp.nar", mUploadType, mOpt);
				}

				progress.title = "ネットワークを準備しています。";
				ProgressInvoke(progress, enable_invoke);

				// Login-uploader presets in NarNaUploaderGlue mode and NarNaLoader presets pass
				// mDirectory as the fifth connector argument; Version2 passes it as the sixth
				// instead.
				if ((item.mNarName == "*LOGIN_GHOST_UPLOADER*" && item.mUploadMode == UploadListItem.UploadMode.NarNaUploaderGlue) || item.mUploadMode == UploadListItem.UploadMode.NarNaLoader)
                {
					if (item.mHostName.IndexOf("http://") != 0 && item.mHostName.IndexOf("https://") != 0)
					{
						item.mHostName = "http://" + item.mHostName;
					}
					GhostUploaderConnect ghost_uploader = new GhostUploaderConnect(item.mHostName,"upload", item.mUserName, item.mIsEveryInputPassword ? GetUploadSetting(false).mPassword : item.mPassword, item.mDirectory, null);
					progress.title = "ゴーストアップローダ サービスにアップロードしています。";
					ProgressInvoke(progress, enable_invoke);
					string log = ghost_uploader.UploadFile(temp_dir + "nar_arc/temp.nar");
					progress.message = log;
					// Both outcomes end as HTTP_RESULT and differ only in title; the message is
					// then replaced by the service's page title and reply.
					if (ghost_uploader.mResultCode == "success")
					{
						progress.title = "データを送信しました。";
						progress.end = UploadProgressItem.ENDINFOMATION.HTTP_RESULT;
					}
					else
					{
						progress.title = "データを送信しましたが、エラーが発生しました。";
						progress.end = UploadProgressItem.ENDINFOMATION.HTTP_RESULT;
					}

					progress.message = "アップロードサービス「" + ghost_uploader.mPageTitle + "」からのメッセージ:\r\n\r\n" + ghost_uploader.mResult;
				}
				else if (item.mUploadMode == UploadListItem.UploadMode.NarNaLoader2)
				{
					if (item.mHostName.IndexOf("http://") != 0 && item.mHostName.IndexOf("https://") != 0)
					{
						item.mHostName = "http://" + item.mHostName;
					}
					GhostUploaderConnect ghost_uploader = new GhostUploaderConnect(item.mHostName,"upload", item.mUserName, item.mIsEveryInputPassword ? GetUploadSetting(false).mPassword : item.mPassword, null, item.mDirectory);
					progress.title = "ななろだ Version2 にアップロードしています。";
					ProgressInvoke(progress, enable_invoke);
					string log = ghost_uploader.UploadFile(temp_dir + "nar_arc/temp.nar");
					progress.message = log;
					if (ghost_uploader.mResultCode == "success")
					{
						progress.title = "データを送信しました。";
						progress.end = UploadProgressItem.ENDINFOMATION.HTTP_RESULT;
					}
					else
					{
						progress.title = "データを送信しましたが、エラーが発生しました。";
						progress.end = UploadProgressItem.ENDINFOMATION.HTTP_RESULT;
					}
					progress.message = "アップロードサービス「" + ghost_uploader.mPageTitle + "」からのメッセージ:\r\n\r\n" + ghost_uploader.mResult;
				}
				else
				{
					// Uses the password typed on the wizard when the preset asks for one every
					// time, and the stored one otherwise.
					ftp = new FtpUpload(item.mUserName, item.mIsEveryInputPassword ? GetUploadSetting(false).mPassword : item.mPassword,
						item.mHostName, item.mDirectory, item.mIsUsePassive, item.mIsUseSSL);
					ftp.SetRetry(UpdateRetry);
					progress.title = "narをアップロードしています。";
					ProgressInvoke(progress, enable_invoke);

					// The remote file name is the preset's mNarName, copied into the nar setting at
					// the top of this method.
					ftp.UpLoad(temp_dir + "nar_arc/temp.nar", GetUploadSetting(false).mNarName);
					// The remote file name is recorded for the completion list.
					mUploadedFiles.Add(GetUploadSetting(false).mNarName);

					ftp.Disconnect();
					progress.title = "完了しました。";
					progress.end = UploadProgressItem.ENDINFOMATION.COMPLETED;
				}

				ProgressInvoke(progress, enable_invoke);
			}
			catch (Exception exp)
			{
				// Once cancel is requested, any exception, including the one from ftp.Cancel, is
				// reported as a cancellation and not an error.
				if (mTryCancel)
				{
					progress.end = UploadProgressItem.ENDINFOMATION.CANCELED;
					progress.value = progress.max;
					progress.message = "";
					progress.title = "キャンセルしました。";
				}
				else
				{
					progress.title = "失敗しました。";
					progress.end = UploadProgressItem.ENDINFOMATION.ERROR;
					progress.message = exp.ToString();
				}
				ProgressInvoke(progress, enable_invoke);
			}

			try
			{
				System.IO.File.Delete(temp_dir + "nar_arc/temp.nar");
			}
			catch
			{
			}

			// Clears the field so a later Cancel has no connection to act on.
			ftp = null;
		}

		/// <summary>
		/// Gets the list of update files and, in diff mode, loads the server's list and the local
		/// updates2.dau. Each file is uploaded unless it is under shell/ with skip-shell on, or the
		/// comparison marks it unchanged.
		/// </summary>
		public void UploadUpdateFile(UploadListItem item, bool isDefUpload, string source_dir = null, bool enable_invoke = true)
		{
			mEnableInvoke = enable_invoke;
			UploadProgressItem progress = new UploadProgressItem();

			try
			{
				progress.max = 1;
				progress.value = 0;
				progress.title = "アップデート情報を準備しています。";
				progress.message = "";
				progress.end = UploadProgressItem.ENDINFOMATION.STAY;
				ProgressInvoke(progress, enable_invoke);
				List<string> files = null;
				if (mRoot != null)
				{
					files = mRoot.CreateUpdate(mUploadType, mOpt);
				}
				else
				{
					//mRoot と source_dir はどちらかのみ設定が必要です。
					files = RootWindow.CreateUpdate(null, source_dir, mUploadType, mOpt);
					// Without mRoot the local files are read from source_dir.
					mTargetDir = source_dir;
				}

				ftp = new FtpUpload(item.mUserName, item.mIsEveryInputPassword ? GetUploadSetting(true).mPassword : item.mPassword,
					item.mHostName, item.mDirectory, item.mIsUsePassive, item.mIsUseSSL);

				ftp.SetRetry(UpdateRetry);

				string mem = null;
				UpdateHash hash_old = new UpdateHash();
				UpdateHash hash_new = new UpdateHash();
				// hash_new is filled from the server's copy and hash_old from the local
				// updates2.dau; UpdateHash.Compare uses both.
				if (isDefUpload)
				{
					//差分配信 支援データ読み込みと前処理
					//ステップ１　updates2.dau パース
					originalProgressText = "updates2.dau";
					progress.title = "差分情報の取得中です。";
					progress.message = originalProgressText;
					ProgressInvoke(progress, enable_invoke);
					try
					{
						mem = ftp.DownLoad("updates2.dau");
						hash_new.InitFromMemory(mem, UpdateHash.FileType.updates2_dau);
					}
					catch
					{
						// If updates2.dau cannot be fetched, updates.txt is tried next. If that
						// fails too, the error is swallowed and the upload goes on.
						if (mTryCancel)
						{
							progress.end = UploadProgressItem.ENDINFOMATION.CANCELED;
							progress.value = progress.max;
							progress.message = "";
							progress.title = "キャンセルしました。";
							ProgressInvoke(progress, enable_invoke);
							ftp = null;
							return;
						}

						{
							//updates.txt パース
							try
							{
								progress.message = "updates.txt";
								ProgressInvoke(progress, enable_invoke);
								mem = ftp.DownLoad("updates.txt");
								hash_new.InitFromMemory(mem, UpdateHash.FileType.updates_txt);
							}
							catch
							{
								if (mTryCancel)
								{
									progress.end = UploadProgressItem.ENDINFOMATION.CANCELED;
									progress.value = progress.max;
									progress.message = "";
									progress.title = "キャンセルしました。";
									ProgressInvoke(progress, enable_invoke);
									ftp = null;
									return;
								}
							}
						}
					}

					hash_old.InitFromFile(mTargetDir + "/updates2.dau", UpdateHash.FileType.updates2_dau);
				}
				// Each file adds one to value whether it is skipped or sent; for example, 10 files
				// with 3 under shell/ skipped still end at 10 of 10.
				progress.max = files.Count;
				progress.title = "アップロードしています。";
				int count = 0;
				foreach (string name in files)
				{
					count++;
					// Checked before each file, so a cancel takes effect between transfers unless
					// ftp.Cancel has already thrown.
					if (mTryCancel)
						break;
					progress.message = "Upload: " + count + " / " + files.Count + " " + name;
					originalProgressText = progress.message;
					ProgressInvoke(progress, enable_invoke);
					// Only paths that start with "shell/" are skipped, not ones that merely
					// contain it.
					if (GetUploadSetting(true).mNoShell && name.IndexOf("shell/") == 0)
					{
						progress.value++;
						continue;
					}

					if (isDefUpload && UpdateHash.Compare(name, hash_old, hash_new))
					{
						progress.value++;
						continue;
					}

					ftp.UpLoad(mTargetDir + "/" + name, name);
					progress.value++;
					mUploadedFiles.Add(name);
				}

				ftp.Disconnect();

				// A loop left through the cancel break is reported as canceled and not completed.
				if (mTryCancel)
				{
					progress.end = UploadProgressItem.ENDINFOMATION.CANCELED;
					progress.value = progress.max;
					progress.message = "";
					progress.title = "キャンセルしました。";
				}
				else
				{
					progress.end = UploadProgressItem.ENDINFOMATION.COMPLETED;
					progress.value = progress.max;
					progress.message = "";
					progress.title = "完了しました。";
				}

				ProgressInvoke(progress, enable_invoke);
			}
			catch (Exception exp)
			{
				if (mTryCancel)
				{
					progress.end = UploadProgressItem.ENDINFOMATION.CANCELED;
					progress.value = progress.max;
					progress.message = "";
					progress.title = "キャンセルしました。";
				}
				else
				{
					progress.title = "失敗しました。";
					progress.end = UploadProgressItem.ENDINFOMATION.ERROR;
					progress.message = exp.ToString();
				}
				ProgressInvoke(progress, enable_invoke);
			}

			ftp = null;
		}

		#endregion UI Multi Thread

		/// <summary>
		/// Acts only on the two target pages. It stores the selection in that kind's setting and
		/// describes the preset. ななろだ presets enable Next only when the nar-only format is checked.
		/// </summary>
		private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (mState == STATE.UPLOAD_TARGET_SELECT_NAR || mState == STATE.UPLOAD_TARGET_SELECT_UPDATE)
			{
				bool is_update = mState == STATE.UPLOAD_TARGET_SELECT_UPDATE;
				GetUploadSetting(is_update).mUploadPresetIndex = listBox1.SelectedIndex;
				GetUploadSetting(is_update).mUploadPreset = (UploadListItem)listBox1.SelectedItem;
				if (GetUploadSetting(is_update).mUploadPreset == null)
				{
					targetUpdateSetting.Text = "";
					buttonNext.Enabled = false;
				}
				else
				{
					UploadListItem uli = GetUploadSetting(is_update).mUploadPreset;
					if (uli.mNarName == "*LOGIN_GHOST_UPLOADER*" || uli.mUploadMode == UploadListItem.UploadMode.NarNaLoader)
					{
						string info = "■ななろだ アップロード\r\nホスト名: "+ uli.mHostName + "\r\nゴーストID: " +uli.mUserName;
						if (!uploadTypeNar.Checked)
						{
							info += "\r\n\r\nこのアップロード構成はNAR単体のアップロードでのみ使用可能です。";
						}
						targetUpdateSetting.Text = info;
						buttonNext.Enabled = uploadTypeNar.Checked;
					}
					else if (uli.mUploadMode == UploadListItem.UploadMode.NarNaLoader2)
					{
						string info = "■ななろだ Version2 アップロード\r\nホスト名: " + uli.mHostName + "\r\nゴーストID: " + uli.mDirectory;
						if (!uploadTypeNar.Checked)
						{
							info += "\r\n\r\nこのアップロード構成はNAR単体のアップロードでのみ使用可能です。。";
						}
						targetUpdateSetting.Text = info;
						buttonNext.Enabled = uploadTypeNar.Checked;
					}
					else
					{
						targetUpdateSetting.Text = "■FTP アップロード\r\nホスト名: " + uli.mHostName + "\r\nディレクトリ: " + uli.mDirectory;
						buttonNext.Enabled = true;
					}
				}
			}
		}

		private void uploadTypeUpdate_CheckedChanged(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Passed to FtpUpload through SetRetry. It adds the attempt number to the current message,
		/// for example "Upload: 2 / 5 a.txt (リトライ中... 1回目)".
		/// </summary>
		private void UpdateRetry(int retry, int retryMax)
		{
			if (mEnableInvoke)
			{
				this.Invoke(new UploadProgressText(UpdateProgressTextUpdate), originalProgressText + " (リトライ中... " + retry.ToString() + "回目)");
			}
			else
			{
				Console.WriteLine(originalProgressText + " (リトライ中... " + retry.ToString() + "回目)");
			}
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private IContainer components = null;

		private Panel noUpdateSettingPanel;
		private Label label1;
		private Button buttonNext;
		private Button buttonBack;
		private Button buttonCancel;
		private Panel uploadTypeSelectPanel;
		private RadioButton uploadTypeNar;
		private RadioButton uploadTypeUpdate;
		private Label label2;
		private Panel targetSelectPanel;
		/// <summary>
		/// One preset list serves both the update and the nar target pages.
		/// </summary>
		private ListBox listBox1;
		private Label label3;
		private Panel uploadReadyPanel;
		private Label label4;
		private Panel uploadProgressPanel;
		private Label progressMessage;
		private Label progressTitle;
		private ProgressBar progressBar1;
		private Label label5;
		private Panel completedPanel;
		private Label completeLabel;
		private Label completeInfo;
		private Label targetUpdateSetting;
		private Label readyUpdateSetting;
		private Panel inputPasswordPanel;
		private TextBox textBox1;
		private Label labelFtpPassword;
		private Label labelUploadOptions;
		private CheckBox checkBoxNoShell;
		private Label label6;
		private Label label7;
		private CheckBox defUpload;
		/// <summary>
		/// Shows the names of uploaded files on the completion page.
		/// </summary>
		private ListBox listBox2;
		private RadioButton uploadTypeBoth;

		/// <summary>
		/// 使用されているすべてのリソースをクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer's component container before the base form cleans up.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(UploadWizard));
			this.noUpdateSettingPanel = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonNext = new System.Windows.Forms.Button();
			this.buttonBack = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.uploadTypeSelectPanel = new System.Windows.Forms.Panel();
			this.uploadTypeBoth = new System.Windows.Forms.RadioButton();
			this.label7 = new System.Windows.Forms.Label();
			this.uploadTypeNar = new System.Windows.Forms.RadioButton();
			this.uploadTypeUpdate = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.targetSelectPanel = new System.Windows.Forms.Panel();
			this.targetUpdateSetting = new System.Windows.Forms.Label();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.uploadReadyPanel = new System.Windows.Forms.Panel();
			this.readyUpdateSetting = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.uploadProgressPanel = new System.Windows.Forms.Panel();
			this.progressMessage = new System.Windows.Forms.Label();
			this.progressTitle = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.label5 = new System.Windows.Forms.Label();
			this.completedPanel = new System.Windows.Forms.Panel();
			this.listBox2 = new System.Windows.Forms.ListBox();
			this.completeInfo = new System.Windows.Forms.Label();
			this.completeLabel = new System.Windows.Forms.Label();
			this.inputPasswordPanel = new System.Windows.Forms.Panel();
			this.defUpload = new System.Windows.Forms.CheckBox();
			this.label6 = new System.Windows.Forms.Label();
			this.labelUploadOptions = new System.Windows.Forms.Label();
			this.checkBoxNoShell = new System.Windows.Forms.CheckBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.labelFtpPassword = new System.Windows.Forms.Label();
			this.noUpdateSettingPanel.SuspendLayout();
			this.uploadTypeSelectPanel.SuspendLayout();
			this.targetSelectPanel.SuspendLayout();
			this.uploadReadyPanel.SuspendLayout();
			this.uploadProgressPanel.SuspendLayout();
			this.completedPanel.SuspendLayout();
			this.inputPasswordPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// noUpdateSettingPanel
			// 
			this.noUpdateSettingPanel.Controls.Add(this.label1);
			this.noUpdateSettingPanel.Location = new System.Drawing.Point(0, 0);
			this.noUpdateSettingPanel.Name = "noUpdateSettingPanel";
			this.noUpdateSettingPanel.Size = new System.Drawing.Size(520, 268);
			this.noUpdateSettingPanel.TabIndex = 0;
			this.noUpdateSettingPanel.Visible = false;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(20, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(245, 36);
			this.label1.TabIndex = 0;
			this.label1.Text = "アップロード設定がありません。\r\n「オプション」→「各種設定」→「更新」をクリックして、\r\nアップロードの設定を追加してください。";
			// 
			// buttonNext
			// 
			this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonNext.Enabled = false;
			this.buttonNext.Location = new System.Drawing.Point(406, 306);
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.Size = new System.Drawing.Size(118, 24);
			this.buttonNext.TabIndex = 1;
			this.buttonNext.Text = "次へ　＞";
			this.buttonNext.UseVisualStyleBackColor = true;
			this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
			// 
			// buttonBack
			// 
			this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonBack.Enabled = false;
			this.buttonBack.Location = new System.Drawing.Point(282, 307);
			this.buttonBack.Name = "buttonBack";
			this.buttonBack.Size = new System.Drawing.Size(118, 23);
			this.buttonBack.TabIndex = 2;
			this.buttonBack.Text = "＜ 戻る";
			this.buttonBack.UseVisualStyleBackColor = true;
			this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Enabled = false;
			this.buttonCancel.Location = new System.Drawing.Point(158, 307);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(118, 23);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "キャンセル";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// uploadTypeSelectPanel
			// 
			this.uploadTypeSelectPanel.Controls.Add(this.uploadTypeBoth);
			this.uploadTypeSelectPanel.Controls.Add(this.label7);
			this.uploadTypeSelectPanel.Controls.Add(this.uploadTypeNar);
			this.uploadTypeSelectPanel.Controls.Add(this.uploadTypeUpdate);
			this.uploadTypeSelectPanel.Controls.Add(this.label2);
			this.uploadTypeSelectPanel.Location = new System.Drawing.Point(0, 0);
			this.uploadTypeSelectPanel.Name = "uploadTypeSelectPanel";
			this.uploadTypeSelectPanel.Size = new System.Drawing.Size(536, 268);
			this.uploadTypeSelectPanel.TabIndex = 1;
			this.uploadTypeSelectPanel.Visible = false;
			// 
			// uploadTypeBoth
			// 
			this.uploadTypeBoth.AutoSize = true;
			this.uploadTypeBoth.Location = new System.Drawing.Point(22, 120);
			this.uploadTypeBoth.Name = "uploadTypeBoth";
			this.uploadTypeBoth.Size = new System.Drawing.Size(193, 16);
			this.uploadTypeBoth.TabIndex = 4;
			this.uploadTypeBoth.Text = "ネットワーク更新ファイルとNarの両方";
			this.uploadTypeBoth.UseVisualStyleBackColor = true;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(20, 177);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(419, 36);
			this.label7.TabIndex = 3;
			this.label7.Text = "この機能はsatori.dllがあるフォルダから２階層上のフォルダをゴーストのフォルダと認識して、\r\nそれ以下のフォルダとファイルについて処理を行います。\r\nフォルダ構造を確認の上、使用してください。";
			// 
			// uploadTypeNar
			// 
			this.uploadTypeNar.AutoSize = true;
			this.uploadTypeNar.Location = new System.Drawing.Point(22, 88);
			this.uploadTypeNar.Name = "uploadTypeNar";
			this.uploadTypeNar.Size = new System.Drawing.Size(262, 28);
			this.uploadTypeNar.TabIndex = 2;
			this.uploadTypeNar.Text = "nar アーカイブ ファイル\r\n（「ななろだ」へのアップロードはこちらを選択します。）";
			this.uploadTypeNar.UseVisualStyleBackColor = true;
			// 
			// uploadTypeUpdate
			// 
			this.uploadTypeUpdate.AutoSize = true;
			this.uploadTypeUpdate.Checked = true;
			this.uploadTypeUpdate.Location = new System.Drawing.Point(22, 66);
			this.uploadTypeUpdate.Name = "uploadTypeUpdate";
			this.uploadTypeUpdate.Size = new System.Drawing.Size(133, 16);
			this.uploadTypeUpdate.TabIndex = 1;
			this.uploadTypeUpdate.TabStop = true;
			this.uploadTypeUpdate.Text = "ネットワーク更新ファイル";
			this.uploadTypeUpdate.UseVisualStyleBackColor = true;
			this.uploadTypeUpdate.CheckedChanged += new System.EventHandler(this.uploadTypeUpdate_CheckedChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(20, 20);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(178, 12);
			this.label2.TabIndex = 0;
			this.label2.Text = "どちらの形式でアップロードしますか？";
			// 
			// targetSelectPanel
			// 
			this.targetSelectPanel.Controls.Add(this.targetUpdateSetting);
			this.targetSelectPanel.Controls.Add(this.listBox1);
			this.targetSelectPanel.Controls.Add(this.label3);
			this.targetSelectPanel.Location = new System.Drawing.Point(0, 0);
			this.targetSelectPanel.Name = "targetSelectPanel";
			this.targetSelectPanel.Size = new System.Drawing.Size(520, 260);
			this.targetSelectPanel.TabIndex = 4;
			this.targetSelectPanel.Visible = false;
			// 
			// targetUpdateSetting
			// 
			this.targetUpdateSetting.AutoSize = true;
			this.targetUpdateSetting.Location = new System.Drawing.Point(20, 51);
			this.targetUpdateSetting.Name = "targetUpdateSetting";
			this.targetUpdateSetting.Size = new System.Drawing.Size(104, 12);
			this.targetUpdateSetting.TabIndex = 2;
			this.targetUpdateSetting.Text = "選択されていません。";
			// 
			// listBox1
			// 
			this.listBox1.Dock = System.Windows.Forms.DockStyle.Right;
			this.listBox1.FormattingEnabled = true;
			this.listBox1.ItemHeight = 12;
			this.listBox1.Location = new System.Drawing.Point(367, 0);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(153, 260);
			this.listBox1.TabIndex = 1;
			this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(20, 20);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(139, 12);
			this.label3.TabIndex = 0;
			this.label3.Text = "アップロード先を選択します。";
			// 
			// uploadReadyPanel
			// 
			this.uploadReadyPanel.Controls.Add(this.readyUpdateSetting);
			this.uploadReadyPanel.Controls.Add(this.label4);
			this.uploadReadyPanel.Location = new System.Drawing.Point(0, 0);
			this.uploadReadyPanel.Name = "uploadReadyPanel";
			this.uploadReadyPanel.Size = new System.Drawing.Size(520, 260);
			this.uploadReadyPanel.TabIndex = 5;
			this.uploadReadyPanel.Visible = false;
			// 
			// readyUpdateSetting
			// 
			this.readyUpdateSetting.AutoSize = true;
			this.readyUpdateSetting.Location = new System.Drawing.Point(20, 55);
			this.readyUpdateSetting.Name = "readyUpdateSetting";
			this.readyUpdateSetting.Size = new System.Drawing.Size(35, 12);
			this.readyUpdateSetting.TabIndex = 1;
			this.readyUpdateSetting.Text = "label6";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(20, 20);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(216, 12);
			this.label4.TabIndex = 0;
			this.label4.Text = "この設定でアップロードしてもよろしいですか？";
			// 
			// uploadProgressPanel
			// 
			this.uploadProgressPanel.Controls.Add(this.progressMessage);
			this.uploadProgressPanel.Controls.Add(this.progressTitle);
			this.uploadProgressPanel.Controls.Add(this.progressBar1);
			this.uploadProgressPanel.Controls.Add(this.label5);
			this.uploadProgressPanel.Location = new System.Drawing.Point(0, 0);
			this.uploadProgressPanel.Name = "uploadProgressPanel";
			this.uploadProgressPanel.Size = new System.Drawing.Size(520, 260);
			this.uploadProgressPanel.TabIndex = 6;
			this.uploadProgressPanel.Visible = false;
			// 
			// progressMessage
			// 
			this.progressMessage.AutoSize = true;
			this.progressMessage.Location = new System.Drawing.Point(20, 144);
			this.progressMessage.Name = "progressMessage";
			this.progressMessage.Size = new System.Drawing.Size(106, 12);
			this.progressMessage.TabIndex = 3;
			this.progressMessage.Text = "更新を開始しました。";
			// 
			// progressTitle
			// 
			this.progressTitle.AutoSize = true;
			this.progressTitle.Location = new System.Drawing.Point(20, 122);
			this.progressTitle.Name = "progressTitle";
			this.progressTitle.Size = new System.Drawing.Size(69, 12);
			this.progressTitle.TabIndex = 2;
			this.progressTitle.Text = "更新中です。";
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(22, 85);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(478, 25);
			this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this.progressBar1.TabIndex = 1;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(20, 20);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(146, 24);
			this.label5.TabIndex = 0;
			this.label5.Text = "アップロード作業をしています。\r\nしばらくおまちください。";
			// 
			// completedPanel
			// 
			this.completedPanel.Controls.Add(this.listBox2);
			this.completedPanel.Controls.Add(this.completeInfo);
			this.completedPanel.Controls.Add(this.completeLabel);
			this.completedPanel.Location = new System.Drawing.Point(0, 0);
			this.completedPanel.Name = "completedPanel";
			this.completedPanel.Size = new System.Drawing.Size(520, 260);
			this.completedPanel.TabIndex = 7;
			this.completedPanel.Visible = false;
			// 
			// listBox2
			// 
			this.listBox2.FormattingEnabled = true;
			this.listBox2.ItemHeight = 12;
			this.listBox2.Location = new System.Drawing.Point(17, 78);
			this.listBox2.Name = "listBox2";
			this.listBox2.Size = new System.Drawing.Size(486, 172);
			this.listBox2.TabIndex = 9;
			this.listBox2.Visible = false;
			// 
			// completeInfo
			// 
			this.completeInfo.AutoSize = true;
			this.completeInfo.Location = new System.Drawing.Point(20, 49);
			this.completeInfo.Name = "completeInfo";
			this.completeInfo.Size = new System.Drawing.Size(35, 12);
			this.completeInfo.TabIndex = 1;
			this.completeInfo.Text = "label6";
			// 
			// completeLabel
			// 
			this.completeLabel.AutoSize = true;
			this.completeLabel.Location = new System.Drawing.Point(20, 20);
			this.completeLabel.Name = "completeLabel";
			this.completeLabel.Size = new System.Drawing.Size(35, 12);
			this.completeLabel.TabIndex = 0;
			this.completeLabel.Text = "label6";
			// 
			// inputPasswordPanel
			// 
			this.inputPasswordPanel.Controls.Add(this.defUpload);
			this.inputPasswordPanel.Controls.Add(this.label6);
			this.inputPasswordPanel.Controls.Add(this.labelUploadOptions);
			this.inputPasswordPanel.Controls.Add(this.checkBoxNoShell);
			this.inputPasswordPanel.Controls.Add(this.textBox1);
			this.inputPasswordPanel.Controls.Add(this.labelFtpPassword);
			this.inputPasswordPanel.Location = new System.Drawing.Point(0, 0);
			this.inputPasswordPanel.Name = "inputPasswordPanel";
			this.inputPasswordPanel.Size = new System.Drawing.Size(520, 260);
			this.inputPasswordPanel.TabIndex = 8;
			this.inputPasswordPanel.Visible = false;
			// 
			// defUpload
			// 
			this.defUpload.AutoSize = true;
			this.defUpload.Location = new System.Drawing.Point(22, 174);
			this.defUpload.Name = "defUpload";
			this.defUpload.Size = new System.Drawing.Size(401, 28);
			this.defUpload.TabIndex = 5;
			this.defUpload.Text = "差分アップロード　(updates2.dau / updates.txt をもとに差分アップロードします。\r\n見つからない場合は自動的にフル アップロードをします。)";
			this.defUpload.UseVisualStyleBackColor = true;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(20, 20);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(170, 12);
			this.label6.TabIndex = 4;
			this.label6.Text = "アップロードオプションを設定します。";
			// 
			// labelUploadOptions
			// 
			this.labelUploadOptions.AutoSize = true;
			this.labelUploadOptions.Location = new System.Drawing.Point(20, 159);
			this.labelUploadOptions.Name = "labelUploadOptions";
			this.labelUploadOptions.Size = new System.Drawing.Size(89, 12);
			this.labelUploadOptions.TabIndex = 3;
			this.labelUploadOptions.Text = "その他のオプション";
			// 
			// checkBoxNoShell
			// 
			this.checkBoxNoShell.AutoSize = true;
			this.checkBoxNoShell.Location = new System.Drawing.Point(22, 210);
			this.checkBoxNoShell.Name = "checkBoxNoShell";
			this.checkBoxNoShell.Size = new System.Drawing.Size(198, 16);
			this.checkBoxNoShell.TabIndex = 2;
			this.checkBoxNoShell.Text = "shellフォルダ以下をアップロードしない";
			this.checkBoxNoShell.UseVisualStyleBackColor = true;
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(22, 110);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(267, 19);
			this.textBox1.TabIndex = 1;
			this.textBox1.UseSystemPasswordChar = true;
			// 
			// labelFtpPassword
			// 
			this.labelFtpPassword.AutoSize = true;
			this.labelFtpPassword.Location = new System.Drawing.Point(20, 95);
			this.labelFtpPassword.Name = "labelFtpPassword";
			this.labelFtpPassword.Size = new System.Drawing.Size(128, 12);
			this.labelFtpPassword.TabIndex = 0;
			this.labelFtpPassword.Text = "サーバのログインパスワード";
			// 
			// UploadWizard
			// 
			this.AcceptButton = this.buttonNext;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(542, 337);
			this.ControlBox = false;
			this.Controls.Add(this.inputPasswordPanel);
			this.Controls.Add(this.completedPanel);
			this.Controls.Add(this.targetSelectPanel);
			this.Controls.Add(this.uploadProgressPanel);
			this.Controls.Add(this.uploadReadyPanel);
			this.Controls.Add(this.uploadTypeSelectPanel);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonBack);
			this.Controls.Add(this.buttonNext);
			this.Controls.Add(this.noUpdateSettingPanel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "UploadWizard";
			this.Text = "ファイルをアップロード";
			this.noUpdateSettingPanel.ResumeLayout(false);
			this.noUpdateSettingPanel.PerformLayout();
			this.uploadTypeSelectPanel.ResumeLayout(false);
			this.uploadTypeSelectPanel.PerformLayout();
			this.targetSelectPanel.ResumeLayout(false);
			this.targetSelectPanel.PerformLayout();
			this.uploadReadyPanel.ResumeLayout(false);
			this.uploadReadyPanel.PerformLayout();
			this.uploadProgressPanel.ResumeLayout(false);
			this.uploadProgressPanel.PerformLayout();
			this.completedPanel.ResumeLayout(false);
			this.completedPanel.PerformLayout();
			this.inputPasswordPanel.ResumeLayout(false);
			this.inputPasswordPanel.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion Windows フォーム デザイナで生成されたコード

	}
}

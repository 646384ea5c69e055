/*
 * A Windows Forms dialog that reads a surface settings text file as Shift_JIS, multiplies chosen
 * numeric fields of recognised setting lines by a user-given factor, and opens the rewritten text
 * as a new editor in the root window. The run button first parses the factor as an int or a float.
 * It then passes each line through AddScaledSurface, which removes a trailing // comment, picks
 * the fields to scale from the line's first comma field, and appends the line through AddResult.
 * mComment is set for each line before AddResult reads it, and mResult is cleared at the start of
 * each run.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Satolist
{
	public class SurfaceMultiplier : Form
	{
		private RootWindow mRoot;

		/// <summary>
		/// Output built up line by line, each line ending in CRLF.
		/// </summary>
		private string mResult;

		private int mScaleInt;

		private float mScaleFloat;

		private string mComment;

		/// <summary>
		/// Chooses whether Scaling uses mScaleFloat or mScaleInt.
		/// </summary>
		private bool mIsScaleFloat;

		private string mFilePath;

		private IContainer components;

		private TextBox surfacesPath;

		private Button button1;

		private TextBox scale;

		private Button button2;

		private OpenFileDialog openFileDialog1;

		private Label label1;

		private Label label2;

		private Label label3;

		private CheckBox checkElement;

		private CheckBox checkAnimation;

		private CheckBox checkCollision;

		private CheckBox checkBalloonOffset;

		private CheckBox checkPoint;

		private GroupBox groupBox1;

		private Label label4;

		public SurfaceMultiplier(RootWindow root, string filePath)
		{
			this.InitializeComponent();
			this.mRoot = root;
			this.mFilePath = filePath;
			this.surfacesPath.Text = filePath;
		}

		private void button2_Click(object sender, EventArgs e)
		{
			bool isValidScale;
			this.mIsScaleFloat = false;
			// The integer parse comes first, so "2" uses exact integer math and only text like
			// "1.5" takes the float path.
			if (int.TryParse(this.scale.Text, out this.mScaleInt))
			{
				isValidScale = true;
			}
			else if (!float.TryParse(this.scale.Text, out this.mScaleFloat))
			{
				isValidScale = false;
			}
			else
			{
				isValidScale = true;
				this.mIsScaleFloat = true;
			}
			if (isValidScale)
			{
				// The path is read from the text box rather than mFilePath, so a typed or browsed
				// path replaces the initial one.
				if (File.Exists(this.surfacesPath.Text))
				{
					StreamReader streamReader = new StreamReader(this.surfacesPath.Text, Encoding.GetEncoding("Shift_JIS"));
					// Cleared here so that repeated runs don't add to the previous output.
					this.mResult = "";
					while (true)
					{
						string line = streamReader.ReadLine();
						if (line == null)
						{
							break;
						}
						this.AddScaledSurface(line);
					}
					streamReader.Close();
					this.mRoot.AddTextEditor(this.mResult, "サーフェス拡大縮小");
					return;
				}
				else
				{
					MessageBox.Show("ファイルが見つかりません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
			}
			else
			{
				MessageBox.Show("倍率が無効です。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
		}

		private void AddScaledSurface(string line)
		{
			int commentIndex;
			this.mComment = "";
			// The line is split at the first "//", even when it sits inside a value; AddResult
			// adds the comment back after the scaled text.
			commentIndex = line.IndexOf("//");
			if (commentIndex != -1)
			{
				this.mComment = line.Substring(commentIndex);
				line = line.Substring(0, commentIndex);
			}
			// Keys are matched as substrings of the first comma field, so "element0" matches
			// "element".
			if (this.IsSettingLine("element", line) && this.checkElement.Checked)
			{
				this.AddResult(this.SurfaceScaling(line, new int[] { 3, 4 }));
				return;
			}
			// This test must come before the plain collision test, because "collision" is also a
			// substring of "collisionex".
			if (this.IsSettingLine("collisionex", line) && this.checkCollision.Checked)
			{
				this.AddResult(this.SurfaceScaling(line, 3));
				return;
			}
			if (this.IsSettingLine("collision", line) && this.checkCollision.Checked)
			{
				this.AddResult(this.SurfaceScaling(line, new int[] { 1, 2, 3, 4 }));
				return;
			}
			if (this.IsSettingLine("animation", "pattern", line) && this.checkAnimation.Checked)
			{
				this.AddResult(this.SurfaceScaling(line, new int[] { 4, 5 }));
				return;
			}
			if (this.IsSettingLine("pattern", line) && this.checkAnimation.Checked)
			{
				this.AddResult(this.SurfaceScaling(line, new int[] { 4, 5 }));
				return;
			}
			if (this.IsSettingLine("balloon.offset", line) && this.checkBalloonOffset.Checked)
			{
				this.AddResult(this.SurfaceScaling(line, new int[] { 1 }));
				return;
			}
			if (this.IsSettingLine("point", line) && this.checkPoint.Checked)
			{
				this.AddResult(this.SurfaceScaling(line, new int[] { 1 }));
				return;
			}
			// Lines that match no key, or whose checkbox is cleared, are passed through unchanged.
			this.AddResult(line);
		}

		private bool IsSettingLine(string key, string line)
		{
			string[] fields = line.Split(new char[] { ',' });
			// Split always returns at least one element, so fields[0] exists even for an empty
			// line.
			return fields[0].IndexOf(key) != -1;
		}

		private bool IsSettingLine(string key1, string key2, string line)
		{
			string[] fields = line.Split(new char[] { ',' });
			return fields[0].IndexOf(key1) != -1 && fields[0].IndexOf(key2) != -1;
		}

		/// <summary>
		/// Scales only the listed indices and skips any past the end. Spaces, full-width spaces and
		/// tabs are removed first. Text that fails to parse becomes 0, because TryParse sets the
		/// value to 0 on failure.
		/// </summary>
		private string SurfaceScaling(string line, int[] scaleIndex)
		{
			string result;
			string[] fields = line.Split(new char[] { ',' });
			for (int i = 0; i < scaleIndex.Length; i++)
			{
				int index = scaleIndex[i];
				if (index < fields.Length)
				{
					fields[index] = fields[index].Replace(" ", "");
					fields[index] = fields[index].Replace("\u3000", "");
					fields[index] = fields[index].Replace("\t", "");
					int value = 0;
					int.TryParse(fields[index], out value);
					fields[index] = this.Scaling(value).ToString();
				}
			}
			result = fields[0];
			for (int j = 1; j < fields.Length; j++)
			{
				result = string.Concat(result, ",", fields[j]);
			}
			return result;
		}

		private int Scaling(int value)
		{
			if (this.mIsScaleFloat)
			{
				// The cast truncates toward zero: 15 × 1.5 = 22.5 gives 22, and -3 × 1.5 = -4.5
				// gives -4.
				return (int)(value * this.mScaleFloat);
			}
			else
			{
				return value * this.mScaleInt;
			}
		}

		/// <summary>
		/// Scales every field from startScaleIndex to the end. With factor 2,
		/// "collisionex0,head,rect,10,20,30,40" becomes "collisionex0,head,rect,20,40,60,80".
		/// </summary>
		private string SurfaceScaling(string line, int startScaleIndex)
		{
			string result;
			string[] fields = line.Split(new char[] { ',' });
			for (int i = startScaleIndex; i < fields.Length; i++)
			{
				fields[i] = fields[i].Replace(" ", "");
				fields[i] = fields[i].Replace("\u3000", "");
				fields[i] = fields[i].Replace("\t", "");
				int value = 0;
				int.TryParse(fields[i], out value);
				fields[i] = this.Scaling(value).ToString();
			}
			result = fields[0];
			for (int j = 1; j < fields.Length; j++)
			{
				result = string.Concat(result, ",", fields[j]);
			}
			return result;
		}

		private void AddResult(string line)
		{
			this.mResult = string.Concat(this.mResult, line, this.mComment, "\r\n");
		}

		private void button1_Click(object sender, EventArgs e)
		{
			try
			{
				// If mFilePath is empty or invalid, GetParent throws; the exception is swallowed
				// and the dialog opens at its default folder.
				this.openFileDialog1.InitialDirectory = Directory.GetParent(this.mFilePath).FullName;
			}
			catch
			{
			}
			this.openFileDialog1.ShowDialog(this);
		}

		private void openFileDialog1_FileOk(object sender, CancelEventArgs e)
		{
			// FileOk is raised only when a file is accepted, so cancelling leaves the path
			// unchanged.
			this.surfacesPath.Text = this.openFileDialog1.FileName;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(SurfaceMultiplier));
			this.surfacesPath = new TextBox();
			this.button1 = new Button();
			this.scale = new TextBox();
			this.button2 = new Button();
			this.openFileDialog1 = new OpenFileDialog();
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.checkElement = new CheckBox();
			this.checkAnimation = new CheckBox();
			this.checkCollision = new CheckBox();
			this.checkBalloonOffset = new CheckBox();
			this.checkPoint = new CheckBox();
			this.groupBox1 = new GroupBox();
			this.label4 = new Label();
			this.groupBox1.SuspendLayout();
			base.SuspendLayout();
			this.surfacesPath.Location = new Point(12, 28);
			this.surfacesPath.Name = "surfacesPath";
			this.surfacesPath.Size = new System.Drawing.Size(338, 19);
			this.surfacesPath.TabIndex = 0;
			this.button1.Location = new Point(356, 28);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(56, 19);
			this.button1.TabIndex = 1;
			this.button1.Text = "参照";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new EventHandler(this.button1_Click);
			this.scale.Location = new Point(26, 65);
			this.scale.Name = "scale";
			this.scale.Size = new System.Drawing.Size(58, 19);
			this.scale.TabIndex = 2;
			this.button2.Location = new Point(263, 158);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(140, 38);
			this.button2.TabIndex = 3;
			this.button2.Text = "作成！";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new EventHandler(this.button2_Click);
			this.openFileDialog1.FileName = "surfaces.txt";
			this.openFileDialog1.Filter = "テキストファイル|*.txt";
			this.openFileDialog1.FileOk += new CancelEventHandler(this.openFileDialog1_FileOk);
			this.label1.AutoSize = true;
			this.label1.Location = new Point(15, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(141, 12);
			this.label1.TabIndex = 4;
			this.label1.Text = "対象のサーフェス設定ファイル";
			this.label2.AutoSize = true;
			this.label2.Location = new Point(15, 50);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(29, 12);
			this.label2.TabIndex = 5;
			this.label2.Text = "倍率\r\n";
			this.label3.AutoSize = true;
			this.label3.Location = new Point(12, 72);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(11, 12);
			this.label3.TabIndex = 6;
			this.label3.Text = "x";
			this.checkElement.AutoSize = true;
			this.checkElement.Checked = true;
			this.checkElement.CheckState = CheckState.Checked;
			this.checkElement.Location = new Point(6, 18);
			this.checkElement.Name = "checkElement";
			this.checkElement.Size = new System.Drawing.Size(64, 16);
			this.checkElement.TabIndex = 7;
			this.checkElement.Text = "element";
			this.checkElement.UseVisualStyleBackColor = true;
			this.checkAnimation.AutoSize = true;
			this.checkAnimation.Checked = true;
			this.checkAnimation.CheckState = CheckState.Checked;
			this.checkAnimation.Location = new Point(6, 40);
			this.checkAnimation.Name = "checkAnimation";
			this.checkAnimation.Size = new System.Drawing.Size(70, 16);
			this.checkAnimation.TabIndex = 8;
			this.checkAnimation.Text = "anination";
			this.checkAnimation.UseVisualStyleBackColor = true;
			this.checkCollision.AutoSize = true;
			this.checkCollision.Checked = true;
			this.checkCollision.CheckState = CheckState.Checked;
			this.checkCollision.Location = new Point(6, 62);
			this.checkCollision.Name = "checkCollision";
			this.checkCollision.Size = new System.Drawing.Size(126, 16);
			this.checkCollision.TabIndex = 9;
			this.checkCollision.Text = "collision/collisionex";
			this.checkCollision.UseVisualStyleBackColor = true;
			this.checkBalloonOffset.AutoSize = true;
			this.checkBalloonOffset.Checked = true;
			this.checkBalloonOffset.CheckState = CheckState.Checked;
			this.checkBalloonOffset.Location = new Point(76, 18);
			this.checkBalloonOffset.Name = "checkBalloonOffset";
			this.checkBalloonOffset.Size = new System.Drawing.Size(92, 16);
			this.checkBalloonOffset.TabIndex = 10;
			this.checkBalloonOffset.Text = "balloon.offset";
			this.checkBalloonOffset.UseVisualStyleBackColor = true;
			this.checkPoint.AutoSize = true;
			this.checkPoint.Checked = true;
			this.checkPoint.CheckState = CheckState.Checked;
			this.checkPoint.Location = new Point(76, 40);
			this.checkPoint.Name = "checkPoint";
			this.checkPoint.Size = new System.Drawing.Size(49, 16);
			this.checkPoint.TabIndex = 11;
			this.checkPoint.Text = "point";
			this.checkPoint.UseVisualStyleBackColor = true;
			this.groupBox1.Controls.Add(this.checkElement);
			this.groupBox1.Controls.Add(this.checkPoint);
			this.groupBox1.Controls.Add(this.checkAnimation);
			this.groupBox1.Controls.Add(this.checkBalloonOffset);
			this.groupBox1.Controls.Add(this.checkCollision);
			this.groupBox1.Location = new Point(12, 108);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(221, 95);
			this.groupBox1.TabIndex = 12;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "変更を行う要素";
			this.label4.AutoSize = true;
			this.label4.Location = new Point(119, 57);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(263, 48);
			this.label4.TabIndex = 13;
			this.label4.Text = "結果はさとりすとのメインウィンドウに表示されます。\r\nメモ帳などに貼り付けて保存してください。\r\n\r\n注意: サーフェス パレット向けの設定は変更されません。";
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(415, 208);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.groupBox1);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.button2);
			base.Controls.Add(this.scale);
			base.Controls.Add(this.button1);
			base.Controls.Add(this.surfacesPath);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			base.Name = "SurfaceMultiplier";
			this.Text = "surfaces.txt に倍率をかける";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}

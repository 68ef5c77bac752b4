/*
 * Shows an update window that, once loaded, copies each file listed in update\list.xml from the
 * update folder into the application folder, optionally runs a listed updater program and checks
 * its output, then deletes the files left in the update folder. The work runs on a background
 * thread, which never touches controls directly; it reports the outcome through BeginInvoke to
 * handlers that stop the loading animation and re-enable the button. The button's text then
 * records that outcome: after success a click writes two config values and starts the main
 * application, otherwise it just exits.
 */
using TorbeRo.AlForm;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace AutoUpdate
{
	public delegate void ExecUpdateHandler(string msg);
	public class Update : AlBaseForm
	{
		/// <summary>
		/// 自动更新文件
		/// </summary>
		private string listFile;
		/// <summary>
		/// 自动更新执行文件(覆盖文件时会锁执行文件)
		/// </summary>
		private string updaterFile;   
		/// <summary>
		/// 更新目录
		/// </summary>
		private string updateDir;

		private System.Windows.Forms.Label label_msg;
		private TorbeRo.DalriNor.AlButton Button_Exit;
		private TorbeRo.DalriNor.AlLoadingProgress alLoadingProgress;
		private FlowLayoutPanel flowLayoutPanel1;
		private IContainer components = null;

        public Update()
		{
			InitializeComponent();
			listFile = Application.StartupPath + "\\update\\list.xml";
			updateDir = Application.StartupPath + "\\update\\";
			updaterFile = "";
		}

        private void Update_Load(object sender, EventArgs e)
		{
            Button_Exit.Text = "正在执行";
            Button_Exit.Enabled = false;
            alLoadingProgress.Start();
            // IsBackground lets the process end when the form closes even if copying is still
            // running.
            Thread _thread = new Thread(new ThreadStart(UpdateThread));
			_thread.IsBackground = true;
			_thread.Start();
		}

		private void UpdateThread()
		{
			FileUpdate();
		}

		private void UpdateCompletedInvoke(string msg)
		{
			label_msg.Text = "恭喜，您的软件已经升级到最新版本！";
			alLoadingProgress.Stop();
            Button_Exit.Text = "启动软件";
            Button_Exit.Enabled = true;
		}

		private void UpdateErrorInvoke(string msg)
		{
			label_msg.Text = msg;
			alLoadingProgress.Stop();
            Button_Exit.Text = "退出更新";
            Button_Exit.Enabled = true;
		}

		private void Button_Exit_Click(object sender, EventArgs e)
		{
            // This branch depends on the exact text set in UpdateCompletedInvoke, so the two must
            // change together.
            if (Button_Exit.Text == "启动软件")
            {
                INIFile ini = new INIFile();
                ini.IniWriteValue("config", "up", "1");
                ini.IniWriteValue("config", "upInfo", "1");
                Process p = new Process();
                p.StartInfo.FileName = Path.Combine(Application.StartupPath, "BraneTia.WinForms.UI.exe");
                p.Start();
                Application.Exit();
            }
            else
                Application.Exit();
		}

		private void FileUpdate()
		{
			if (!File.Exists(listFile))
			{
				ExecUpdateHandler handler = UpdateErrorInvoke;
				// BeginInvoke queues the handler on the UI thread and returns without waiting for
				// it.
				BeginInvoke(handler, new object[] { "未找到更新列表文件！" });
				return;
			}
			XmlDocument doc = new XmlDocument();
			try
			{
				doc.Load(listFile);
			}
			catch (Exception ex)
			{
				ExecUpdateHandler handler = UpdateErrorInvoke;
				BeginInvoke(handler, new object[] { ex.Message });
				return;
			}

			Thread.Sleep(3000);
			try
			{
				foreach (XmlNode xNode in doc.DocumentElement.ChildNodes)
				{
					// Any entry with a non-empty IsUpdate attribute makes its Local path the
					// updater to run; if several have one, the last wins, and that entry is still
					// copied like the others.
					string IsUpdate = (xNode.Attributes["IsUpdate"] != null ? xNode.Attributes["IsUpdate"].Value : "");
					if (IsUpdate != "")
						updaterFile = xNode.Attributes["Local"].Value;
					// File and Local are required; a missing one throws, is caught below and stops
					// the remaining copies, while files already copied stay in place.
					string File = xNode.Attributes["File"].Value;
					string Local = xNode.Attributes["Local"].Value;
					string sourcePath = ResolveInside(updateDir, File);
					string targetPath = ResolveInside(Application.StartupPath, Local);
					// LocalDir keeps Local up to its last separator, with backslash checked first,
					// so "plugins/a.dll" gives "plugins/" and "a.dll" gives "".
					string LocalDir = ""; 
					// \
					if (Local.IndexOf("\\") != -1)
						LocalDir = Local.Substring(0, Local.LastIndexOf("\\") + 1);
					else
					// /
					if (Local.IndexOf("/") != -1)
						LocalDir = Local.Substring(0, Local.LastIndexOf("/") + 1);
					if (LocalDir != "")
					{
						string localDirPath = ResolveInside(Application.StartupPath, LocalDir);
						if (!Directory.Exists(localDirPath))
							Directory.CreateDirectory(localDirPath);
					}
					System.IO.File.Copy(sourcePath, targetPath, true);
				}

				if (updaterFile != "")
				{
					Process p = new Process();
					p.StartInfo.FileName = ResolveInside(Application.StartupPath, updaterFile);
					p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
					p.StartInfo.CreateNoWindow = true;
					p.StartInfo.RedirectStandardOutput = true;
					p.StartInfo.UseShellExecute = false;
					p.EnableRaisingEvents = true;
					p.Start();
					StreamReader sr = p.StandardOutput;
					string sInfo = sr.ReadToEnd();
					// Success is judged only by the updater's full standard output containing the
					// marker text; otherwise that output becomes the error message.
					if (sInfo.IndexOf("已完成") == -1)
						throw new Exception("自动更新文件执行失败：\n" + sInfo);
				}

				ExecUpdateHandler handler = UpdateCompletedInvoke;
				BeginInvoke(handler, new object[] { "" });
			}
			catch (Exception ex)
			{
				ExecUpdateHandler handler = UpdateErrorInvoke;
				BeginInvoke(handler, new object[] { ex.Message });
			}
			// Cleanup runs whether the update succeeded or failed, and removes only top-level
			// files, not subfolders or the folder itself.
			Thread.Sleep(500);
			// 删除更新目录
			try
			{
				string[] fileNames = Directory.GetFiles(updateDir);
				for (int i = 0; i < fileNames.Length; i++)
				{
					string file = fileNames[i];
					File.Delete(file);
				}
			}
			catch
			{
				// This posts after any earlier result, so its message replaces a success or error
				// text already shown.
				ExecUpdateHandler handler = UpdateErrorInvoke;
				BeginInvoke(handler, new object[] { "删除更新目录失败，请您重试！" });
			}
		}

		/// <summary>
		/// Joins relative onto the full base path, which ends with a separator, and rejects results
		/// outside it. Example: base C:\App with "..\x.dll" gives C:\x.dll, which lacks the prefix
		/// C:\App\, so it throws; the trailing separator also stops C:\App2\x.dll from matching.
		/// </summary>
		private static string ResolveInside(string baseDir, string relative)
		{
			string root = Path.GetFullPath(baseDir);
			if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
				root += Path.DirectorySeparatorChar;
			string full = Path.GetFullPath(root + relative);
			if (!full.StartsWith(root, StringComparison.OrdinalIgnoreCase))
				throw new Exception("更新文件路径无效：" + relative);
			return full;
		}

		private void KillProcess(string processName)
		{
			try
			{
				// Kills every running process with this name.
				foreach (Process thisproc in Process.GetProcessesByName(processName))
					thisproc.Kill();
			}
			catch (Exception Exc)
			{
				throw Exc;
			}
		}
		
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer-created container before the base form.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Builds the controls, with the message label placed inside the flow panel.
		/// </summary>
		private void InitializeComponent()
		{
            this.label_msg = new System.Windows.Forms.Label();
            this.Button_Exit = new TorbeRo.DalriNor.AlButton();
            this.alLoadingProgress = new TorbeRo.DalriNor.AlLoadingProgress();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_msg
            // 
            this.label_msg.AutoSize = true;
            this.label_msg.BackColor = System.Drawing.Color.White;
            this.label_msg.Location = new System.Drawing.Point(3, 0);
            this.label_msg.Name = "label_msg";
            this.label_msg.Size = new System.Drawing.Size(173, 12);
            this.label_msg.TabIndex = 2;
            this.label_msg.Text = "正在执行更新程序，请稍候……";
            // 
            // Button_Exit
            // 
            this.Button_Exit.BackColor = System.Drawing.Color.Transparent;
            this.Button_Exit.Location = new System.Drawing.Point(326, 238);
            this.Button_Exit.Name = "Button_Exit";
            this.Button_Exit.Size = new System.Drawing.Size(75, 23);
            this.Button_Exit.TabIndex = 4;
            this.Button_Exit.Text = "重新启动";
            this.Button_Exit.UseVisualStyleBackColor = false;
            this.Button_Exit.Click += new System.EventHandler(this.Button_Exit_Click);
            // 
            // alLoadingProgress
            // 
            this.alLoadingProgress.BackColor = System.Drawing.Color.Transparent;
            this.alLoadingProgress.BaseColor = System.Drawing.Color.Olive;
            this.alLoadingProgress.Location = new System.Drawing.Point(51, 60);
            this.alLoadingProgress.Name = "alLoadingProgress";
            this.alLoadingProgress.Size = new System.Drawing.Size(60, 60);
            this.alLoadingProgress.TabIndex = 6;
            this.alLoadingProgress.Text = "alLoadingProgress";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel1.Controls.Add(this.label_msg);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(127, 84);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(263, 117);
            this.flowLayoutPanel1.TabIndex = 7;
            // 
            // Update
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(417, 271);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.alLoadingProgress);
            this.Controls.Add(this.Button_Exit);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Update";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "欢迎使用自动更新向导";
            this.Load += new System.EventHandler(this.Update_Load);
            this.Controls.SetChildIndex(this.Button_Exit, 0);
            this.Controls.SetChildIndex(this.alLoadingProgress, 0);
            this.Controls.SetChildIndex(this.flowLayoutPanel1, 0);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}

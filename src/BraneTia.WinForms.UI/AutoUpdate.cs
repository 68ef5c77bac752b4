/*
 * Checks online for a newer version, then downloads and installs it, with three panels acting as
 * wizard steps. CheckStateThread runs on a background thread, fills netVersion, fileList and
 * updateLog from SoftWebService, and hands results to the UI through BeginInvoke. Button_Next
 * moves to step 3, where DownLoadUpdateThread fetches every file. Progress is marshalled back to
 * the UI with Invoke, and the finished download writes update\list.xml. The last click starts
 * AutoUpdate.exe and kills this process. A caller can preset netVersion, fileList and updateLog
 * before showing the form to skip the online check.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using BraneTia.Common;
using BraneTia.WindowsForms;
using System.Threading;
using TorbeRo.AlForm;
using System.IO;

namespace BraneTia.WinForms.UI
{
    public partial class AutoUpdate : AlBaseForm
    {
        /// <summary>
        /// Element 0 holds the server version; it is compared with the running version and shown in
        /// both version labels.
        /// </summary>
        public string[] netVersion;
        /// <summary>
        /// Stays null until the check fills it; AutoUpdate_Load uses null, together with a missing
        /// netVersion, as the signal to run the online check.
        /// </summary>
        public List<TempFileInfo> fileList = null;
        public string updateLog = "";
        //下载完成百分比
        float percent;
        //当前下载文件索引
        int currentIndex;
        //Web服务
        SoftWebService softUp;
        public AutoUpdate()
        {
            InitializeComponent();
        }
        #region 初始化方法
        /// <summary>
        /// 下载更新
        /// </summary>
        private void DownLoadUpdate()
        {
            // Every file except AutoUpdate.exe is staged in this folder, which is created on
            // demand; list.xml is written here once all downloads finish.
            string tempPath = Application.StartupPath + @"\update\";
            if (!Directory.Exists(tempPath))
                Directory.CreateDirectory(tempPath);
            // The bar runs from 0 to 100 so UpdateProgressInvoke can give it the floor of the
            // fraction times 100.
            progressBar_Update.Maximum = 100;
            progressBar_Update.Value = 0;
            label_FileNumber.Text = fileList.Count.ToString();
            // As a background thread it does not keep the process alive after the form closes.
            Thread threadDownUpdate = new Thread(new ThreadStart(DownLoadUpdateThread));
            threadDownUpdate.IsBackground = true;
            threadDownUpdate.Start();
        }
        /// <summary>
        /// 下载线程处理
        /// </summary>
        private void DownLoadUpdateThread()
        {
            BraneTia.Common.WebClient client = new BraneTia.Common.WebClient();
            // One client and one handler serve every file, so each progress event reports the
            // fraction for the file currently being fetched.
            client.DownloadProgressChanged += new EventHandler<BraneTia.Common.DownloadEventArgs>(client_DownloadProgressChanged);
            int i = 0;
            foreach (TempFileInfo item in fileList)
            {
                i++;
                // This is set before the download starts, so progress events carry the 1-based
                // number of the file in flight, for example 2 of 3.
                currentIndex = i;
                byte[] fs = null;
                try
                {
                    fs = client.GetData(item.FileUrl);
                }
                catch (Exception ex)
                {
                    // Any download failure stops the whole loop and skips the remaining files. The
                    // message box is left out only when the exception text matches the message for
                    // an already disposed AutoUpdate.
                    if (ex.Message != "无法访问已释放的对象。\r\n对象名:“AutoUpdate”。")
                    {
                        MessageBox.Show("数据下载失败，请重试。");
                    }
                    return;
                }
                try
                {
                    // The updater executable is written over the copy in the startup folder rather
                    // than staged. CreateUpdateList leaves it out of list.xml, and Button_Next
                    // later launches this copy.
                    if (item.FileName.ToLower() == "autoupdate.exe")
                        File.WriteAllBytes(Application.StartupPath + @"\AutoUpdate.exe", fs);
                    else
                    {
                        // GetFullPath collapses segments such as "..", so a name like "..\x.dll"
                        // resolves outside update and is rejected. The IOException lands in the
                        // catch below and shows the write-failure box.
                        string updateDir = Path.GetFullPath(Application.StartupPath + @"\update\");
                        string target = Path.GetFullPath(Application.StartupPath + @"\update\" + item.FileName);
                        if (!IsInsideFolder(updateDir, target))
                            throw new IOException("Invalid update file name: " + item.FileName);
                        File.WriteAllBytes(target, fs);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("数据写入失败，请重试。");
                    return;
                }
            }
        }
        private static bool IsInsideFolder(string folder, string fullPath)
        {
            string root = folder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? folder : folder + Path.DirectorySeparatorChar;
            return fullPath.Length > root.Length && fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// 异步下载资料进度委派方法
        /// </summary>
        private void client_DownloadProgressChanged(object sender, DownloadEventArgs e)
        {
            //记录下载进度（空文件即已下载完成）
            percent = e.TotalBytes == 0 ? 1 : (float)e.BytesReceived / e.TotalBytes;
            //调方法改变下载进度条
            UpdateProgress();
        }
        /// <summary>
        /// 更改刷新进度条
        /// </summary>
        private void UpdateProgress()
        {
            // Invoke is synchronous, so the download thread waits until the UI has shown each
            // update; percent and currentIndex go in as arguments at that moment.
            MyInvoke m = UpdateProgressInvoke;
            Invoke(m, new object[] { percent, currentIndex });
        }
        private void UpdateProgressInvoke(float per, int currIndex)
        {
            // For example, a fraction of 0.4567 gives a bar value of 45 and the label text 45.67%.
            progressBar_Update.Value = int.Parse(Math.Floor(per * 100).ToString());
            this.label_Percent.Text = per.ToString("0.00%");
            label_CurrentIndex.Text = currIndex.ToString();
            // Completion is recognised only when the last file reports a fraction of exactly 1.
            // That event writes list.xml and turns the Next button into the install step.
            if (currIndex == fileList.Count && per == 1)
            {//下载完成
                CreateUpdateList();
                this.label_DownOk.Visible = true;
                this.Button_Next.Enabled = true;
                Button_Next.Text = "安装更新";
            }
        }
        /// <summary>
        /// 创建更新列表
        /// </summary>
        private void CreateUpdateList()
        {
            // SecurityElement.Escape replaces quotes, ampersands and angle brackets, so file names
            // and paths cannot break out of the attribute values.
            StringBuilder sb = new StringBuilder();
            sb.Append("<root>");
            foreach (TempFileInfo item in fileList)
            {
                if (item.FileName.ToLower() == "autoupdate.exe") continue;
                // Entries flagged IsUpdater get an extra IsUpdate="1" attribute; both forms record
                // the staged file name and its LocalPath.
                if (!item.IsUpdater)
                    sb.Append("<item File=\"" + System.Security.SecurityElement.Escape(item.FileName) + "\" Local=\"" + System.Security.SecurityElement.Escape(item.LocalPath) + "\" />");
                else
                    sb.Append("<item File=\"" + System.Security.SecurityElement.Escape(item.FileName) + "\" Local=\"" + System.Security.SecurityElement.Escape(item.LocalPath) + "\" IsUpdate=\"1\"/>");
            }
            sb.Append("</root>");
            File.WriteAllText(Application.StartupPath + @"\update\list.xml", sb.ToString());
        }
        #endregion
        #region 窗体触发事件
        /// <summary>
        /// 检查版本线程
        /// </summary>
        private void CheckStateThread()
        {
            try
            {
                // Kept in a field so AutoUpdate_FormClosing can dispose it.
                softUp = new SoftWebService();
                netVersion = softUp.GetVersion();
                if (softUp.IsOldVersion(netVersion[0]))
                {
                    fileList = softUp.GetUpdateFiles();
                    updateLog = softUp.GetUpdateLog();
                    MyInvoke inv = UpdateDialogInvoke; //委托
                    // BeginInvoke fails on a form without a window handle, so the result is
                    // dropped instead. The 0.0f and 0 arguments only satisfy the MyInvoke
                    // signature.
                    if (this.IsHandleCreated)
                    {//这里加这个判断，以免点击更新窗口，但在与主窗口通讯确认时 ，主窗口没有响应时的报错 
                        this.BeginInvoke(inv, new object[] { 0.0f, 0 });
                    }
                }
                else
                {
                    MyInvoke inv2 = UpdateStateInvoke;
                    if (this.IsHandleCreated)
                    {//这里加这个判断，以免点击更新窗口，但在与主窗口通讯确认时 ，主窗口没有响应时的报错 
                        this.BeginInvoke(inv2, new object[] { 0.0f, 0 });
                    }

                }
            }
            catch (Exception ex)
            {
                // A failure in any of the service calls is logged with its stack trace and shown
                // on step 1, rather than escaping the thread, where an unhandled exception would
                // end the process.
                BraneTia.WinForms.UI.Common.ConvertHelper.LogError(ex.ToString());
                MyInvoke inv3 = UpdateErrorInvoke;
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(inv3, new object[] { 0.0f, 0 });
                }
            }
        }

        private void UpdateErrorInvoke(float o1, int o2)
        {
            this.label_Msg.Text = "检查更新失败，请稍后重试。";
            label_Msg.ForeColor = Color.Maroon;
            // Stops the spinner started in AutoUpdate_Load; Next stays disabled, so the wizard
            // cannot advance.
            this.alLoadingProgress1.Stop();
        }

        private void UpdateStateInvoke(float o1, int o2)
        {
            this.label_Msg.Text = "当前已是最新版本，无需更新。";
            label_Msg.ForeColor = Color.Maroon;
            this.alLoadingProgress1.Stop();
        }
        /// <summary>
        /// 更新对话框处理
        /// </summary>
        private void UpdateDialogInvoke(float o1, int o2)
        {
            panel_step1.Visible = false;
            panel_step2.Visible = true;
            panel_step3.Visible = false;
            // The designer places step 2 at x=424, outside the 417-pixel client area, so it must
            // be moved onto step 1's position to be seen.
            panel_step2.Location = panel_step1.Location;
            label_Version1.Text = label_Version2.Text = netVersion[0];
            this.TextBox_log.Text = updateLog;
            Button_Next.Enabled = true;

        }

        private void AutoUpdate_Load(object sender, EventArgs e)
        {
            // With no preset data the form starts at step 1 and checks online; otherwise it opens
            // at step 2 using the caller's netVersion and updateLog.
            if ((netVersion == null || netVersion[0] == "") && fileList == null)
            {
                panel_step1.Visible = true;
                panel_step2.Visible = false;
                panel_step3.Visible = false;
                alLoadingProgress1.Start();
                Thread threadLogin = new Thread(new ThreadStart(CheckStateThread));
                threadLogin.IsBackground = true;
                threadLogin.Start();
                Button_Next.Enabled = false;
            }
            else
            {
                panel_step1.Visible = false;
                panel_step2.Visible = true;
                panel_step3.Visible = false;
                label_Version1.Text = label_Version2.Text = netVersion[0];
                TextBox_log.Text = updateLog;
                panel_step2.Location = panel_step1.Location;
            }
        }

        private void AutoUpdate_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (softUp != null) softUp.Dispose();
        }

        private void Button_Close1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Button_Next_Click(object sender, EventArgs e)
        {
            // The visible panel decides the action. From step 2 the click moves to step 3 and
            // starts downloading, with the button disabled until UpdateProgressInvoke enables it
            // again; from step 3 it installs.
            if (panel_step2.Visible)
            {//显示版本对话框
                panel_step1.Visible = false;
                panel_step2.Visible = false;
                panel_step3.Visible = true;
                panel_step3.Location = panel_step1.Location;
                Button_Next.Enabled = false;
                DownLoadUpdate();
            }
            else if (panel_step3.Visible)
            {
                //调启动器.启动器无参数时，从文件夹中读取列表，创建备份。最后覆盖资料
                Process process = new Process();
                process.StartInfo.FileName = Path.Combine(Application.StartupPath, "AutoUpdate.exe");
                // The running product version is the launcher's only argument.
                process.StartInfo.Arguments = Application.ProductVersion;
                process.Start();

                // Kill ends this process at once, so FormClosing and other shutdown code do not
                // run.
                Process.GetCurrentProcess().Kill();
            }
        }
        #endregion
    }
    /// <summary>
    /// Describes one downloadable file: FileUrl is fetched, FileName names the staged file and the
    /// File attribute, LocalPath fills Local, and IsUpdater adds IsUpdate="1" in list.xml.
    /// </summary>
    public class TempFileInfo
    {
        public string FileUrl;
        public string FileName;
        public string LocalPath;
        public bool IsUpdater;
    }

}

/*
 * Checks a remote SOAP service for a newer release of this program and, if one exists, shows the
 * update dialog on the main window. CheckAutoUpdate drives the flow: GetVersion fetches the latest
 * version, IsOldVersion compares it with the local one, then GetUpdateFiles and GetUpdateLog fill
 * the fields that InvokeShowUpdate later hands to the AutoUpdate form. Those fields must be filled
 * before InvokeShowUpdate runs. Dispose releases the service proxy.
 */
using BraneTia.WinForms.UI.LuckService;
using LuckSoft.LuckSkin;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Web;
using System.Xml;
using System.Xml.Serialization;


namespace BraneTia.WinForms.UI
{
    public class SoftWebService
    {
        List<TempFileInfo> list;

        /// <summary>
        /// Holds the text fetched by GetUpdateLog for the dialog.
        /// </summary>
        string updateLog;
        /// <summary>
        /// Latest version from the service; element 0 is the version compared, and both elements go
        /// to the dialog.
        /// </summary>
        string[] newver = new string[] { "", "" };
        public Service service;
        public SoftWebService()
        {
            // The header set here rides along on every call made through this proxy.
            LuckSoapHander sh = new LuckSoapHander();
            sh.UserName = "<SERVICE_USER>";
            sh.UserPwd = "<SERVICE_PASSWORD>";
            service = new Service();
            service.LuckSoapHanderValue = sh;

        }

        public void CheckAutoUpdate()
        {
            try
            {
                //获取版本
                newver = GetVersion();
                //如果可更新
                if (IsOldVersion(newver[0]))
                {
                    //获取文件记录
                    list = GetUpdateFiles();
                    updateLog = GetUpdateLog();
                    // An empty file list means there is nothing to download, so no dialog is
                    // shown.
                    if (list.Count > 0)
                    {
                        FormMessageHandler fm = new FormMessageHandler(InvokeShowUpdate);
                        MainForm fmf = null;
                        // Looks up the open form named "MainForm"; if none is open, the update is
                        // silently skipped.
                        foreach (Form form in Application.OpenForms)
                        {
                            if (form.Name == "MainForm")
                            {
                                fmf = (MainForm)form;
                                break;
                            }
                        }
                        if (fmf != null)
                        {
                            // BeginInvoke queues the dialog onto the form's UI thread without
                            // waiting; the empty string argument is ignored by InvokeShowUpdate.
                            fmf.BeginInvoke(fm, "");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // 启动时检查失败不影响使用，只记录日志
                BraneTia.WinForms.UI.Common.ConvertHelper.LogError(ex.ToString());
            }
        }


        /// <summary>
        /// Reads the fields set earlier by CheckAutoUpdate, so it must not run before them.
        /// </summary>
        void InvokeShowUpdate(string str)
        {
            AutoUpdate frm = new AutoUpdate();
            frm.netVersion = newver;
            frm.fileList = list;
            frm.updateLog = updateLog;
            frm.ShowDialog();
        }

        public string GetUpdateLog()
        {

            BraneTia.Common.WebClient webClient = new BraneTia.Common.WebClient();
            // Builds the log address from the configured base URL plus the skin name.
            string content = webClient.GetHtml(System.Configuration.ConfigurationManager.AppSettings["UpdateLogUrl"] + "updateLog_" + SkinVariable.SoftSkinEnName + ".txt");
            return content;
        }
        /// <summary>
        /// 获取版本信息
        /// </summary>
        /// <returns></returns>
        public string[] GetVersion()
        {
            string[] ver = new string[2];
            try
            {
                ver = service.AutoUpdate_GetLastVersion3(SkinVariable.SoftSkinEnName);

            }
            catch (Exception ex)
            {
                // On failure both entries become empty, which IsOldVersion treats as "no update".
                ver[0] = "";
                ver[1] = "";
            }
            return ver;

        }

        /// <summary>
        /// 获取需要更新的文件列表
        /// </summary>
        /// <returns></returns>
        public List<TempFileInfo> GetUpdateFiles()
        {
            //传回程序名和版本

            string result = service.AutoUpdate_GetUpdateFilesByVersion3(SkinVariable.SoftSkinEnName, Application.ProductVersion);
            List<TempFileInfo> list = new List<TempFileInfo>();

            if (result != "")
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                // 文件列表不完整时抛出异常，不能更新
                xmlDoc.LoadXml("<root>" + result + "</root>");
                foreach (XmlNode node in xmlDoc.DocumentElement.ChildNodes)
                {
                    TempFileInfo info = new TempFileInfo();
                    string shortPath = service.Url.Substring(0, service.Url.IndexOf("/", 10));
                    info.FileUrl = shortPath + node.Attributes["FileName"].Value;
                    info.FileName = info.FileUrl.Substring(info.FileUrl.LastIndexOf("/") + 1);
                    info.LocalPath = node.Attributes["LocalPath"].Value;
                    // Any element not named "item" marks a file of the updater itself.
                    info.IsUpdater = node.Name != "item";
                    list.Add(info);
                }
            }
            return list;

        }

        /// <summary>
        /// 判断本机的版本是否有更新
        /// </summary>
        /// <param name="netVer"></param>
        /// <returns></returns>
        public bool IsOldVersion(string netVer)
        {
            if (netVer == "")
            {
                return false;
            }
            String localVer = Application.ProductVersion;
            if (localVer == netVer)
            {
                return false;
            }

            // Both versions must have four dot-separated numeric parts, or long.Parse or indexing
            // throws, which CheckAutoUpdate catches.
            String[] localVerArr = localVer.Split(".".ToCharArray());
            string[] netVerArr = netVer.Split(".".ToCharArray());
            //比较版本时，把版本号看成是一个运算式，比如2.3.4.5表示成2*65536^3+3*65536^2+4*65536+5,然后比较大小（每段最大65535）
            long nowver = long.Parse(localVerArr[0]) * 65536 * 65536 * 65536 + long.Parse(localVerArr[1]) * 65536 * 65536 + long.Parse(localVerArr[2]) * 65536 + long.Parse(localVerArr[3]);
            long newver = long.Parse(netVerArr[0]) * 65536 * 65536 * 65536 + long.Parse(netVerArr[1]) * 65536 * 65536 + long.Parse(netVerArr[2]) * 65536 + long.Parse(netVerArr[3]);

            return newver > nowver;
        }

        /// <summary>
        /// 释放webservice资料，主要是网络资源
        /// </summary>
        public void Dispose()
        {
            // Releases the service proxy.
            service.Dispose();
        }
    }
}

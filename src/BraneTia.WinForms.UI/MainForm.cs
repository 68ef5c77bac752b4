using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using BraneTia.Common;
using BraneTia.ICCard;
using BraneTia.WindowsForms;

namespace BraneTia.WinForms.UI
{
    /// <summary>
    /// 主窗口：内嵌浏览器打开系统页面，菜单打开各设置窗口
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// This field is static, so each new MainForm replaces the instance the previous one stored
        /// here.
        /// </summary>
        public static CefWebBrowser _browser;

        private readonly CallMessage _callMessage = new CallMessage();

        public MainForm()
        {
            this.Name = "MainForm";
            this.Text = "收银系统";
            this.ClientSize = new Size(1024, 700);
            this.StartPosition = FormStartPosition.CenterScreen;

            _browser = new CefWebBrowser();
            _browser.Dock = DockStyle.Fill;
            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem setting = new ToolStripMenuItem("设置");
            setting.DropDownItems.Add("企业设置", null, (s, e) => new CompSetting().ShowDialog(this));
            setting.DropDownItems.Add("打印机设置", null, (s, e) => new PrinterSetting().ShowDialog(this));
            setting.DropDownItems.Add("客显设置", null, (s, e) => new DisplaySetting().ShowDialog(this));
            setting.DropDownItems.Add("IC卡设置", null, (s, e) => new ICCardSetting().ShowDialog(this));
            setting.DropDownItems.Add("IC卡工具", null, (s, e) => OpenICCardTool());
            menu.Items.Add(setting);
            menu.Items.Add("检查更新", null, (s, e) => new AutoUpdate().ShowDialog(this));
            // The browser is added before the menu on purpose. The control added last is docked
            // first, so the menu claims its strip and the browser fills the rest.
            this.Controls.Add(_browser);
            this.Controls.Add(menu);
            this.MainMenuStrip = menu;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            string compCode = new INIFile().IniReadValue("config", "CompCode");
            // With no CompCode, nothing is loaded, and OnShown opens the company settings instead.
            if (compCode != "")
                _browser.LoadUrl(ConfigHelper.GetSystemUrl(compCode));
            _callMessage.Show(this);
            // The update check runs off the UI thread. IsBackground lets the process exit without
            // waiting for it.
            Thread thread = new Thread(() => new SoftWebService().CheckAutoUpdate());
            thread.IsBackground = true;
            thread.Start();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // This runs in OnShown rather than OnLoad so the main window is already visible as the
            // dialog's owner.
            if (new INIFile().IniReadValue("config", "CompCode") == "")
                new CompSetting().ShowDialog(this);
        }

        private void OpenICCardTool()
        {
            INIFile ini = new INIFile();
            ICCardTool tool = new ICCardTool();
            tool._ICCardType = ini.IniReadValue("config", "IsEnableICCard") == "1"
                ? (ICCardType)ini.GetSettingsNumberValue("config", "ICCardType")
                : ICCardType.未启用;
            tool.ShowDialog(this);
        }
    }
}

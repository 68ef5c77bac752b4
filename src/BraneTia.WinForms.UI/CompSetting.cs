/*
 * Dialog that reads and saves the company code. On load it decrypts the stored code from the INI
 * file and shows it. On confirm it saves the encrypted code and points the main browser at a
 * system URL built from that encrypted code.
 */
using System;
using System.Windows.Forms;
using BraneTia.Common;

namespace BraneTia.WinForms.UI
{
    public partial class CompSetting : TorbeRo.AlForm.AlBaseForm
    {
        public CompSetting()
        {
            InitializeComponent();
            // These texts replace the designer's own, so the OK button shows "确认" rather than the
            // designer's "确定".
            this.Text = "企业设置";
            gbxCompCode.Text = "企业代码";
            btnCancel.Text = "取消";
            btnOK.Text = "确认";

        }
        #region 取消按钮点击
        /// <summary>
        /// 取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region 确定按钮点击
        /// <summary>
        /// 确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string compCode = this.txtCompCode.Text.Trim();
            // An empty or whitespace-only code is rejected before anything is written or loaded.
            if (string.IsNullOrEmpty(compCode))
            {
                MessageBox.Show("企业代码不能为空");
                return;
            }
            INIFile ini = new INIFile();
            // The code is stored encrypted with DESEncryptHelper under a fixed key.
            // CompSetting_Load decrypts with the same key, so both must stay in step.
            ini.IniWriteValue("config", "CompCode", DESEncryptHelper.Encrypt(compCode, "CHANGEME"));
            string url = ConfigHelper.GetSystemUrl(DESEncryptHelper.Encrypt(compCode, "CHANGEME"));
            // The INI file is written before navigation, so the saved code is kept even if loading
            // the page fails.
            MainForm._browser.LoadUrl(url);
            this.Close();
        }
        #endregion

        private void CompSetting_Load(object sender, EventArgs e)
        {
            INIFile ini = new INIFile();
            string compCode = ini.IniReadValue("config", "CompCode");
            // Nothing is decrypted when no code is stored, and the textbox keeps its designer
            // value.
            if (!string.IsNullOrEmpty(compCode))
            {
                compCode = DESEncryptHelper.Decrypt(compCode, "CHANGEME");
                txtCompCode.Text = compCode;
            }

        }

    }
}

/*
 * Lets the user turn the IC card feature on or off and choose a reader type, storing both under
 * the "config" section of an INI file through INIFile. Load copies IsEnableICCard and ICCardType
 * into the check box and combo box. OK checks the choice and writes both values back, while Cancel
 * closes without writing.
 */
using System;
using System.Windows.Forms;
using TorbeRo.AlForm;

namespace BraneTia.WinForms.UI
{
    /// <summary>
    /// IC卡参数设置
    /// </summary>
    public partial class ICCardSetting : AlBaseForm
    {
         
        /// <summary>
        /// The three reader types are added in this order, so the combo index saved as ICCardType
        /// is 0, 1 or 2 in the same order.
        /// </summary>
        public ICCardSetting()
        {
            InitializeComponent();
            this.Text = "IC卡功能设置";
            this.cbxEnableIcCard.Text = "是否启用IC卡";
            this.btnOK.Text = "确定";
            this.btnCancel.Text = "取消";
            this.gbxICCardType.Text = "IC读卡器类型";
            this.cbxICCardType.Items.Add("感应式IC卡（M1芯片）");
            this.cbxICCardType.Items.Add("接触式IC卡（4442-USB）");
            this.cbxICCardType.Items.Add("接触式IC卡（4442-串口）");
        }

        //载入
        private void ICCardSetting_Load(object sender, EventArgs e)
        {
            // Only the exact string "1" counts as enabled; any other stored value, including an
            // empty one, leaves the box unchecked.
            cbxEnableIcCard.Checked = new INIFile().IniReadValue("config", "IsEnableICCard") == "1";
            int _type = 0;
            // A stored "-1", as written when the feature is disabled, parses and clears the
            // selection, and text that is not a number clears it too. A parsed number must be -1
            // through 2 to be a valid combo index.
            if (int.TryParse(new INIFile().IniReadValue("config", "ICCardType"), out _type))
            {
                cbxICCardType.SelectedIndex = _type;
            }
            else
            {
                cbxICCardType.SelectedIndex = -1;
            }
 
             
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // When the feature is enabled but no type is chosen, the form stays open and nothing
            // is written.
            if (cbxEnableIcCard.Checked)
            {
                //启用IC卡读卡器
                if (cbxICCardType.SelectedIndex < 0)
                {
                    MessageBox.Show("请选择IC读卡器类型");
                    return;
                }
                new INIFile().IniWriteValue("config", "IsEnableICCard", "1");
                new INIFile().IniWriteValue("config", "ICCardType", cbxICCardType.SelectedIndex.ToString());
                this.Close();
            }
            else
            {
                //反之
                new INIFile().IniWriteValue("config", "IsEnableICCard", "0");
                // Disabling stores -1 as the type, which Load turns back into an empty selection.
                new INIFile().IniWriteValue("config", "ICCardType", "-1");
                this.Close();
            }
        }
    }
}

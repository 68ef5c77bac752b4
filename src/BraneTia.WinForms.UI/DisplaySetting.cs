/*
 * Lets the user turn the customer display on or off, choose the serial port it uses, and send it a
 * test value. Load fills the port list and restores the saved choices from the INI file's config
 * section. OK validates the choices and writes them back. Test builds a CustomerDisplay for the
 * chosen port and sends one value through Display, which maps the test combo's index to a
 * DisplayType through one small delegate per type. Nothing is kept between calls: each save and
 * each test opens its own INIFile or CustomerDisplay.
 */
using TorbeRo.AlForm;
using BraneTia.WinForms.UI.Common;
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace BraneTia.WinForms.UI
{
    public partial class DisplaySetting : AlBaseForm
    {
        public DisplaySetting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The saved port is applied only after the list is filled, because selecting an item that
        /// is not yet in the list cannot find it.
        /// </summary>
        private void DisplaySetting_Load(object sender, EventArgs e)
        {
            // Index 0 is this placeholder, so every check for "no port chosen" tests SelectedIndex
            // <= 0, and the real port names start at index 1.
            cbPort.Items.Add("请选择端口");
            string[] coms = SerialPort.GetPortNames();
            for (int i = 0; i < coms.Length; i++) {
                cbPort.Items.Add(coms[i]);
            }
            INIFile ini = new INIFile();
            string isStar = ini.IniReadValue("config", "IsStarDisplay");
            string isStarPort = ini.IniReadValue("config", "DisplayPortNumber");
            // If the saved port is no longer listed, assigning SelectedItem leaves the selection
            // at -1 rather than the placeholder, so the checks test for an index of 0 or less.
            if (!string.IsNullOrEmpty(isStarPort)) {
                cbPort.SelectedItem = isStarPort;
            }
            // Only the exact text "open" turns the display on; a missing key, "close" or any other
            // value leaves the box unchecked.
            ckIsStar.Checked = isStar == "open";
            // Index 0 is the clear-screen entry, so a test sent without touching this combo clears
            // the display.
            cbTestPort.SelectedIndex = 0;
        }

        /// <summary>
        /// A port is demanded only while the display is enabled; with the box unchecked, the
        /// current port selection goes to SettintDisplay without any check.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            bool  flag = true;
            if (ckIsStar.Checked) {
                if (cbPort.SelectedIndex <= 0) {
                    flag = false;
                    MessageBox.Show("请选择端口号");
                    return;
                }
            }
            if (flag) {
                // The form closes even when SettintDisplay has shown its error message, because
                // that method catches its own exceptions.
                SettintDisplay();
                this.Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Method
        /// <summary>
        /// 设置显示器
        /// </summary>
        private void SettintDisplay() {
            try
            {
                // Both keys go to the same config section that DisplaySetting_Load reads, and the
                // enabled flag is only ever written as "open" or "close".
                INIFile ini = new INIFile();
                ini.IniWriteValue("config", "IsStarDisplay", ckIsStar.Checked?"open":"close");
                ini.IniWriteValue("config", "DisplayPortNumber", cbPort.SelectedItem.ToString());
            }
            catch (Exception)
            {
                MessageBox.Show("端口异常,请检查端口或驱动是否存在!");
            }
        }
        #endregion

        /// <summary>
        /// Every check runs even after one fails, so several message boxes can appear in turn; the
        /// display is contacted only if all three checks pass.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e) {
            bool flag = true;
            if (cbPort.SelectedIndex <= 0) {
                flag = false;
                MessageBox.Show("请选择端口号");
            }
            if (txtTest.Text.Trim().Length < 1) {
                flag = false;
                MessageBox.Show("请输入测试值");
            }
            decimal testValue = 0.00m;
            // A failed parse leaves testValue at 0, so text that is not a number is rejected by the
            // check below, as are zero and negative values.
            decimal.TryParse(txtTest.Text.Trim(),out testValue);
            if (testValue <= 0.00m) {
                flag = false;
                MessageBox.Show("测试值不正确,请输入大于0正确的数值!");
            }
            if (flag) {
                try
                {
                    // The raw text is passed on and converted again inside Display, so the value
                    // sent is the typed text, not the parsed testValue.
                    Display(txtTest.Text.Trim(), cbTestPort.SelectedIndex, cbPort.SelectedItem.ToString());
                }
                catch (Exception)
                {
                    MessageBox.Show("端口异常,请检查端口或驱动是否存在!");
                }
            }
        }

        /// <summary>
        /// Sends one value to the display on the given port, and does nothing for an empty port
        /// name. The type is the test combo's index, and the combo's items are ordered to match the
        /// cases. For example, picking the unit price entry gives index 2, which hits case 2 and
        /// uses DisplayType.Price. Index 0, or any number not listed, falls to the clear-screen
        /// default.
        /// </summary>
        private void Display(string data, int type,string displatPortNumber) {
            if (!string.IsNullOrEmpty(displatPortNumber))
            {
                try
                {
                    // A new CustomerDisplay is built for every call, and errors from it or from
                    // Convert.ToDecimal are caught here and reported with the same port message.
                    CustomerDisplay customDisplay = new CustomerDisplay(displatPortNumber);
                    switch (type)
                    {
                        case 1://总计
                            DisplayDelegate displayTotalHandler = new DisplayDelegate(CustomerDisplayTotal);
                            displayTotalHandler.Invoke(Convert.ToDecimal(data), customDisplay);
                            break;
                        case 2://单价
                            DisplayDelegate displayPriceHandler = new DisplayDelegate(CustomerDisplayPrice);
                            displayPriceHandler.Invoke(Convert.ToDecimal(data), customDisplay);
                            break;
                        case 3://收款
                            DisplayDelegate displayRecevieHandler = new DisplayDelegate(CustomerDisplayRecevie);
                            displayRecevieHandler.Invoke(Convert.ToDecimal(data), customDisplay);
                            break;
                        case 4://找零
                            DisplayDelegate displayChangeHandler = new DisplayDelegate(CustomerDisplayChange);
                            displayChangeHandler.Invoke(Convert.ToDecimal(data), customDisplay);
                            break;
                        default://清屏
                            DisplayDelegate clearStatusHandler = new DisplayDelegate(CustomerDisplayClearStatus);
                            clearStatusHandler.Invoke(Convert.ToDecimal(data), customDisplay);
                            break;
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("端口异常,请检查端口或驱动是否存在!");
                }
            }
        }

        /// <summary>
        /// Signature shared by the five wrappers below. Each one passes the value on with one fixed
        /// DisplayType, and the clear-screen wrapper passes the value too.
        /// </summary>
        private delegate void DisplayDelegate(decimal data, CustomerDisplay customDisplay);

        private void CustomerDisplayTotal(decimal data, CustomerDisplay customDisplay)
        {
            customDisplay.display(data, CustomerDisplay.DisplayType.Total);
        }

        private void CustomerDisplayPrice(decimal data, CustomerDisplay customDisplay)
        {
            customDisplay.display(data, CustomerDisplay.DisplayType.Price);
        }

        private void CustomerDisplayRecevie(decimal data, CustomerDisplay customDisplay)
        {
            customDisplay.display(data, CustomerDisplay.DisplayType.Recevie);
        }

        private void CustomerDisplayChange(decimal data, CustomerDisplay customDisplay)
        {
            customDisplay.display(data, CustomerDisplay.DisplayType.Change);
        }

        private void CustomerDisplayClearStatus(decimal data, CustomerDisplay customDisplay)
        {
            customDisplay.display(data, CustomerDisplay.DisplayType.ClearStatus);
        }
    }
}

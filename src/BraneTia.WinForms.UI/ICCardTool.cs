/*
 * Drives one IC card reader to read, issue or wipe member cards. The caller sets _ICCardType
 * before the form loads. Load creates the matching manager, connects it and starts that type's
 * timer, so only one of icM1, ic4442_U and ic4442 is created per form. Each timer tick polls for a
 * card and acts according to ICSwipingType. The buttons switch that mode to issue or initialize,
 * and it falls back to read after a successful write. FormClosed stops the timer and disconnects
 * the reader.
 */
using System;
using System.Text;
using System.Windows.Forms;
using BraneTia.ICCard;
using TorbeRo.AlForm;

namespace BraneTia.WinForms.UI
{
    /// <summary>
    /// IC卡编辑工具
    /// </summary>
    public partial class ICCardTool : AlBaseForm
    {
        /// <summary>
        /// Set by the caller before the form is shown. Load, ICCardClosed and FormClosed all branch
        /// on it, so changing it after Load would make them address a manager that was never
        /// created.
        /// </summary>
        public  ICCardType _ICCardType;
        /// <summary>
        /// Mode of the polling timers. It starts as read, the buttons set issue or initialize, and
        /// ICCardClosed puts it back to read after a successful write, so one button press changes
        /// at most one card.
        /// </summary>
        public ICCardSwipingType ICSwipingType = ICCardSwipingType.读取;

        #region IC卡

        /// <summary>
        /// IC_M1操作类
        /// </summary>
        private ICCardM1Mgr icM1;

        /// <summary>
        /// IC_4442_USB操作类
        /// </summary>
        private ICCard4442UMgr ic4442_U;

        /// <summary>
        /// IC_4442操作类
        /// </summary>
        private ICCard4442Mgr ic4442;

        #endregion

        public ICCardTool()
        {
            InitializeComponent();
            this.Text = "IC卡管理工具";
            this.gbxWarn.Text = "提示";
            this.lblCardID.Text = "卡号";
            this.btnRandomCard.Text = "发卡（系统随机卡号）";
            this.btnWriteCard.Text = "发卡（自定义）";
            this.btnInitCard.Text = "初始化";
        }

        /// <summary>
        /// 加载
        /// </summary>
        private void ICCardTool_Load(object sender, EventArgs e)
        {
            // Set when the feature is disabled or the connect call fails. A value not listed in
            // the switch leaves it false, so the form stays open with no timer running.
            bool isExit = false;
            switch (_ICCardType)
            {
                //IC读卡器未启动
                case ICCardType.未启用:
                    isExit = true;
                    break;
                //IC_M1
                case ICCardType.感应式IC卡:

                    icM1 = new ICCardM1Mgr();
                    // The timer starts only after a successful connect, so each tick can assume
                    // its manager exists and has connected.
                    if (icM1.ICM1Connect())
                    {
                        timer_M1.Enabled = true;
                        this.timer_M1.Start();
                    }
                    else
                    {
                        isExit = true;
                    }
                    break;
                //IC_4442_USB
                case ICCardType.接触式IC卡_USB:
                    ic4442_U = new ICCard4442UMgr();
                    if (ic4442_U.IC4442Connect())
                    {
                        timer_4442_USB.Enabled = true;
                        this.timer_4442_USB.Start();
                    }
                    else
                    {
                        isExit = true;
                    }
                    break;
                //IC_4442
                case ICCardType.接触式IC卡_串口:
                    ic4442 = new ICCard4442Mgr();
                    if (ic4442.IC4442Connect(0, 9600))
                    {
                        timer_4442.Enabled = true;
                        this.timer_4442.Start();
                    }
                    else
                    {
                        isExit = true;
                    }
                    break;
                default:
                    break;
            }

            if (isExit)
            {
                //如果IC读卡器打开失败，返回
                MessageBox.Show(
                    "未检测到正确的IC卡设备，请检查读卡器是否连接正确，\n\n" +
                    "以及IC卡类型是否选择正确，然后重试！");
                this.Close();
            }
        }
        #region IC卡方法

        /// <summary>
        /// M1卡Tick检测事件
        /// </summary>
        private void timer_M1_Tick(object sender, EventArgs e)
        {
            // A missing card disables the three buttons until a card is seen again. Only the M1
            // timer does this; the 4442 timers leave the buttons as they are.
            if (!icM1.ICM1FindCard())
            {
                this.lblResult.Text = icM1.errMsg;
                btnRandomCard.Enabled = false;
                btnWriteCard.Enabled = false;
                btnInitCard.Enabled = false;
                return;
            }

            btnRandomCard.Enabled = true;
            btnWriteCard.Enabled = true;
            btnInitCard.Enabled = true;
            // An authentication failure keeps the buttons enabled but skips all reading and
            // writing for this tick; the next tick tries again.
            if (!icM1.ICM1Auth())
            {
                this.lblResult.Text = icM1.errMsg;
            }
            else
            {
                if (ICSwipingType == ICCardSwipingType.发卡)
                {
                    StringBuilder dataRead = new StringBuilder();
                    // Block 2 holds the issue time once a card is issued. The card counts as blank
                    // only if it reads back as 32 'f' characters in any case or 32 '0' characters;
                    // anything else, including data of another length, is refused as already
                    // issued.
                    if (!icM1.ICM1ReadMsg(dataRead, 2))
                    {
                        lblResult.Text = "数据读取失败，请重试！";
                        return;
                    }
                    if (dataRead.ToString().ToLower() != "ffffffffffffffffffffffffffffffff"
                        && dataRead.ToString() != "00000000000000000000000000000000")
                    {
                        this.lblResult.Text = "对不起，此IC卡已执行发卡操作，请勿重复发卡。";
                        return;
                    }
                    string newCardID = "";
                    // isRandom reflects the issue button pressed last. The generated number is 16
                    // digits taken from the current time: seconds, day, hour, four
                    // fractional-second digits, two-digit year, month and minute.
                    if (isRandom)
                    {
                        newCardID = System.DateTime.Now.ToString("ssddHHffffyyMMmm");
                    }
                    else
                        newCardID = this.txtCardID.Text.Trim();
                    // The number goes to block 1 and a 14-digit yyyyMMddHHmmss stamp to block 2.
                    // The && stops after a failed first write, so block 2 stays blank and a later
                    // tick can still issue the card. After success block 2 is no longer blank, so
                    // the same card is refused if issue mode is chosen again.
                    if (icM1.ICM1WriteMsg(newCardID, 1) && icM1.ICM1WriteMsg(System.DateTime.Now.ToString("yyyyMMddHHmmss"), 2))
                    {
                        this.ICCardClosed(newCardID);
                        this.lblResult.Text = "发卡成功！";
                        ICSwipingType = ICCardSwipingType.读取;
                        return;
                    }
                    lblResult.Text = icM1.errMsg;
                }
                else if (ICSwipingType == ICCardSwipingType.初始化)
                {
                    StringBuilder dataRead = new StringBuilder();
                    // The old card number is copied into block 3 before blocks 1 and 2 are
                    // cleared; a failed read leaves the card as it is.
                    if (!icM1.ICM1ReadMsg(dataRead, 1))
                    {
                        lblResult.Text = "数据读取失败，请重试！";
                        return;
                    }
                    // Clearing block 2 is what lets the card pass the blank check in issue mode
                    // again. If one write fails, the later writes are skipped and the mode stays
                    // initialize, so the next tick repeats the whole sequence.
                    if (icM1.ICM1WriteMsg("", 1) && icM1.ICM1WriteMsg("", 2) && icM1.ICM1WriteMsg(dataRead.ToString(), 3))
                    {
                        this.ICCardClosed("");
                        this.txtCardID.Text = "";
                        this.lblResult.Text = "初始化成功!";
                        ICSwipingType = ICCardSwipingType.读取;
                        return;
                    }
                    lblResult.Text = icM1.errMsg;
                }
                else
                {
                    StringBuilder dataRead = new StringBuilder();
                    // In read mode a failed read shows nothing and the tick just ends. An issued
                    // card left on the reader is read again on every tick, which rewrites
                    // txtCardID each time.
                    if (icM1.ICM1ReadMsg(dataRead, 1))
                    {
                        // An empty result from ICCardBlock.CardNumber is taken to mean the card
                        // has not been issued.
                        string cardID = ICCardBlock.CardNumber(dataRead.ToString());
                        if (cardID == "")
                        {
                            this.lblResult.Text = "此卡还未进行发卡操作，请先发卡！";
                            return;
                        }
                        this.txtCardID.Text = cardID;
                        this.lblResult.Text = "卡号读取成功!";
                    }
                }
            }
        }
        /// <summary>
        /// 4442U盘Tick检测事件
        /// </summary>
        private void timer_4442_USB_Tick(object sender, EventArgs e)
        {
            // Unlike the M1 timer, a missing card here only updates the message and leaves the
            // buttons enabled.
            if (!ic4442_U.IC4442FindCard())
            {
                this.lblResult.Text = ic4442_U.errMsg;
                return;
            }
            // Every 4442 operation, including a plain read, needs this password check to pass
            // first.
            if (!ic4442_U.IC4442Verify())
            {
                this.lblResult.Text = "密码验证失败，请重试！";
                return;
            }
            if (ICSwipingType == ICCardSwipingType.发卡)
            {
                StringBuilder dataRead = new StringBuilder();
                if (!ic4442_U.IC4442ReadMsg(dataRead, 2))
                {
                    lblResult.Text = "数据读取失败，请重试！";
                    return;
                }
                if (dataRead.ToString().ToLower() != "ffffffffffffffffffffffffffffffff"
                    && dataRead.ToString() != "00000000000000000000000000000000")
                {
                    this.lblResult.Text = "对不起，此IC卡已执行发卡操作，请勿重复发卡。";
                    return;
                }
                string newCardID = "";
                if (isRandom)
                {
                    newCardID = System.DateTime.Now.ToString("ssddHHffffyyMMmm");
                }
                else
                    newCardID = this.txtCardID.Text.Trim();
                // This is the same two-block write as the M1 path. On success ICCardClosed resets
                // the mode, but no success message is set here, so lblResult keeps its earlier
                // text.
                if (ic4442_U.IC4442WriteMsg(newCardID, 1) && ic4442_U.IC4442WriteMsg(System.DateTime.Now.ToString("yyyyMMddHHmmss"), 2))
                {
                    this.ICCardClosed(newCardID);
                    return;
                }
                lblResult.Text = "数据写入出错，请重试！";
            }
            else if(ICSwipingType == ICCardSwipingType.初始化)
            {
                StringBuilder dataRead = new StringBuilder();
                if (!ic4442_U.IC4442ReadMsg(dataRead, 1))
                {
                    lblResult.Text = "数据读取失败，请重试！";
                    return;
                }
                // This uses the same blank-then-keep order as the M1 initialize path.
                if (ic4442_U.IC4442WriteMsg("", 1) && ic4442_U.IC4442WriteMsg("", 2)&& ic4442_U.IC4442WriteMsg(dataRead.ToString(), 3))
                {
                    this.ICCardClosed("");
                    this.txtCardID.Text = "";
                    this.lblResult.Text = "初始化成功!";
                    return;
                }
                // After a failed write, IC4442PwdErrNum picks the message: a value above zero
                // gives the retry message and zero gives the locked-card message.
                if (ic4442_U.IC4442PwdErrNum() > 0)
                    lblResult.Text = "数据写入出错，请重试！";
                else
                    lblResult.Text = "此IC卡已被锁定，请换卡！";
            }
            else 
            {
                // Unlike the M1 read path, a failed read here reports an error.
                StringBuilder dataRead = new StringBuilder();
                if (!ic4442_U.IC4442ReadMsg(dataRead, 1))
                {
                    lblResult.Text = "数据读取失败，请重试！";
                    return;
                }
                string cardID = ICCardBlock.CardNumber(dataRead.ToString());
                if (cardID == "")
                {
                    this.lblResult.Text = "此卡还未进行发卡操作，请先发卡！";
                    return;
                }
                this.txtCardID.Text = cardID;
                this.lblResult.Text = "卡号读取成功!";
            }
        }
        /// <summary>
        /// 4442串口Tick检测事件
        /// </summary>
        private void timer_4442_Tick(object sender, EventArgs e)
        {
            // This mirrors the USB timer using the serial manager ic4442, with the same checks,
            // block numbers and messages.
            if (!ic4442.IC4442FindCard())
            {
                this.lblResult.Text = ic4442.errMsg;
                return;
            }
            if (!ic4442.IC4442Verify())
            {
                this.lblResult.Text = "密码验证失败，请重试！";
                return;
            }
            if (ICSwipingType == ICCardSwipingType.发卡)
            {
                StringBuilder dataRead = new StringBuilder();
                if (!ic4442.IC4442ReadMsg(dataRead, 2))
                {
                    lblResult.Text = "数据读取失败，请重试！";
                    return;
                }
                if (dataRead.ToString().ToLower() != "ffffffffffffffffffffffffffffffff"
                    && dataRead.ToString() != "00000000000000000000000000000000")
                {
                    this.lblResult.Text = "对不起，此IC卡已执行发卡操作，请勿重复发卡。";
                    return;
                }
                string newCardID = "";
                if (isRandom)
                {
                    newCardID = System.DateTime.Now.ToString("ssddHHffffyyMMmm");
                }
                else
                    newCardID = this.txtCardID.Text.Trim();
                if (ic4442.IC4442WriteMsg(newCardID, 1) && ic4442.IC4442WriteMsg(System.DateTime.Now.ToString("yyyyMMddHHmmss"), 2))
                {
                    this.ICCardClosed(newCardID);
                    return;
                }
                lblResult.Text = "数据写入出错，请重试！";
            }
            else if (ICSwipingType == ICCardSwipingType.初始化)
            {
                StringBuilder dataRead = new StringBuilder();
                if (!ic4442.IC4442ReadMsg(dataRead, 1))
                {
                    lblResult.Text = "数据读取失败，请重试！";
                    return;
                }
                if (ic4442.IC4442WriteMsg("", 1) && ic4442.IC4442WriteMsg("", 2) && ic4442.IC4442WriteMsg(dataRead.ToString(), 3))
                {
                    this.ICCardClosed("");
                    this.txtCardID.Text = "";
                    this.lblResult.Text = "初始化成功!";
                    return;
                }
                // The same password-count rule as the USB path chooses between the write error and
                // the locked message.
                if (ic4442.IC4442PwdErrNum() > 0)
                    lblResult.Text = "数据写入出错，请重试！";
                else
                    lblResult.Text = "此IC卡已被锁定，请换卡！";
            }
            else
            {
                StringBuilder dataRead = new StringBuilder();
                if (!ic4442.IC4442ReadMsg(dataRead, 1))
                {
                    lblResult.Text = "数据读取失败，请重试！";
                    return;
                }
                string cardID = ICCardBlock.CardNumber(dataRead.ToString());
                if (cardID == "")
                {
                    this.lblResult.Text = "此卡还未进行发卡操作，请先发卡！";
                    return;
                }
                this.txtCardID.Text = cardID;
                this.lblResult.Text = "卡号读取成功!";
            }
        }

        /// <summary>
        /// IC卡处理完成断开连接
        /// </summary>
        /// <param name="cardID">成功写入的卡号</param>
        private void ICCardClosed(string cardID)
        {
            // Called only after a successful issue or initialize. Deep is called on the manager
            // for the current type, and the last branch covers every type other than the first
            // two. Resetting to read mode stops the next tick from writing again.
            if (_ICCardType == ICCardType.感应式IC卡)
            {
                icM1.ICM1Deep();
            }
            else if (_ICCardType == ICCardType.接触式IC卡_USB)
            {
                ic4442_U.IC4442Deep();
            }
            else
            {
                ic4442.IC4442Deep();
            }
            ICSwipingType = ICCardSwipingType.读取;
        }

        /// <summary>
        /// 窗口关闭前，断开IC连接
        /// </summary>
        private void ICCardTool_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The timer is stopped before disconnecting so that no tick runs against a closed
            // reader; with the disabled type no reader was opened.
            if (_ICCardType == ICCardType.感应式IC卡)
            {
                this.timer_M1.Stop();
                icM1.ICM1DisConnect();
            }
            else if (_ICCardType == ICCardType.接触式IC卡_USB)
            {
                this.timer_4442_USB.Stop();
                ic4442_U.IC4442DisConnect();
            }
            else if (_ICCardType == ICCardType.接触式IC卡_串口)
            {
                this.timer_4442.Stop();
                ic4442.IC4442DisConnect();
            }
        }
        #endregion

        /// <summary>
        ///发卡（系统自动生成）
        /// </summary>
        private void btnRandomCard_Click(object sender, EventArgs e)
        {
            // isRandom is set before the mode. Both are read on the UI thread by a later timer
            // tick, so the choice applies to the next card found.
            isRandom = true;
            try
            {
                ICSwipingType = ICCardSwipingType.发卡;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// 发卡（自定义）
        /// </summary>
        private void btnWriteCard_Click(object sender, EventArgs e)
        {
            // isRandom is cleared even when the number is rejected below; the mode changes to
            // issue only for an accepted number.
            isRandom = false;
            string cardID = this.txtCardID.Text.Trim();
            try
            {
                // For example, "A1" is rejected and the mode is unchanged, while "A12" switches to
                // issue mode. The tick that writes reads txtCardID again rather than keeping the
                // value from this click.
                if (cardID == "" || cardID.Length < 3)
                    MessageBox.Show("发卡卡号不能为空且最低设置3位数卡号！");
                else
                    ICSwipingType = ICCardSwipingType.发卡;
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Shared by the two issue buttons and the timer ticks; it is consulted only in issue mode.
        /// </summary>
        bool isRandom = false;
        /// <summary>
        /// 初始化
        /// </summary>
        private void btnInitCard_Click(object sender, EventArgs e)
        {
            try
            {
                // The next tick that finds and verifies a card blanks it, and the mode stays set
                // until that succeeds.
                ICSwipingType = ICCardSwipingType.初始化;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// 加载
        /// </summary>
        private void ICCardTool_Shown(object sender, EventArgs e)
        {
            // Focus is set in Shown because the text box can take focus only once the form is
            // visible.
            this.txtCardID.Focus();
        }
        /// <summary>
        /// 规定了卡号只能输出数据或英文
        /// </summary>
        private void txtCardID_KeyPress(object sender, KeyPressEventArgs e)
        {
            #region
            // Only ASCII digits, ASCII letters and backspace (character 8) pass. Everything else,
            // including full-width characters and other control characters, is dropped and a
            // message box is shown.
            if ((e.KeyChar >= '0' && e.KeyChar <= '9')
              || (e.KeyChar >= 'A' && e.KeyChar <= 'Z')
              || (e.KeyChar >= 'a' && e.KeyChar <= 'z')
              || (e.KeyChar == 8))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
                MessageBox.Show("只能输入数字或英文");
            }
            #endregion
        }

        
    }
}

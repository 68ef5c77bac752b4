/*
 * Opens an IC card reader of the type in _ICCardType and polls it with a timer. Depending on
 * ICSwipingType, it issues, voids or reads a card. Load creates and connects the one matching
 * manager, and on each tick the matching timer runs find, authenticate and the chosen operation.
 * Any failure is written to label_Result and retried on the next tick. On success, ICCardClosed
 * closes the form and passes a card number to ICCardReaded subscribers. Both fields must be set
 * before the form loads, because every method picks its manager by _ICCardType and the other two
 * managers stay null.
 */
#region

using System;
using System.Text;
using System.Windows.Forms;
using BraneTia.ICCard;
using Common;

#endregion

namespace BraneTia.WinForms.UI
{
    /// <summary>
    ///   IC卡管理器
    /// </summary>
    public partial class ICCardMgr : TorbeRo.AlForm.AlBaseForm
    {
        /// <summary>
        /// Backing delegate for the ICCardReaded event. It is raised only from ICCardClosed and
        /// receives the issued number, the number read, or an empty string after a card is voided.
        /// </summary>
        private ICCardReadedHandler ICCardReadedEvent;

        public event ICCardReadedHandler ICCardReaded
        {
            add { ICCardReadedEvent += value; }
            remove { ICCardReadedEvent -= value; }
        }

        public ICCardType _ICCardType; //0:'S50卡',1:'4442CU卡',2:'4442普通卡'

        /// <summary>
        /// Chooses what each tick does: ICCardIssue writes a new number to a blank card,
        /// ICCardImpair clears a card, and any other value, including the default ICCardLogin, only
        /// reads the number.
        /// </summary>
        public ICCardSwipingType ICSwipingType = ICCardSwipingType.ICCardLogin;

        /// <summary>
        ///   IC卡类设备对象
        /// </summary>
        private ICCardM1Mgr icM1;

        /// <summary>
        ///   IC卡类设备对象
        /// </summary>
        private ICCard4442UMgr ic4442_U;

        /// <summary>
        ///   IC卡类设备对象
        /// </summary>
        private ICCard4442Mgr ic4442;


        #region 窗体初始化方法

        public ICCardMgr()
        {
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Only the manager for the selected type is created; any type other than M1 and
        /// Card_4442_U lands in the plain 4442 branch.
        /// </summary>
        private void ICCardMgr_Load(object sender, EventArgs e)
        {
            if (_ICCardType == ICCardType.M1)
            {
                icM1 = new ICCardM1Mgr();
            }
            else if (_ICCardType == ICCardType.Card_4442_U)
            {
                ic4442_U = new ICCard4442UMgr();
            }
            else
            {
                ic4442 = new ICCard4442Mgr();
            }

            bool isExit = false;

            if (_ICCardType == ICCardType.M1)
            {
                if (icM1.ICM1Connect())
                {
                    timer_M1.Enabled = true;
                    timer_M1.Start();
                }
                else
                {
                    isExit = true;
                }
            }
            else if (_ICCardType == ICCardType.Card_4442_U)
            {
                if (ic4442_U.IC4442Connect())
                {
                    timer_4442_U.Enabled = true;
                    timer_4442_U.Start();
                }
                else
                {
                    isExit = true;
                }
            }
            else if (ic4442.IC4442Connect(0, 9600))
            {
                timer_4442.Enabled = true;
                timer_4442.Start();
            }
            else
            {
                isExit = true;
            }

            // When the connection fails, the form closes at once, and ICCardMgr_FormClosed still
            // calls the disconnect method on the manager created above.
            if (isExit)
            {
                MessageBox.Show("未检测到正确的IC卡设备，请检查刷卡器是否连接正确，\n\n以及IC卡类型是否选择正确，然后重试！");
                this.Close();
            }
        }

        private void Button_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        ///   定时监测IC卡并读写信息（S50卡）
        /// </summary>
        private void timer_M1_Tick(object sender, EventArgs e)
        {
            // 查找标签
            if (!icM1.ICM1FindCard())
            {
                // Having no card present is the normal case here. The error text is shown and the
                // timer tries again; timer_M1 has no Interval set, so it ticks at the Windows
                // Forms default of 100 ms, while both 4442 timers tick every 500 ms.
                label_Result.Text = icM1.errMsg;
                return;
            }

            // 验证密码
            if (!icM1.ICM1Auth())
            {
                label_Result.Text = icM1.errMsg;
                return;
            }

            if (ICSwipingType == ICCardSwipingType.ICCardIssue)
            {
                StringBuilder dataRead = new StringBuilder();
                if (!icM1.ICM1ReadMsg(dataRead, 2))
                {
                    label_Result.Text = "数据读取失败，请重试！";
                    return;
                }
                // Block 2 counts as blank only when it is all F characters, in either case, or all
                // zeros. Anything else means the card was issued before, because issuing writes a
                // timestamp into this block.
                if ((dataRead.ToString().ToLower() != "ffffffffffffffffffffffffffffffff") &&
                    dataRead.ToString() != "00000000000000000000000000000000")
                {
                    label_Result.Text = "对不起，此IC卡已执行发卡操作，请勿重复发卡。";
                    return;
                }

                // The new card number is 16 digits taken from the clock in this order: seconds,
                // day, hour, four fraction digits, year, month, minute. It goes to block 1, and
                // the full yyyyMMddHHmmss timestamp goes to block 2, so a later issue attempt sees
                // block 2 as used.
                string newStr = DateTime.Now.ToString("ssddHHffffyyMMmm");
                if (icM1.ICM1WriteMsg(newStr, 1) && icM1.ICM1WriteMsg(DateTime.Now.ToString("yyyyMMddHHmmss"), 2))
                {
                    ICCardClosed(newStr);
                }
                else
                {
                    label_Result.Text = icM1.errMsg;
                }
            }
            else if (ICSwipingType == ICCardSwipingType.ICCardImpair)
            {
                StringBuilder dataRead = new StringBuilder();
                if (!icM1.ICM1ReadMsg(dataRead, 1))
                {
                    label_Result.Text = "数据读取失败，请重试！";
                    return;
                }
                // Voiding writes empty strings to blocks 1 and 2, then copies the old number from
                // block 1 into block 3. The && chain stops at the first failed write, so any later
                // blocks are left untouched.
                if (icM1.ICM1WriteMsg("", 1) && icM1.ICM1WriteMsg("", 2) && icM1.ICM1WriteMsg(dataRead.ToString(), 3))
                {
                    ICCardClosed("");
                }
                else
                {
                    label_Result.Text = icM1.errMsg;
                }
            }
            else
            {
                // Unlike the 4442 handlers, a failed read here leaves label_Result unchanged, and
                // the next tick retries silently.
                StringBuilder dataRead = new StringBuilder();
                if (icM1.ICM1ReadMsg(dataRead, 1))
                {
                    // An empty result from ICCardBlock.CardNumber is treated as a card that was
                    // never issued.
                    string cardID = ICCardBlock.CardNumber(dataRead.ToString());
                    if (cardID == "")
                    {
                        label_Result.Text = "此卡还未进行发卡操作，请先发卡！";
                        return;
                    }
                    ICCardClosed(cardID);
                }
            }
        }

        /// <summary>
        ///   定时监测IC卡并读写信息 （4442加密卡）
        /// </summary>
        private void timer_4442_U_Tick(object sender, EventArgs e)
        {
            // 查找标签
            if (!ic4442_U.IC4442FindCard())
            {
                label_Result.Text = ic4442_U.errMsg;
                return;
            }

            // 验证密码
            if (!ic4442_U.IC4442Verify())
            {
                // The 4442 handlers replace the device's error text with fixed messages for
                // authentication and write failures, while find failures still show errMsg.
                label_Result.Text = "密码验证失败，请重试！";
                return;
            }

            if (ICSwipingType == ICCardSwipingType.ICCardIssue)
            {
                StringBuilder dataRead = new StringBuilder();
                if (!ic4442_U.IC4442ReadMsg(dataRead, 2))
                {
                    label_Result.Text = "数据读取失败，请重试！";
                    return;
                }

                if ((dataRead.ToString().ToLower() != "ffffffffffffffffffffffffffffffff") &&
                    dataRead.ToString() != "00000000000000000000000000000000")
                {
                    label_Result.Text = "对不起，此IC卡已执行发卡操作，请勿重复发卡。";
                    return;
                }

                string newStr = DateTime.Now.ToString("ssddHHffffyyMMmm");
                if (ic4442_U.IC4442WriteMsg(newStr, 1) && ic4442_U.IC4442WriteMsg(DateTime.Now.ToString("yyyyMMddHHmmss"), 2))
                {
                    ICCardClosed(newStr);
                }
                else
                {
                    label_Result.Text = "数据写入出错，请重试！";
                }
            }
            else if (ICSwipingType == ICCardSwipingType.ICCardImpair)
            {
                StringBuilder dataRead = new StringBuilder();
                if (!ic4442_U.IC4442ReadMsg(dataRead, 1))
                {
                    label_Result.Text = "数据读取失败，请重试！";
                    return;
                }
                if (ic4442_U.IC4442WriteMsg("", 1) && ic4442_U.IC4442WriteMsg("", 2) && ic4442_U.IC4442WriteMsg(dataRead.ToString(), 3))
                {
                    ICCardClosed("");
                }
                else
                {
                    // After a failed write, a positive IC4442PwdErrNum result is reported as a
                    // write error to retry, and a result of zero or less as a locked card.
                    if (ic4442_U.IC4442PwdErrNum() > 0)
                    {
                        label_Result.Text = "数据写入出错，请重试！";
                    }
                    else
                    {
                        label_Result.Text = "此IC卡已被锁定，请换卡！";
                    }
                }
            }
            else
            {
                // Read-only path: the same empty-number check as in the M1 handler decides between
                // the "not issued" message and ICCardClosed.
                StringBuilder dataRead = new StringBuilder();
                if(!ic4442_U.IC4442ReadMsg(dataRead, 1))
                {
                    label_Result.Text = "数据读取失败，请重试！";
                    return;
                }
                    
                string cardID = ICCardBlock.CardNumber(dataRead.ToString());
                if (cardID == "")
                {
                    label_Result.Text = "此卡还未进行发卡操作，请先发卡！";
                }
                else
                    ICCardClosed(cardID);
            }
        }

        /// <summary>
        ///   定时监测IC卡并读写信息（4442普通卡）
        /// </summary>
        private void timer_4442_Tick(object sender, EventArgs e)
        {
            // 查找标签
            if (!ic4442.IC4442FindCard())
            {
                label_Result.Text = ic4442.errMsg;
                return;
            }

            // 验证密码
            if (!ic4442.IC4442Verify())
            {
                label_Result.Text = "密码验证失败，请重试！";
                return;
            }

            // Runs the same three operations and checks as timer_4442_U_Tick, against the plain
            // 4442 manager connected in ICCardMgr_Load.
            if (ICSwipingType == ICCardSwipingType.ICCardIssue)
            {
                StringBuilder dataRead = new StringBuilder();
                if (!ic4442.IC4442ReadMsg(dataRead, 2))
                {
                    label_Result.Text = "数据读取失败，请重试！";
                    return;
                }

                if ((dataRead.ToString().ToLower() != "ffffffffffffffffffffffffffffffff") &&
                    dataRead.ToString() != "00000000000000000000000000000000")
                {
                    label_Result.Text = "对不起，此IC卡已执行发卡操作，请勿重复发卡。";
                    return;
                }

                string newStr = DateTime.Now.ToString("ssddHHffffyyMMmm");
                if (ic4442.IC4442WriteMsg(newStr, 1) && ic4442.IC4442WriteMsg(DateTime.Now.ToString("yyyyMMddHHmmss"), 2))
                {
                    ICCardClosed(newStr);
                }
                else
                {
                    label_Result.Text = "数据写入出错，请重试！";
                }
            }
            else if (ICSwipingType == ICCardSwipingType.ICCardImpair)
            {
                StringBuilder dataRead = new StringBuilder();
                if (!ic4442.IC4442ReadMsg(dataRead, 1))
                {
                    label_Result.Text = "数据读取失败，请重试！";
                    return;
                }
                if (ic4442.IC4442WriteMsg("", 1) && ic4442.IC4442WriteMsg("", 2) && ic4442.IC4442WriteMsg(dataRead.ToString(), 3))
                {
                    ICCardClosed("");
                }
                else
                {
                    if (ic4442.IC4442PwdErrNum() > 0)
                    {
                        label_Result.Text = "数据写入出错，请重试！";
                    }
                    else
                    {
                        label_Result.Text = "此IC卡已被锁定，请换卡！";
                    }
                }
            }
            else
            {
                StringBuilder dataRead = new StringBuilder();
                if (!ic4442.IC4442ReadMsg(dataRead, 1))
                {
                    label_Result.Text = "数据读取失败，请重试！";
                    return;
                }
                    
                string cardID = ICCardBlock.CardNumber(dataRead.ToString());
                if (cardID == "")
                {
                    label_Result.Text = "此卡还未进行发卡操作，请先发卡！";
                    return;
                }
                ICCardClosed(cardID);
            }
        }
        #region IC卡设备操作

        /// <summary>
        ///   处理IC卡操作
        /// </summary>
        /// <param name="cardID">此卡的卡号</param>
        private void ICCardClosed(string cardID)
        {
            // The device call for the current type must run before Close, because closing stops
            // the timer and disconnects the device in ICCardMgr_FormClosed.
            if (_ICCardType == ICCardType.M1)
            {
                icM1.ICM1Deep();
            }
            else if (_ICCardType == ICCardType.Card_4442_U)
            {
                ic4442_U.IC4442Deep();
            }
            else
            {
                ic4442.IC4442Deep();
            }

            this.Close();

            // Subscribers are notified only after the form has closed and the reader has been
            // disconnected.
            if (ICCardReadedEvent != null)
            {
                ICCardReadedEvent(cardID);
            }
        }

        /// <summary>
        ///   关闭窗体时结束IC卡设备的使用
        /// </summary>
        private void ICCardMgr_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on every close path: a failed connect in Load, a successful card, the close
            // button and loss of focus. It stops the timer for the current type and disconnects
            // only the manager that was created.
            if (_ICCardType == ICCardType.M1)
            {
                timer_M1.Stop();
                icM1.ICM1DisConnect();
            }
            else if (_ICCardType == ICCardType.Card_4442_U)
            {
                timer_4442_U.Stop();
                ic4442_U.IC4442DisConnect();
            }
            else
            {
                timer_4442.Stop();
                ic4442.IC4442DisConnect();
            }
        }

        #endregion

        #region 自定义事件
        /// <summary>
        ///   如果失去焦点则关闭窗体，防止IC卡状态影响单据录入操作
        /// </summary>
        private void ICCardMgr_Deactivate(object sender, EventArgs e)
        {
            // Any other window taking focus closes the form through the same FormClosed cleanup,
            // and ICCardReaded is not raised, so the caller receives no card number.
            this.Close();
        }
        #endregion
    }
}

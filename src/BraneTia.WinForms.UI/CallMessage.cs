/*
 * Opens a telephony device through BriSDKLib and has it post channel events to this form's window.
 * It turns those events into calls to CreateCallMessageFloatPanel in the page held by
 * MainForm._browser. CallMessage_Load opens the device and creates the ChannelArray that
 * DefWndProc searches, so events are handled only after Load has run. Each Channel keeps the
 * caller number and ring count between events. A number event stores the number, ring events count
 * and report it, and idle or ring-off events report a fixed code and clear the state.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.InteropServices;
using System.Text;
using System.Web.Services;
using System.Windows.Forms;
using BraneTia.Common;

namespace BraneTia.WinForms.UI
{
    public partial class CallMessage : Form
    {

        /// <summary>
        /// Holds the Channel objects searched by GetChannel; it is created in CallMessage_Load and
        /// is null before the form loads.
        /// </summary>
        private ArrayList ChannelArray;
        private DateTime flagTime = new DateTime(2012, 1, 1);
        private DataTable dtCard = new DataTable();

        #region 结构体
        public struct tag_pstn_Data
        {
            public Int16 uChannelID;
            public Int32 lPlayFileHandle;
            public Int32 lRecFileHandle;
        }
        private tag_pstn_Data[] m_tagpstnData = new tag_pstn_Data[128];
        #endregion

        public CallMessage()
        {
            InitializeComponent();
            Text = "来电提醒";
        }

        /// <summary>
        /// Linear search by _handle; null means no Channel matches, and callers then ignore the
        /// event.
        /// </summary>
        private Channel GetChannel(int  handle)
        {
            foreach (Channel item in ChannelArray)
            {
                if (item._handle == handle)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Splits seconds into hours, minutes and seconds and omits zero parts. For 3725, the hour
        /// floors to 1, the minute is (3725-3600)/60 floored to 2, and the second is 3725-3600-120
        /// = 5, giving "1时2分5秒". Any value under one second gives an empty string.
        /// </summary>
        private string GetTime(double timeSpan)
        {
            double hour = timeSpan / (60 * 60);
            double minute = (timeSpan - Math.Floor(hour) * 60 * 60) / 60;
            double second = timeSpan - Math.Floor(hour) * 60 * 60 - Math.Floor(minute) * 60;
            string result = "";
            if (Math.Floor(hour) > 0) result += Math.Floor(hour) + "时";
            if (Math.Floor(minute) > 0) result += Math.Floor(minute) + "分";
            if (Math.Floor(second) > 0) result += Math.Floor(second) + "秒";
            return result;
        }

        private void CallMessage_Load(object sender, EventArgs e)
        {
            try
            {
                ChannelArray = new ArrayList();
                // If opening fails, the method returns with an empty ChannelArray, so every later
                // device event finds no channel.
                if (BriSDKLib.QNV_OpenDevice(0, 0, "") <= 0 || BriSDKLib.QNV_DevInfo(0, 7) <= 0)
                {
                    MessageBox.Show("来电设备打开失败！");
                    return;

                }

                Int16 i;
                // Registers this form's window handle for events on each channel index below the
                // count returned by QNV_DevInfo(-1, 7); device events then arrive as window
                // messages handled in DefWndProc.
                for (i = 0; i < BriSDKLib.QNV_DevInfo(-1, 7); i ++)
                {
                    BriSDKLib.QNV_Event(i, 30, (int)this.Handle, "", new StringBuilder(0), 0);
                }
                BriSDKLib.QNV_SetParam(0, 51, 0);
                Channel channel = new Channel();
                // Only one Channel is created, initialised with 0 and the list size (0 at this
                // point); events whose channel ID matches no _handle are ignored.
                channel.Inital(0, ChannelArray.Count);
                ChannelArray.Add(channel);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Overriding DefWndProc lets the form consume the device's message. WM_USER_LOADPHONE is
        /// swallowed, and any unlisted message falls through to the base handler.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {

            const Int32 WM_USER_GETPHONE = 0xBD8;
            const Int32 WM_USER_LOADPHONE = 0x219;
            const Int32 in_USE = 1;
            const Int32 in_IDLE = 2;
            const Int32 in_RINGCNT = 3;
            const Int32 in_PHONE = 4;
            const Int32 in_RINGOFF = 5;
            const Int32 in_DTMF = 15;
            const Int32 in_REMOTEHOOKON = 17;
            const Int32 in_REMOTEBUSY = 18;
            const Int32 in_KEYTONE = 19;
            const Int32 in_PICKPHONE = 20;
            const Int32 in_RINGBACK = 21;
            const Int32 in_ERROREXIST = 199;
            switch (m.Msg)
            {
                case WM_USER_GETPHONE:
                    // LParam points to the event structure; PtrToStructure copies it into a
                    // managed TBriEvent_Data before its type, channel and data are read.
                    BriSDKLib.TBriEvent_Data tagBriEventData = (BriSDKLib.TBriEvent_Data)Marshal.PtrToStructure(m.LParam, typeof(BriSDKLib.TBriEvent_Data));
                    string thestr = "";
                    switch (tagBriEventData.lEventType)
                    {
                        case in_USE:
                            Channel channelUse = GetChannel(tagBriEventData.uChannelID);
                            if (channelUse != null)
                            {
                                // Fixed values such as 801 here, and 901 and 902 below, go through
                                // PlayScreen's ringnumber parameter in place of a ring count.
                                PlayScreen(channelUse._phone,801);
                            }
                            break;
                        case in_IDLE:
                            Channel channelIDLE = GetChannel(tagBriEventData.uChannelID);
                            // The event is reported and cleared only when a number was stored, so
                            // an idle event with no caller sends nothing.
                            if (channelIDLE != null && channelIDLE._phone != "")
                            {
                                channelIDLE._ringCount = 0;
                                channelIDLE._timer = 0;
                                channelIDLE._recordPath = "";
                                PlayScreen(channelIDLE._phone, 901);
                                channelIDLE._phone = "";
                            }
                            break;
                        case in_RINGCNT:
                            Channel channelRINGCNT = GetChannel(tagBriEventData.uChannelID);
                            if (channelRINGCNT != null)
                            {
                                // The count grows only when the event data, with NULs and spaces
                                // stripped, is exactly "0"; once a number is known the panel is
                                // refreshed on every ring event.
                                if (FromASCIIByteArray(tagBriEventData.szData).Replace("\0", "").Trim() == "0")
                                {
                                    channelRINGCNT._ringCount++;
                                }
                                if (channelRINGCNT._phone != "")
                                {
                                    PlayScreen(channelRINGCNT._phone, channelRINGCNT._ringCount);
                                }
                            }
                            break;
                        case in_PHONE:
                            // szData is a fixed byte buffer, so the decoded text keeps trailing
                            // NUL characters, which are removed here.
                            string phone = FromASCIIByteArray(tagBriEventData.szData).Replace("\0", "");
                            Channel channelPHONE = GetChannel(tagBriEventData.uChannelID);
                            if (channelPHONE != null)
                            {
                                if(phone.IsPhone())
                                {
                                    // For values IsPhone accepts, a single leading 0 is removed
                                    // before the number is stored.
                                    if(phone.StartsWith("0"))
                                    {
                                        phone = phone.Substring(1);
                                    }
                                }
                                channelPHONE._phone =phone;
                            }
                            break;
                        case in_RINGOFF:
                            Channel channelRINGOFF = GetChannel(tagBriEventData.uChannelID);
                            if (channelRINGOFF != null)
                            {
                                channelRINGOFF._ringCount = 0;
                                channelRINGOFF._timer = 0;
                                channelRINGOFF._recordPath = "";
                                // Unlike the idle case, ring-off reports 902 even when no number
                                // was stored, passing the empty string.
                                PlayScreen(channelRINGOFF._phone,902);
                                channelRINGOFF._phone = "";
                            }
                            break;
                        case in_DTMF:
                            thestr = "通道" + (tagBriEventData.uChannelID + 1) + "：接收到按键 " + FromASCIIByteArray(tagBriEventData.szData);
                            break;
                        case in_REMOTEHOOKON:
                            thestr = "通道" + (tagBriEventData.uChannelID + 1) + "：远程挂机 ";
                            break;
                        case in_REMOTEBUSY:
                            thestr = "通道" + (tagBriEventData.uChannelID + 1) + "：接收到忙音,线路已经断开 ";
                            break;
                        case in_KEYTONE:
                            thestr = "通道" + (tagBriEventData.uChannelID + 1) + "：检测到拨号音 ";
                            break;
                        case in_PICKPHONE:
                            thestr = "通道" + (tagBriEventData.uChannelID + 1) + "：电话机拨号 " + FromASCIIByteArray(tagBriEventData.szData);
                            break;
                        case in_RINGBACK:
                            thestr = "通道" + (tagBriEventData.uChannelID + 1) + "：拨号后接收到回铃音 ";
                            break;
                        case in_ERROREXIST:
                            if (tagBriEventData.lResult == 3)
                            {
                                thestr = "通道" + (tagBriEventData.uChannelID + 1) + "：设备可能被移除 ";
                            }
                            break;
                    }
                    break;
                case WM_USER_LOADPHONE:
                    break;
                default: base.DefWndProc(ref m); break;
            }
        }
        /// <summary>
        /// ASCIIEncoding turns bytes above 127 into '?' and keeps NUL bytes, which is why callers
        /// strip "\0" afterwards.
        /// </summary>
        public static string FromASCIIByteArray(byte[] characters)
        {
            ASCIIEncoding encoding = new ASCIIEncoding();
            return encoding.GetString(characters);
        }

        /// <summary>
        /// 响铃，播号
        /// </summary>
        /// <param name="mobile"></param>
        /// <param name="ringnumber"></param>
        private void PlayScreen(string mobile, int ringnumber)
        {
            // Backslashes are doubled before quotes are escaped, so the backslash added for a
            // quote is not doubled again and the value stays inside the quoted JavaScript
            // argument. A null number becomes an empty string.
            string safeMobile = (mobile ?? "").Replace("\\", "\\\\").Replace("'", "\\'");
            String scripts = "CreateCallMessageFloatPanel('" + safeMobile + "'," + ringnumber + ")";
            MainForm._browser.ExecuteJavaScript(scripts);
        }
    }
}

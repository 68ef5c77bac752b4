/*
 * Looks up call channels by handle in a channel list and formats a duration in seconds as hours,
 * minutes and seconds with Chinese unit suffixes. It also holds a fixed table of 128 records, each
 * with a channel ID and play and record file handles. Both helpers are private, so they serve only
 * code inside this class.
 */
using System;
using System.Collections;

namespace BraneTia.WinForms.UI.Common
{
    internal class CallMessageHelper
    {
        /// <summary>
        /// 回叫句柄类型
        /// </summary>
        public struct tag_pstn_Data
        {
            /// <summary>
            /// 通道ID
            /// </summary>
            public short uChannelID;
            /// <summary>
            /// 播放文件句柄
            /// </summary>
            public int lPlayFileHandle;
            /// <summary>
            /// 录音文件句柄
            /// </summary>
            public int lRecFileHandle;
        }

        /// <summary>
        /// 回叫通道组
        /// </summary>
        private ArrayList ChannelArray;

        public CallMessageHelper()
        {

        }




        /// <summary>
        /// 回叫句柄组
        /// </summary>
        tag_pstn_Data[] m_tagpstnData = new tag_pstn_Data[128];

        /// <summary>
        /// 获取对应句柄的Channel
        /// </summary>
        /// <param name="handle"></param>
        /// <returns></returns>
        private Channel GetChannel(int handle)
        {
            // Linear search that returns the first channel whose handle matches, so with duplicate
            // handles the earlier list entry wins.
            foreach (Channel channel in this.ChannelArray)
            {
                if (channel._handle == handle)
                {
                    return channel;
                }
            }
            // Null means no channel in the list has this handle, and callers must check for it.
            return null;
        }

        /// <summary>
        /// 获取时分秒
        /// </summary>
        /// <param name="timeSpan"></param>
        /// <returns></returns>
        private string GetTime(double timeSpan)
        {
            double temp_h, temp_m, temp_s;
            string str = "";

            // Each unit is floored before being subtracted, so the fractional hours and minutes
            // carry into the smaller units. For example, 3725 seconds gives 1.03 hours (floor 1),
            // then 125/60 = 2.08 minutes (floor 2), then 3725 - 3600 - 120 = 5 seconds.
            temp_h = timeSpan / 3600;
            temp_m = (timeSpan - Math.Floor(temp_h) * 3600) / 60;
            temp_s = timeSpan - Math.Floor(temp_h) * 3600 - Math.Floor(temp_m) * 60;

            // Zero parts are left out, so 3725 gives "1时2分5秒" and 3605 gives "1时5秒". Anything
            // under one second gives an empty string.
            if (Math.Floor(temp_h) > 0)
                str += Math.Floor(temp_h).ToString() + "时";
            if (Math.Floor(temp_m) > 0)
                str += Math.Floor(temp_m).ToString() + "分";
            if (Math.Floor(temp_s) > 0)
                str += Math.Floor(temp_s).ToString() + "秒";

            return str;
        }

    }
}

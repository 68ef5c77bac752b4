/*
 * Drives a customer-facing display on a serial port through the LED8C native library. Each
 * operation opens the port, clears or resets the display, writes, and then closes the port, so no
 * connection is kept between calls. Instance methods use the port name given to the constructor,
 * and the static overloads take the port name per call.
 */
using System;

namespace BraneTia.WinForms.UI.Common
{
    public class CustomerDisplay
    {
        public enum DisplayType { ClearStatus, Price, Total, Recevie, Change };
        private string _PortName;

        public CustomerDisplay()
        {
        }

        public CustomerDisplay(string PortName)
        {
            this._PortName = PortName;
        }

        public void sendData(decimal data)
        {

            // A failed open throws before anything is sent. The port is only closed on the paths
            // after a successful open.
            if (!LED8C_Lib.VFD8C_LED8C_OpenCom(getPortNumber(this._PortName)))
                throw new Exception("端口号错误，请确认连接。");
            LED8C_Lib.VFD8C_LED8C_Clear();
            if (!LED8C_Lib.VFD8C_LED8C_DisplayNum(data.ToString()))
            {
                LED8C_Lib.VFD8C_LED8C_CloseCom();
                throw new Exception("无法写入客显，请确认客显是否运行正常。");
            }
            LED8C_Lib.VFD8C_LED8C_CloseCom();
        }
        public static short getPortNumber(string PortName)
        {
            // Only the trailing digits of the name are used, so "COM3" gives 3. A name without
            // trailing digits makes Parse throw.
            return Int16.Parse(System.Text.RegularExpressions.Regex.Match(PortName, @"\d+$").Value);
        }

        public void display(decimal data, DisplayType type)
        {
            if (!LED8C_Lib.VFD8C_LED8C_OpenCom(getPortNumber(this._PortName)))
                throw new Exception("端口号错误，请确认连接。");
            LED8C_Lib.VFD8C_LED8C_Clear();
            // The enum's position is sent as the label code: ClearStatus 0, Price 1, Total 2,
            // Recevie 3, Change 4.
            LED8C_Lib.VFD8C_LED8C_DisplayChar((short)type);
            // The value is rounded to two places with banker's rounding, so 12.345 shows as 12.34.
            // Unlike sendData, this method sets a label first.
            if (!LED8C_Lib.VFD8C_LED8C_DisplayNum(Math.Round(data, 2).ToString()))
            {
                LED8C_Lib.VFD8C_LED8C_CloseCom();
                throw new Exception("无法写入客显，请确认客显是否运行正常。");
            }
            LED8C_Lib.VFD8C_LED8C_CloseCom();
        }
        public void Reset()
        {
            if (!LED8C_Lib.VFD8C_LED8C_OpenCom(getPortNumber(this._PortName)))
                throw new Exception("端口号错误，请确认连接。");
            // Reset replaces clearing and writing a number.
            LED8C_Lib.VFD8C_LED8C_Reset();
            LED8C_Lib.VFD8C_LED8C_CloseCom();
        }

        public static void display(decimal data, DisplayType type, string PortName)
        {
            if (!LED8C_Lib.VFD8C_LED8C_OpenCom(getPortNumber(PortName)))
                throw new Exception("端口号错误，请确认连接。");
            LED8C_Lib.VFD8C_LED8C_Clear();
            LED8C_Lib.VFD8C_LED8C_DisplayChar((short)type);
            if (!LED8C_Lib.VFD8C_LED8C_DisplayNum(Math.Round(data, 2).ToString()))
            {
                LED8C_Lib.VFD8C_LED8C_CloseCom();
                throw new Exception("无法写入客显，请确认客显是否运行正常。");
            }
            LED8C_Lib.VFD8C_LED8C_CloseCom();
        }

        public static void Reset(string PortName)
        {

            if (!LED8C_Lib.VFD8C_LED8C_OpenCom(getPortNumber(PortName)))
                throw new Exception("端口号错误，请确认连接。");
            LED8C_Lib.VFD8C_LED8C_Reset();
            LED8C_Lib.VFD8C_LED8C_CloseCom();
        }
    }
}

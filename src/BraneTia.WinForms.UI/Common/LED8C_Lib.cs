/*
 * Native entry points in VFD8C_LED8C.dll that CustomerDisplay uses to open and close a serial
 * port, clear or reset the display, and show a number or a label code.
 */
using System;
using System.Runtime.InteropServices;

namespace BraneTia.WinForms.UI.Common
{
    class LED8C_Lib
    {
        [DllImport("VFD8C_LED8C.dll")]
        public static extern bool VFD8C_LED8C_OpenCom(short port);
        [DllImport("VFD8C_LED8C.dll")]
        public static extern bool VFD8C_LED8C_CloseCom();
        [DllImport("VFD8C_LED8C.dll")]
        public static extern bool VFD8C_LED8C_Clear();
        [DllImport("VFD8C_LED8C.dll")]
        public static extern bool VFD8C_LED8C_DisplayNum(string sData);
        [DllImport("VFD8C_LED8C.dll")]
        public static extern bool VFD8C_LED8C_DisplayChar(Int16 Type);
        [DllImport("VFD8C_LED8C.dll")]
        public static extern bool VFD8C_LED8C_Reset();
    }
}

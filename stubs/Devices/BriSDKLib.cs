// Stand-in for the caller-ID box's vendor class (a one-channel box). QNV_Event with type 30
// registers a window; each phone-line event becomes the window message 0xBD8 whose LParam points
// to a TBriEvent_Data, delivered to that window on its UI thread, as the box's driver posts it.
// Events come as lines appended to the file named by the environment variable CALLERID_EVENTS
// (default: callerid.txt in the current directory):
//   phone 013800138000   the incoming number
//   ring                 a ring
//   pickup               the phone is picked up
//   hangup               the phone is hung up
//   ringoff              the caller gives up before it is answered
// CALLERID_DEVICE=none makes the box absent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

public static class BriSDKLib
{
    private const int WM_USER_GETPHONE = 0xBD8;
    private const int BriEvent_Register = 30;

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TBriEvent_Data
    {
        public short uChannelID;
        public int lEventType;
        public int lResult;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] szData;
    }

    private static readonly Dictionary<string, int> EventTypes = new Dictionary<string, int>
    {
        { "pickup", 1 }, { "hangup", 2 }, { "ring", 3 }, { "phone", 4 }, { "ringoff", 5 }
    };

    private static IntPtr _window = IntPtr.Zero;
    private static Thread _reader;

    private static string EventFile
    {
        get { return Environment.GetEnvironmentVariable("CALLERID_EVENTS") ?? "callerid.txt"; }
    }

    /// <summary>
    /// 打开设备：返回打开的设备数
    /// </summary>
    public static int QNV_OpenDevice(int type, int value, string param)
    {
        if (Environment.GetEnvironmentVariable("CALLERID_DEVICE") == "none")
            return 0;
        if (_reader == null)
        {
            _reader = new Thread(ReadEvents);
            _reader.IsBackground = true;
            _reader.Start();
        }
        return 1;
    }

    /// <summary>
    /// 设备信息：类型 7 为通道数，channel 为 -1 时问全部通道
    /// </summary>
    public static int QNV_DevInfo(int channel, int type)
    {
        if (_reader == null || type != 7)
            return 0;
        return channel == -1 || channel == 0 ? 1 : 0;
    }

    public static int QNV_Event(short channel, int type, int value, string valueString, StringBuilder result, int resultSize)
    {
        if (_reader == null || channel != 0 || type != BriEvent_Register)
            return 0;
        _window = new IntPtr(value);
        return 1;
    }

    public static int QNV_SetParam(short channel, int param, int value)
    {
        return _reader == null || channel != 0 ? 0 : 1;
    }

    private static void ReadEvents()
    {
        long position = File.Exists(EventFile) ? new FileInfo(EventFile).Length : 0;
        while (true)
        {
            Thread.Sleep(100);
            if (!File.Exists(EventFile) || new FileInfo(EventFile).Length <= position)
                continue;
            using (FileStream fs = new FileStream(EventFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                fs.Seek(position, SeekOrigin.Begin);
                StreamReader sr = new StreamReader(fs, Encoding.ASCII);
                string text = sr.ReadToEnd();
                int end = text.LastIndexOf('\n') + 1;
                position += end;
                foreach (string line in text.Substring(0, end).Split('\n'))
                {
                    string[] parts = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
                    int eventType;
                    if (parts.Length > 0 && EventTypes.TryGetValue(parts[0], out eventType))
                        Post(eventType, parts[0] == "ring" ? "0" : (parts.Length > 1 ? parts[1] : ""));
                }
            }
        }
    }

    private static void Post(int eventType, string data)
    {
        Control window = _window == IntPtr.Zero ? null : Control.FromHandle(_window);
        if (window == null)
            return;
        TBriEvent_Data ev = new TBriEvent_Data { uChannelID = 0, lEventType = eventType, szData = new byte[128] };
        Encoding.ASCII.GetBytes(data, 0, Math.Min(data.Length, 127), ev.szData, 0);
        IntPtr lParam = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(TBriEvent_Data)));
        Marshal.StructureToPtr(ev, lParam, false);
        MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
        window.BeginInvoke(new Action(() =>
        {
            try
            {
                wndProc.Invoke(window, new object[] { Message.Create(_window, WM_USER_GETPHONE, IntPtr.Zero, lParam) });
            }
            finally
            {
                Marshal.FreeHGlobal(lParam);
            }
        }));
    }
}

namespace BraneTia.WinForms.UI
{
    /// <summary>
    /// EDK回叫通道类
    /// </summary>
    public class Channel
    {
        public int _handle;
        public int _lineID;
        /// <summary>
        /// 振铃次数
        /// </summary>
        public int _ringCount;
        /// <summary>
        /// 通道存储的DTMF
        /// </summary>
        public string _strDTMF;
        /// <summary>
        /// 状态计数器
        /// </summary>
        public long _step;
        /// <summary>
        /// 计时器
        /// </summary>
        public double _timer;
        /// <summary>
        /// 标示是否开启录音
        /// </summary>
        public bool _bRecording;
        /// <summary>
        /// 来话的主叫号码
        /// </summary>
        public string _phone;
        /// <summary>
        /// 录音地址
        /// </summary>
        public string _recordPath;

        /// <summary>
        /// 初始化添加的通道
        /// </summary>
        /// <param name="handle">通道句柄</param>
        /// <param name="lineID">线路ID</param>
        public void Inital(int handle, int lineID)
        {
            // Resets every per-call field so a reused Channel starts with no DTMF, ring count,
            // step, timer, recording flag, caller number or record path left from the previous
            // call.
            _lineID = lineID;
            this._handle = handle;
            this._strDTMF = "";
            this._step = 0;
            this._timer = 0;
            _ringCount = 0;

            this._bRecording = false;
            this._phone = "";
            this._recordPath = "";
        }
    }
}

using System.Text;
using Common;

namespace BraneTia.ICCard
{
    /// <summary>
    /// 接触式IC卡（4442）串口读卡器；数据块 n 在主存储区 32 + n * 16 处
    /// </summary>
    public class ICCard4442Mgr
    {
        /// <summary>
        /// 出厂密码
        /// </summary>
        private static readonly byte[] Password = { 0xFF, 0xFF, 0xFF };

        /// <summary>
        /// Holds 0 until connected. Connection succeeds only when the init handle is above 0.
        /// </summary>
        private int _handle;

        /// <summary>
        /// Holds the last failure text. It is not cleared on success.
        /// </summary>
        public string errMsg = "";

        public bool IC4442Connect(int port, int baud)
        {
            _handle = ICReader.ic_init(port, baud);
            if (_handle > 0)
                return true;
            errMsg = "读卡器连接失败！";
            return false;
        }

        public bool IC4442FindCard()
        {
            if (ICReader.chk_card_4442(_handle) == 0)
                return true;
            errMsg = "请将IC卡插入读卡器";
            return false;
        }

        public bool IC4442Verify()
        {
            if (ICReader.csc_4442(_handle, Password) == 0)
                return true;
            errMsg = "密码验证失败，请重试！";
            return false;
        }

        /// <summary>
        /// 剩余密码校验次数，0 为卡已锁定
        /// </summary>
        public int IC4442PwdErrNum()
        {
            int count;
            // A failed query also returns 0, so it cannot be told apart from a locked card.
            return ICReader.rsct_4442(_handle, out count) == 0 ? count : 0;
        }

        public bool IC4442ReadMsg(StringBuilder data, int block)
        {
            byte[] buffer = new byte[ICCardBlock.Size];
            // Reads exactly 16 bytes at the block's offset, returned as 32 hex characters.
            if (ICReader.srd_4442(_handle, Offset(block), ICCardBlock.Size, buffer) != 0)
            {
                errMsg = "数据读取失败，请重试！";
                return false;
            }
            data.Append(ICCardBlock.ToHex(buffer));
            return true;
        }

        public bool IC4442WriteMsg(string text, int block)
        {
            byte[] buffer;
            // Text is parsed first. Text that fails to parse writes nothing and reports the same
            // message as a failed write.
            if (!ICCardBlock.TryParse(text, out buffer) || ICReader.swr_4442(_handle, Offset(block), ICCardBlock.Size, buffer) != 0)
            {
                errMsg = "数据写入出错，请重试！";
                return false;
            }
            return true;
        }

        public void IC4442Deep()
        {
            ICReader.dv_beep(_handle, 10);
        }

        public void IC4442DisConnect()
        {
            ICReader.ic_exit(_handle);
        }

        /// <summary>
        /// Block 0 gives 32, block 1 gives 48, and block 2 gives 64.
        /// </summary>
        private static int Offset(int block)
        {
            return 32 + block * ICCardBlock.Size;
        }
    }
}

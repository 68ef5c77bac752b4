using System.Text;
using Common;

namespace BraneTia.ICCard
{
    /// <summary>
    /// 感应式IC卡（M1芯片）读卡器
    /// </summary>
    public class ICCardM1Mgr
    {
        /// <summary>
        /// 出厂密码 A，数据块 1-3 均在扇区 0
        /// </summary>
        private static readonly byte[] KeyA = { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };

        private int _handle;

        public string errMsg = "";

        public bool ICM1Connect()
        {
            // Always opens port 100 with baud 0, the same as the USB 4442 reader.
            _handle = ICReader.ic_init(100, 0);
            if (_handle > 0)
                return true;
            errMsg = "读卡器连接失败！";
            return false;
        }

        public bool ICM1FindCard()
        {
            if (ICReader.rf_card(_handle) == 0)
                return true;
            errMsg = "请将IC卡放到读卡器上";
            return false;
        }

        public bool ICM1Auth()
        {
            // Under the M1 standard, sector authentication must follow card selection and come
            // before reads or writes in that sector.
            if (ICReader.rf_authentication(_handle, 0, KeyA) == 0)
                return true;
            errMsg = "IC卡密码验证失败，请换卡！";
            return false;
        }

        public bool ICM1ReadMsg(StringBuilder data, int block)
        {
            byte[] buffer = new byte[ICCardBlock.Size];
            // The block number is passed directly, unlike the 4442 reader's byte offset.
            if (ICReader.rf_read(_handle, block, buffer) != 0)
            {
                errMsg = "数据读取失败，请重试！";
                return false;
            }
            data.Append(ICCardBlock.ToHex(buffer));
            return true;
        }

        public bool ICM1WriteMsg(string text, int block)
        {
            byte[] buffer;
            if (!ICCardBlock.TryParse(text, out buffer) || ICReader.rf_write(_handle, block, buffer) != 0)
            {
                errMsg = "数据写入出错，请重试！";
                return false;
            }
            return true;
        }

        public void ICM1Deep()
        {
            ICReader.dv_beep(_handle, 10);
        }

        public void ICM1DisConnect()
        {
            ICReader.ic_exit(_handle);
        }
    }
}

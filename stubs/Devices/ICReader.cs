// Stand-in for the IC card readers' vendor functions (M1 contactless, 4442 contact on USB or on a
// serial port). The card on the reader is a file: its path is the environment variable
// ICCARD_FILE (default: iccard.bin in the current directory). No file, no card; an empty file is
// a blank card. ICCARD_READER=none makes the reader absent.
// Card file layout: 256 bytes of memory (block n of 16 bytes at n * 16), then the 4442 password
// tries left (1 byte), the 4442 password (3 bytes) and the M1 key A (6 bytes). Bytes the file does
// not hold read as a blank card's: memory FF, 3 tries, password FF FF FF, key FF x 6.
using System;
using System.IO;

namespace Common
{
    public static class ICReader
    {
        private const int MemorySize = 256;
        private const int TriesAt = 256;
        private const int PasswordAt = 257;
        private const int KeyAt = 260;
        private const int CardSize = 266;

        private static int _openHandle;
        private static bool _m1Authenticated;
        private static bool _4442Verified;

        private static string CardFile
        {
            get { return Environment.GetEnvironmentVariable("ICCARD_FILE") ?? "iccard.bin"; }
        }

        /// <summary>
        /// 打开读卡器：返回句柄（大于 0），失败返回负数
        /// </summary>
        public static int ic_init(int port, int baud)
        {
            if (Environment.GetEnvironmentVariable("ICCARD_READER") == "none" || port < 0)
                return -1;
            _openHandle = port + 1;
            return _openHandle;
        }

        public static int ic_exit(int handle)
        {
            if (handle != _openHandle)
                return -1;
            _openHandle = 0;
            _m1Authenticated = _4442Verified = false;
            return 0;
        }

        /// <summary>
        /// 寻卡（M1）：有卡返回 0
        /// </summary>
        public static int rf_card(int handle)
        {
            _m1Authenticated = false;
            return ReadCard(handle) == null ? 1 : 0;
        }

        /// <summary>
        /// 校验扇区密码 A（M1）
        /// </summary>
        public static int rf_authentication(int handle, int sector, byte[] key)
        {
            byte[] card = ReadCard(handle);
            if (card == null || sector != 0)
                return 1;
            for (int i = 0; i < 6; i++)
                if (key[i] != card[KeyAt + i])
                    return 2;
            _m1Authenticated = true;
            return 0;
        }

        public static int rf_read(int handle, int block, byte[] data)
        {
            byte[] card = ReadCard(handle);
            if (card == null || !_m1Authenticated || block < 0 || block >= MemorySize / 16)
                return 1;
            Array.Copy(card, block * 16, data, 0, 16);
            return 0;
        }

        public static int rf_write(int handle, int block, byte[] data)
        {
            byte[] card = ReadCard(handle);
            if (card == null || !_m1Authenticated || block < 0 || block >= MemorySize / 16)
                return 1;
            Array.Copy(data, 0, card, block * 16, 16);
            return WriteCard(card);
        }

        /// <summary>
        /// 测卡（4442）：有卡返回 0
        /// </summary>
        public static int chk_card_4442(int handle)
        {
            _4442Verified = false;
            return ReadCard(handle) == null ? 1 : 0;
        }

        /// <summary>
        /// 核对密码（4442）：错一次少一次机会，机会用完后卡被锁定
        /// </summary>
        public static int csc_4442(int handle, byte[] password)
        {
            byte[] card = ReadCard(handle);
            if (card == null)
                return 1;
            if (card[TriesAt] == 0)
                return 3;
            bool ok = password[0] == card[PasswordAt] && password[1] == card[PasswordAt + 1] && password[2] == card[PasswordAt + 2];
            card[TriesAt] = ok ? (byte)3 : (byte)(card[TriesAt] - 1);
            WriteCard(card);
            _4442Verified = ok;
            return ok ? 0 : 2;
        }

        /// <summary>
        /// 读剩余密码校验次数（4442）
        /// </summary>
        public static int rsct_4442(int handle, out int count)
        {
            count = 0;
            byte[] card = ReadCard(handle);
            if (card == null)
                return 1;
            count = card[TriesAt];
            return 0;
        }

        public static int srd_4442(int handle, int offset, int length, byte[] data)
        {
            byte[] card = ReadCard(handle);
            if (card == null || offset < 0 || offset + length > MemorySize)
                return 1;
            Array.Copy(card, offset, data, 0, length);
            return 0;
        }

        /// <summary>
        /// 写数据（4442）：须先核对密码
        /// </summary>
        public static int swr_4442(int handle, int offset, int length, byte[] data)
        {
            byte[] card = ReadCard(handle);
            if (card == null || !_4442Verified || offset < 0 || offset + length > MemorySize)
                return 1;
            Array.Copy(data, 0, card, offset, length);
            return WriteCard(card);
        }

        public static int dv_beep(int handle, int milliseconds)
        {
            if (handle != _openHandle || handle == 0)
                return 1;
            Console.Error.Write('\a');
            return 0;
        }

        private static byte[] ReadCard(int handle)
        {
            if (handle != _openHandle || handle == 0 || !File.Exists(CardFile))
                return null;
            byte[] stored = File.ReadAllBytes(CardFile);
            byte[] card = new byte[CardSize];
            for (int i = 0; i < CardSize; i++)
                card[i] = 0xFF;
            card[TriesAt] = 3;
            Array.Copy(stored, card, Math.Min(stored.Length, CardSize));
            return card;
        }

        private static int WriteCard(byte[] card)
        {
            File.WriteAllBytes(CardFile, card);
            return 0;
        }
    }
}

using System.Text;

namespace BraneTia.ICCard
{
    /// <summary>
    /// 数据块（16 字节）与 32 位大写十六进制文本之间的转换；写入文本不足 32 位时以 F 补齐
    /// </summary>
    internal static class ICCardBlock
    {
        public const int Size = 16;

        public static string ToHex(byte[] block)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in block)
                sb.AppendFormat("{0:X2}", b);
            return sb.ToString();
        }

        /// <summary>
        /// 数据块中的卡号：去掉写入时补齐的 F；全 F 或全 0 的空白块（未发卡）为 ""
        /// </summary>
        public static string CardNumber(string hex)
        {
            // Only an all-zero block is checked before trimming. All-F trims to "". A number
            // ending in F loses it too: "1F" reads back as "1".
            return hex == new string('0', Size * 2) ? "" : hex.ToUpper().TrimEnd('F');
        }

        public static bool TryParse(string text, out byte[] block)
        {
            block = null;
            // Null is treated as "", which pads to all F, the blank block.
            string hex = (text ?? "").ToUpper();
            // More than 32 hex characters is rejected. Shorter text is padded with F on the right.
            if (hex.Length > Size * 2)
                return false;
            hex = hex.PadRight(Size * 2, 'F');
            byte[] data = new byte[Size];
            for (int i = 0; i < Size; i++)
            {
                int high = "0123456789ABCDEF".IndexOf(hex[i * 2]);
                int low = "0123456789ABCDEF".IndexOf(hex[i * 2 + 1]);
                // Any non-hex character fails, and block is left null.
                if (high < 0 || low < 0)
                    return false;
                // "1A" gives 1 * 16 + 10 = 26.
                data[i] = (byte)(high * 16 + low);
            }
            block = data;
            return true;
        }
    }
}

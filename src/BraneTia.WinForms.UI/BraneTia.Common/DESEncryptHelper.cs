using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace BraneTia.Common
{
    /// <summary>
    /// DES 加密解密（8 位密钥，密钥同时作初始向量；密文为大写十六进制）
    /// </summary>
    public static class DESEncryptHelper
    {
        public static string Encrypt(string text, string key)
        {
            using (DESCryptoServiceProvider des = CreateDes(key))
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] input = Encoding.UTF8.GetBytes(text);
                    cs.Write(input, 0, input.Length);
                }
                StringBuilder sb = new StringBuilder();
                foreach (byte b in ms.ToArray())
                    sb.AppendFormat("{0:X2}", b);
                return sb.ToString();
            }
        }

        public static string Decrypt(string text, string key)
        {
            byte[] input = new byte[text.Length / 2];
            for (int i = 0; i < input.Length; i++)
                input[i] = Convert.ToByte(text.Substring(i * 2, 2), 16);
            using (DESCryptoServiceProvider des = CreateDes(key))
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write))
                    cs.Write(input, 0, input.Length);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        private static DESCryptoServiceProvider CreateDes(string key)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            des.Key = Encoding.ASCII.GetBytes(key.Substring(0, 8));
            des.IV = des.Key;
            return des;
        }
    }
}

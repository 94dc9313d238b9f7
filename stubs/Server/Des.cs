// Server replacement (the company's web API cannot be had): the wire cipher shared with the client's Util.encryptDES /
// decryptDES — DES, CBC, PKCS7, key "zikey123", IV "ziiv4567", UTF-8 text, ciphertext as uppercase hex.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Server
{
    public static class Des
    {
        public const string Key = "zikey123";
        public const string Iv = "ziiv4567";

        static DES Make()
        {
            DES des = DES.Create();
            des.Key = Encoding.ASCII.GetBytes(Key);
            des.IV = Encoding.ASCII.GetBytes(Iv);
            des.Mode = CipherMode.CBC;
            des.Padding = PaddingMode.PKCS7;
            return des;
        }

        public static string Encrypt(string plain)
        {
            using (DES des = Make())
            {
                byte[] data = Encoding.UTF8.GetBytes(plain ?? "");
                return Convert.ToHexString(des.CreateEncryptor().TransformFinalBlock(data, 0, data.Length));
            }
        }

        public static string Decrypt(string hex)
        {
            if (string.IsNullOrEmpty(hex)) return "";
            using (DES des = Make())
            {
                byte[] data = Convert.FromHexString(hex.Trim());
                return Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}

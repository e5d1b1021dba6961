using System;
using System.Text;
using System.Security.Cryptography;

namespace Selvetix.dorviRo.WinPc.Sys
{
    public class PubSecurity
    {
        private const string cKey = "<CLIENT_KEY_CIPHERTEXT>";
        private const string syKey = "<SYNC_KEY_CIPHERTEXT>";
        private const string suvKey = "<SERVER_USER_VERIFY_KEY_CIPHERTEXT>";

        private static string clientRijKey = "";
        public static string ClientRijKey
        {
            get
            {
                if (clientRijKey == "")
                    clientRijKey = new PubSecurity().Decrypt(cKey, "<KEY_PASSPHRASE>");
                return clientRijKey;
            }
        }

        private static string syncKey = "";
        public static string SyncKey
        {
            get
            {
                if (syncKey == "")
                    syncKey = new PubSecurity().Decrypt(syKey, "<KEY_PASSPHRASE>");
                return syncKey;
            }
        }

        private static string serverUserVerifyRijKey = "";
        public static string ServerUserVerifyRijKey
        {
            get
            {
                if (serverUserVerifyRijKey == "")
                    serverUserVerifyRijKey = new PubSecurity().Decrypt(suvKey, "<KEY_PASSPHRASE>");
                return serverUserVerifyRijKey;
            }
        }

        private static byte[] IV = new byte[] { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF, 0x17, 0xA1, 0xC1, 0x47, 0x5D, 0x42, 0x6A, 0xA2 };
        // 必须为16位 

        public string Encrypt(string source, string key)
        {
            byte[] bKey = PadKey(key);
            byte[] bSource = System.Text.Encoding.UTF8.GetBytes(source);

            RijndaelManaged rijndaelCipher = new RijndaelManaged();
            rijndaelCipher.BlockSize = 128;
            rijndaelCipher.KeySize = 128;
            rijndaelCipher.FeedbackSize = 128;
            rijndaelCipher.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
            rijndaelCipher.Key = bKey;
            rijndaelCipher.IV = PubSecurity.IV;
            rijndaelCipher.Mode = System.Security.Cryptography.CipherMode.CBC;

            ICryptoTransform transform = rijndaelCipher.CreateEncryptor();
            byte[] cipherBytes = transform.TransformFinalBlock(bSource, 0, bSource.Length);
            rijndaelCipher.Clear();
            return Convert.ToBase64String(cipherBytes, 0, cipherBytes.Length);
        }

        public string Decrypt(string source, string key)
        {
            try
            {
                byte[] bKey = PadKey(key);
                byte[] bSource = Convert.FromBase64String(source);

                RijndaelManaged rijndaelCipher = new RijndaelManaged();
                rijndaelCipher.BlockSize = 128;
                rijndaelCipher.KeySize = 128;
                rijndaelCipher.FeedbackSize = 128;
                rijndaelCipher.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
                rijndaelCipher.Key = bKey;
                rijndaelCipher.IV = PubSecurity.IV;
                rijndaelCipher.Mode = System.Security.Cryptography.CipherMode.CBC;

                ICryptoTransform transform = rijndaelCipher.CreateDecryptor();
                byte[] plainBytes = transform.TransformFinalBlock(bSource, 0, bSource.Length);
                rijndaelCipher.Clear();

                return System.Text.Encoding.UTF8.GetString(plainBytes);
            }
            catch
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// 密钥只能是16位
        /// </summary>
        private byte[] PadKey(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return System.Text.Encoding.UTF8.GetBytes("jjjjjjjjjjjjjjjj");
            }
            else
            {
                if (key.Length == 16)
                    return System.Text.Encoding.UTF8.GetBytes(key);
                if (key.Length < 16)
                    return System.Text.Encoding.UTF8.GetBytes(key.PadRight(16, 'j'));

                return System.Text.Encoding.UTF8.GetBytes(key.Substring(0, 16));
            }
        }
    }
}

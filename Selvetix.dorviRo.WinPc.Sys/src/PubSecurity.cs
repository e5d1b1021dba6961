/*
 * Encrypts and decrypts strings and files with Rijndael using 128-bit blocks and keys, CBC mode,
 * PKCS7 padding and one fixed IV; strings travel as Base64. Three embedded key strings are
 * decrypted on first access and cached in static fields. The Simple helpers use ConfigSys.UserPw
 * as the key. The file helpers tag encrypted files with a marker prefix, so repeating an operation
 * does nothing. Every path ends in Transform, whose key bytes come from PadKey.
 */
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

        /// <summary>
        /// Empty means not yet decrypted; because Decrypt returns string.Empty on failure, a failed
        /// decryption is attempted again on each read.
        /// </summary>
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

        /// <summary>
        /// Every Transform call uses this one IV, so the same plaintext and key always give the
        /// same ciphertext.
        /// </summary>
        private static byte[] IV = new byte[] { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF, 0x17, 0xA1, 0xC1, 0x47, 0x5D, 0x42, 0x6A, 0xA2 };
        // 必须为16位 

        public string Encrypt(string source, string key)
        {
            // The text is UTF-8 encoded before encryption, and the Base64 output is the form
            // Decrypt expects back.
            byte[] cipherBytes = Transform(System.Text.Encoding.UTF8.GetBytes(source), key, true);
            return Convert.ToBase64String(cipherBytes, 0, cipherBytes.Length);
        }

        public string Decrypt(string source, string key)
        {
            // Any failure, such as input that is not Base64 or fails the padding check under the
            // given key, yields an empty string instead of an exception.
            try
            {
                byte[] plainBytes = Transform(Convert.FromBase64String(source), key, false);
                return System.Text.Encoding.UTF8.GetString(plainBytes);
            }
            catch
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// 用用户密码加密事情正文
        /// </summary>
        public static string SimpleEncryptStr(string source)
        {
            // A null source is encrypted as the empty string.
            return new PubSecurity().Encrypt(source ?? "", ConfigSys.UserPw);
        }

        /// <summary>
        /// 用用户密码解密事情正文, 不能解密时原样返回
        /// </summary>
        public static string SimpleDecryptStr(string source)
        {
            if (string.IsNullOrEmpty(source))
                return "";
            try
            {
                // Transform is called directly rather than through Decrypt, so a failure returns
                // the source unchanged and plain text passes through as it is.
                byte[] plainBytes = new PubSecurity().Transform(Convert.FromBase64String(source), ConfigSys.UserPw, false);
                return System.Text.Encoding.UTF8.GetString(plainBytes);
            }
            catch
            {
                return source;
            }
        }

        /// <summary>
        /// 用用户密码加密附件文件, 先写到附件目录下的临时文件再替换原文件
        /// </summary>
        public static void SimpleEncryptFile(string filePath, string dir)
        {
            TransformFile(filePath, dir, true);
        }

        /// <summary>
        /// 用用户密码解密附件文件
        /// </summary>
        public static void SimpleDecryptFile(string filePath, string dir)
        {
            TransformFile(filePath, dir, false);
        }

        /// <summary>
        /// 加密文件的开头标记. 编辑窗口打开时总是解密附件, 每次保存后都再加密,
        /// 所以已加密的不再加密, 未加密的不解密.
        /// </summary>
        private static readonly byte[] FileMark = System.Text.Encoding.ASCII.GetBytes("dorviRoEnc1");

        private static void TransformFile(string filePath, string dir, bool isEncrypt)
        {
            byte[] data = System.IO.File.ReadAllBytes(filePath);
            // The file counts as encrypted only if it is at least as long as FileMark and begins
            // with exactly those bytes.
            bool marked = data.Length >= FileMark.Length;
            for (int i = 0; marked && i < FileMark.Length; i++)
                marked = data[i] == FileMark[i];
            // The file is already in the requested state: encrypting a marked file, or decrypting
            // an unmarked one, returns without touching it.
            if (marked == isEncrypt)
                return;
            byte[] result;
            // The encrypted layout is the marker followed by the ciphertext; decryption starts
            // after the marker by passing its length as the offset.
            if (isEncrypt)
            {
                byte[] cipher = new PubSecurity().Transform(data, ConfigSys.UserPw, true);
                result = new byte[FileMark.Length + cipher.Length];
                Buffer.BlockCopy(FileMark, 0, result, 0, FileMark.Length);
                Buffer.BlockCopy(cipher, 0, result, FileMark.Length, cipher.Length);
            }
            else
                result = new PubSecurity().Transform(data, FileMark.Length, ConfigSys.UserPw, false);
            // The original file is deleted only after the new content has been fully written to a
            // uniquely named file in dir.
            string temp = System.IO.Path.Combine(dir, Guid.NewGuid().ToString("N") + ".tmp");
            System.IO.File.WriteAllBytes(temp, result);
            System.IO.File.Delete(filePath);
            System.IO.File.Move(temp, filePath);
        }

        private byte[] Transform(byte[] source, string key, bool isEncrypt)
        {
            return Transform(source, 0, key, isEncrypt);
        }

        private byte[] Transform(byte[] source, int offset, string key, bool isEncrypt)
        {
            RijndaelManaged rijndaelCipher = new RijndaelManaged();
            rijndaelCipher.BlockSize = 128;
            rijndaelCipher.KeySize = 128;
            rijndaelCipher.FeedbackSize = 128;
            rijndaelCipher.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
            // For ASCII keys PadKey always returns 16 bytes, which matches KeySize 128.
            rijndaelCipher.Key = PadKey(key);
            rijndaelCipher.IV = PubSecurity.IV;
            rijndaelCipher.Mode = System.Security.Cryptography.CipherMode.CBC;

            ICryptoTransform transform = isEncrypt ? rijndaelCipher.CreateEncryptor() : rijndaelCipher.CreateDecryptor();
            // The bytes from offset to the end are processed in one call, so the file marker is
            // skipped without copying the array.
            byte[] result = transform.TransformFinalBlock(source, offset, source.Length - offset);
            rijndaelCipher.Clear();
            return result;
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
                // Shorter keys are padded with 'j', so "abc" becomes "abcjjjjjjjjjjjjj"; longer
                // keys keep only their first 16 characters.
                if (key.Length < 16)
                    return System.Text.Encoding.UTF8.GetBytes(key.PadRight(16, 'j'));

                return System.Text.Encoding.UTF8.GetBytes(key.Substring(0, 16));
            }
        }
    }
}

/*
 * Turns text into Base64 DES ciphertext and back. The text is handled as UTF-8, and the ASCII
 * bytes of Key and Iv serve as key and IV. Each call creates its own provider and streams and
 * keeps no state between calls. Key and Iv must be set before either method runs.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Net.Raldevan.ApkIDE
{
    class DesCipher
    {
        string key;

        string iv;

        public DesCipher()
        {
        }

        /// <summary>
        /// Each string must encode to exactly 8 ASCII bytes, the DES key and IV size. Other lengths
        /// make the provider throw when Encrypt or Decrypt assigns them.
        /// </summary>
        public DesCipher(string sKey, string sIv)
            : this()
        {
            this.Key = sKey;
            this.Iv = sIv;
        }

        public string Key
        {
            get
            {
                return this.key;
            }
            set
            {
                this.key = value;
            }
        }

        public string Iv
        {
            get
            {
                return this.iv;
            }
            set
            {
                this.iv = value;
            }
        }

        /// <summary>
        /// Pushes the UTF-8 bytes through an encrypting CryptoStream into memory. The default PKCS7
        /// padding fills out whole 8-byte blocks, e.g. 5 bytes of text become 8 bytes and 12 Base64
        /// characters, while 8 bytes become 16 bytes and 24 characters.
        /// </summary>
        public string Encrypt(string text)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                byte[] bytes = Encoding.UTF8.GetBytes(text);
                des.Key = Encoding.ASCII.GetBytes(this.Key);
                des.IV = Encoding.ASCII.GetBytes(this.Iv);
                MemoryStream memoryStream = new MemoryStream();
                using (CryptoStream cryptoStream = new CryptoStream(memoryStream, des.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    cryptoStream.Write(bytes, 0, bytes.Length);
                    cryptoStream.FlushFinalBlock();
                    cryptoStream.Close();
                }
                // MemoryStream.ToArray still returns the data after the CryptoStream has closed
                // the memory stream.
                string result = Convert.ToBase64String(memoryStream.ToArray());
                memoryStream.Close();
                return result;
            }
        }

        /// <summary>
        /// Nothing stored yet decrypts to an empty text.
        /// </summary>
        public string Decrypt(string text)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;
            // Text that is not valid Base64 throws FormatException here, before any decryption
            // starts.
            byte[] cipherBytes = Convert.FromBase64String(text);
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                des.Key = Encoding.ASCII.GetBytes(this.Key);
                des.IV = Encoding.ASCII.GetBytes(this.Iv);
                MemoryStream memoryStream = new MemoryStream();
                using (CryptoStream cryptoStream = new CryptoStream(memoryStream, des.CreateDecryptor(), CryptoStreamMode.Write))
                {
                    cryptoStream.Write(cipherBytes, 0, cipherBytes.Length);
                    // Checks and strips the padding; data encrypted with another key or IV can
                    // fail here with a CryptographicException.
                    cryptoStream.FlushFinalBlock();
                    cryptoStream.Close();
                }
                string plainText = Encoding.UTF8.GetString(memoryStream.ToArray());
                memoryStream.Close();
                return plainText;
            }
        }
    }
}

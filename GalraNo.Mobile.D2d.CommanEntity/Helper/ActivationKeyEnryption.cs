/*
 * Stores the secret key on disk encrypted with AES in CBC mode, and reads it back. Each encryption
 * makes a fresh random 16-byte key and IV and writes "base64(key):base64(IV followed by
 * ciphertext)", so decryption needs only that string. SaveSecretKey writes to the file named by
 * SecretKeyFileName in the per-host, per-account folder. ReadSecretKey decrypts whatever path it
 * is given.
 */
using System.Security.Cryptography;
using System.Configuration;
using System.IO;
using System.Text;
using System;
using GalraNo.Mobile.D2d.CommanEntity.Constant;

namespace GalraNo.Mobile.D2d.CommanEntity.Helper
{
    public class ActivationKeyEnryption
    {
        static readonly string _SecretKeyFileName = ConfigurationManager.AppSettings["SecretKeyFileName"];

        static string EncryptString_Aes(string plainText)
        {
            byte[] encrypted;
            byte[] IV;
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                // Sixteen bytes makes this AES-128. The key is kept nowhere except in the returned
                // string.
                byte[] randomKey = new byte[16];
                rng.GetBytes(randomKey);
                using (Aes aesAlg = Aes.Create())
                {
                    aesAlg.Key = randomKey;
                    aesAlg.GenerateIV();
                    IV = aesAlg.IV;

                    aesAlg.Mode = CipherMode.CBC;

                    var encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

                    using (var msEncrypt = new MemoryStream())
                    {
                        // Disposing the writer and the crypto stream before ToArray flushes the
                        // final padded block. Reading the memory stream any earlier would miss
                        // that block.
                        using (var csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))

                        using (var swEncrypt = new StreamWriter(csEncrypt))
                        {
                            swEncrypt.Write(plainText);
                        }
                        encrypted = msEncrypt.ToArray();
                    }
                }
                // For example, a 10-character plaintext pads to one 16-byte block, so IV plus
                // ciphertext is 32 bytes, or 44 base64 characters.
                byte[] combinedIvCt = new byte[IV.Length + encrypted.Length];
                Array.Copy(IV, 0, combinedIvCt, 0, IV.Length);
                Array.Copy(encrypted, 0, combinedIvCt, IV.Length, encrypted.Length);

                return (Convert.ToBase64String(randomKey) + ":" + Convert.ToBase64String(combinedIvCt));
            }
        }

        static string DecryptString_Aes(string encryptedtext)
        {
            string plaintext = null;
            // Base64 text holds no ":", so the first colon is the separator. Input with no colon
            // gives an index of -1, and Substring throws.
            int index = encryptedtext.IndexOf(":", StringComparison.Ordinal);
            string key = encryptedtext.Substring(0, index);
            encryptedtext = encryptedtext.Substring(index + 1, (encryptedtext.Length - index - 1));
            var combinedIvCt = Convert.FromBase64String(encryptedtext);
            byte[] Key = Convert.FromBase64String(key);
            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = Key;
                // BlockSize is 128 bits, so the first 16 bytes are the IV and the rest is
                // ciphertext, the layout EncryptString_Aes writes.
                byte[] iv = new byte[aesAlg.BlockSize / 8];
                byte[] cipherText = new byte[combinedIvCt.Length - iv.Length];

                Array.Copy(combinedIvCt, iv, iv.Length);
                Array.Copy(combinedIvCt, iv.Length, cipherText, 0, cipherText.Length);

                aesAlg.IV = iv;

                aesAlg.Mode = CipherMode.CBC;

                var decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

                using (var msDecrypt = new MemoryStream(cipherText))
                {
                    using (var csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))

                    using (var srDecrypt = new StreamReader(csDecrypt))

                        plaintext = srDecrypt.ReadToEnd();
                }
            }
            return plaintext;
        }

        /// <summary>
        /// Convert.FromBase64String skips whitespace, so the line break that SaveSecretKey writes
        /// at the end does not break decoding.
        /// </summary>
        public string ReadSecretKey(string file)
        {
            // Reads the whole file, which SaveSecretKey writes as a single line.
            return DecryptString_Aes(File.ReadAllText(file));
        }

        public void SaveSecretKey(string SecretKey)
        {
            string secretKeyFilePath = LocationProperties.SecretKeyFolderPath + _SecretKeyFileName;
            string securetext = EncryptString_Aes(SecretKey);

            // Replaces any earlier key, so that the file holds the one line that ReadSecretKey
            // decrypts. Fails if the folder is missing.
            StreamWriter sw = new StreamWriter(new FileStream(secretKeyFilePath, FileMode.Create, FileAccess.Write));
            sw.WriteLine(securetext);
            sw.Close();
        }
    }
}

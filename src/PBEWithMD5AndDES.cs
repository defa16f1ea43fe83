/*
 * Encrypts strings under a password with DES and reverses the process. Encrypt draws a random
 * 8-byte salt, FindKeyAndIV turns password and salt into a key and IV, and the Base64 output is
 * the salt followed by the ciphertext, which Decrypt splits apart to derive the same key again.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace AlveLix
{
    class PBEWithMD5AndDES
    {
        public static string Encrypt(string text, string password)
        {
            var textBytes = Encoding.UTF8.GetBytes(text);

            // A fresh salt on each call gives different output for the same text and password.
            var salt = new byte[8];
            using (var rand = new RNGCryptoServiceProvider())
                rand.GetBytes(salt);

            byte[] key, iv;
            FindKeyAndIV(salt, password, out key, out iv);

            var des = new DESCryptoServiceProvider();
            // The default CBC mode with PKCS7 padding pads to the next multiple of 8 bytes, so 5
            // bytes encrypt to 8 and 8 bytes to 16.
            var encryptedBytes = des.CreateEncryptor(key, iv).TransformFinalBlock(textBytes, 0, textBytes.Length);

            var data = new byte[encryptedBytes.Length + salt.Length];
            Array.Copy(salt, data, salt.Length);
            Array.Copy(encryptedBytes, 0, data, salt.Length, encryptedBytes.Length);

            return Convert.ToBase64String(data);
        }

        public static string Decrypt(string text, string password)
        {
            var encryptedBytes = Convert.FromBase64String(text);

            var salt = new byte[8];
            // Input shorter than 8 bytes gives a negative length here and throws.
            var dataBytes = new byte[encryptedBytes.Length - salt.Length];
            Array.Copy(encryptedBytes, salt, salt.Length);
            Array.Copy(encryptedBytes, salt.Length, dataBytes, 0, dataBytes.Length);

            byte[] key, iv;
            FindKeyAndIV(salt, password, out key, out iv);

            var des = new DESCryptoServiceProvider();
            var decryptedBytes = des.CreateDecryptor(key, iv).TransformFinalBlock(dataBytes, 0, dataBytes.Length);
            
            return Encoding.UTF8.GetString(decryptedBytes);
        }

        private static void FindKeyAndIV(byte[] salt, string password, out byte[] key, out byte[] iv)
        {
            var passwdBytes = Encoding.UTF8.GetBytes(password);
            var rawBytes = new byte[passwdBytes.Length + salt.Length];
            Array.Copy(passwdBytes, rawBytes, passwdBytes.Length);
            Array.Copy(salt, 0, rawBytes, passwdBytes.Length, salt.Length);

            var md5 = new MD5CryptoServiceProvider();
            // The first round hashes the password bytes followed by the salt, and each later round
            // hashes the previous 16-byte digest.
            for (int i = 0; i < 1000; ++i)
                rawBytes = md5.ComputeHash(rawBytes);

            key = new byte[8];
            iv = new byte[8];
            // Digest bytes 0 to 7 become the DES key and bytes 8 to 15 the IV, which uses MD5's
            // 16-byte output exactly.
            Array.Copy(rawBytes, 0, key, 0, 8);
            Array.Copy(rawBytes, 8, iv, 0, 8);
        }
    }
}

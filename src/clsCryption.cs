/*
 * Encrypts text to Base64 and back with AES in CBC mode, where CreateAes derives both key and IV
 * from the password with PBKDF2 and a fixed salt. Because nothing random enters, the same password
 * and text always give the same ciphertext.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace cspClickCryptCSharp
{
    public class clsCryption
    {
        private static readonly byte[] saltBytes = Encoding.UTF8.GetBytes("cspClickCrypt.clsCryption");

        public string encryptFromHiraEncryption(string srcPw, string srcStr, string tappPath)
        {
            using (var aes = CreateAes(srcPw))
            using (var encryptor = aes.CreateEncryptor())
            {
                byte[] plainBytes = Encoding.UTF8.GetBytes(srcStr);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plainBytes, 0, plainBytes.Length));
            }
        }

        public string decryptFromHiraEncryption(string srcPw, string srcStr, string tappPath)
        {
            // Bad Base64 and failed decryption, such as a padding mismatch from a wrong password,
            // become null, while other exceptions still propagate.
            try
            {
                byte[] cipherBytes = Convert.FromBase64String(srcStr);
                using (var aes = CreateAes(srcPw))
                using (var decryptor = aes.CreateDecryptor())
                {
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipherBytes, 0, cipherBytes.Length));
                }
            }
            catch (FormatException)
            {
                return null;
            }
            catch (CryptographicException)
            {
                return null;
            }
        }

        /// <summary>
        /// The caller owns the returned Aes and disposes it, as both callers do with using.
        /// </summary>
        private static Aes CreateAes(string srcPw)
        {
            var aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            using (var deriveBytes = new Rfc2898DeriveBytes(srcPw, saltBytes))
            {
                // Key takes the first 32 derived bytes and IV the next 16, so swapping these calls
                // would change both and stop older ciphertexts from decrypting.
                aes.Key = deriveBytes.GetBytes(32);
                aes.IV = deriveBytes.GetBytes(16);
            }
            return aes;
        }
    }
}

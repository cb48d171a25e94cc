/*
 * Provides string hashing in two families. The Get...Hash methods digest the Encoding.Default
 * bytes of a string and return uppercase hex or Base64, and the matching Verify... methods
 * recompute the hex form and compare it ignoring case. ComputeHash instead hashes the UTF-8 bytes
 * with a salt appended and returns Base64 of the digest followed by that salt. VerifyHash splits a
 * stored value back into digest and salt by the algorithm's size and reruns ComputeHash with that
 * salt. Because the two families differ in encoding and format, a value made by one cannot be
 * checked by the other.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace cspClickCrypt
{
    internal static class modClickCrypt
    {

        /// <summary>
        /// MD5 HASH 알고리즘(128bit)
        /// </summary>
        /// <param name="input">암호화할 문자</param>
        /// <returns>암호Hash값 문자열 </returns>
        public static string GetMd5Hash(string input)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                // Encoding.Default decides which bytes are hashed, so non-ASCII text can hash
                // differently where the default encoding differs. Each byte becomes two uppercase
                // hex digits, giving 32 characters.
                var result = md5.ComputeHash(Encoding.Default.GetBytes(input));
                var strResult = new StringBuilder();
                Array.ForEach(result, x => strResult.Append(x.ToString("X2")));
                return strResult.ToString();
            }
        }

        /// <summary>
        /// MD5 HASH 알고리즘(128bit) 무결성 테스트 
        /// </summary>
        /// <param name="source">평문</param>
        /// <param name="hash">HASH문자열</param>
        public static bool VerifyMd5Hash(string source, string hash)
        {
            var targetCrypt = GetMd5Hash(source);
            StringComparer comparer = StringComparer.OrdinalIgnoreCase;
            // OrdinalIgnoreCase lets a lowercase hex hash match too. A null hash, or the Base64
            // form of a different length, never matches.
            bool returnValue = (0 == comparer.Compare(targetCrypt, hash));
            return returnValue;
        }

        /// <summary>
        /// MD5 알고리즘 BASE64 반환 메서드
        /// </summary>
        /// <param name="source">원본 문자열</param>
        public static string GetMd5HashBase64(string source)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                var result = md5.ComputeHash(Encoding.Default.GetBytes(source));
                // Returns the same 16 digest bytes as GetMd5Hash but as 24 Base64 characters, so
                // the two outputs are not interchangeable.
                return Convert.ToBase64String(result);
            }
        }

        /// <summary>
        /// SHA-256 HASH 알고리즘(256bit)
        /// </summary>
        /// <param name="input">암호화할 문자</param>
        /// <returns>암호Hash값 문자열 </returns>
        public static string GetSha256Hash(string input)
        {
            using (var sha256 = System.Security.Cryptography.SHA256.Create()) 
            {
                var result = sha256.ComputeHash(Encoding.Default.GetBytes(input));
                var strResult = new StringBuilder();
                // 32 bytes give 64 hex characters.
                Array.ForEach(result, x => strResult.Append(x.ToString("X2")));
                return strResult.ToString();

            }
        }

        /// <summary>
        /// SHA-256 HASH 알고리즘(256bit) 무결성 테스트 
        /// </summary>
        /// <param name="source">평문</param>
        /// <param name="hash">HASH문자열</param>
        public static bool VerifySHA256Hash(string source, string hash)
        {
            var targetCrypt = GetSha256Hash(source);
             StringComparer comparer = StringComparer.OrdinalIgnoreCase;
            bool returnValue = (0 == comparer.Compare(targetCrypt, hash));
            return returnValue;
        }

        /// <summary>
        /// SHA-256알고리즘 BASE64 반환 메서드
        /// </summary>
        /// <param name="source">원본 문자열</param>
        public static string GetSHA256HashBase64(string source)
        {
            using (var sha256 = System.Security.Cryptography.SHA256.Create())
            {
                var result = sha256.ComputeHash(Encoding.Default.GetBytes(source));
                // 32 bytes give 44 Base64 characters.
                return Convert.ToBase64String(result);
            }
        }

        /// <summary>
        /// SHA-512 HASH 알고리즘(512bit)
        /// </summary>
        /// <param name="input">암호화할 문자</param>
        /// <returns>암호Hash값 문자열 </returns>
        public static string GetSha512Hash(string input)
        {
            using (var sha512 = System.Security.Cryptography.SHA512.Create())
            {
                var result = sha512.ComputeHash(Encoding.Default.GetBytes(input));
                var strResult = new StringBuilder();
                // 64 bytes give 128 hex characters.
                Array.ForEach(result, x => strResult.Append(x.ToString("X2")));
                return strResult.ToString();

            }
        }

        /// <summary>
        /// SHA-512 HASH 알고리즘(512bit) 무결성 테스트 
        /// </summary>
        /// <param name="source">평문</param>
        /// <param name="hash">HASH문자열</param>
        public static bool VerifySHA512Hash(string source, string hash)
        {
            var targetCrypt = GetSha512Hash(source);
            StringComparer comparer = StringComparer.OrdinalIgnoreCase;
            bool returnValue = (0 == comparer.Compare(targetCrypt, hash));
            return returnValue;
        }

        /// <summary>
        /// SHA-512 알고리즘 BASE64 반환 메서드
        /// </summary>
        /// <param name="source">원본 문자열</param>
        public static string GetSHA512HashBase64(string source)
        {
            using (var sha512 = System.Security.Cryptography.SHA512.Create())
            {
                var result = sha512.ComputeHash(Encoding.Default.GetBytes(source));
                // 64 bytes give 88 Base64 characters.
                return Convert.ToBase64String(result);
            }
        }


        public static string ComputeHash(string plainText, string hashAlgorithm, byte[] saltBytes)
        {
            // With no salt given, a new one is made. Random.Next excludes its upper bound, so the
            // size is 4 to 7 bytes, and the crypto generator fills every byte with a non-zero
            // value.
            if (saltBytes == null)
            {
                int minSaltSize = 4;
                int maxSaltSize = 8;
                Random random = new Random();
                int saltSize = random.Next(minSaltSize, maxSaltSize);
                saltBytes = new byte[saltSize];
                using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
                {
                    rng.GetNonZeroBytes(saltBytes);
                }
            }

            // The hashed buffer is the UTF-8 text bytes followed by the salt. An empty but
            // non-null salt, as VerifyHash can pass, adds nothing.
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            byte[] plainTextWithSaltBytes = new byte[plainTextBytes.Length + saltBytes.Length];
            int limit = plainTextBytes.Length - 1;
            for (int i = 0; i <= limit; i++) plainTextWithSaltBytes[i] = plainTextBytes[i];
            int limit2 = saltBytes.Length - 1;
            for (int i = 0; i <= limit2; i++) plainTextWithSaltBytes[plainTextBytes.Length + i] = saltBytes[i];
            if (hashAlgorithm == null) hashAlgorithm = "";

            HashAlgorithm hash;
            // Names are matched case-insensitively. Null, empty or any unrecognised name falls
            // back to MD5, and VerifyHash mirrors this with its 128-bit default.
            switch (hashAlgorithm.ToUpper())
            {
                case "SHA1":
                    hash = new SHA1Managed();
                    break;
                case "SHA256":
                    hash = new SHA256Managed();
                    break;
                case "SHA384":
                    hash = new SHA384Managed();
                    break;
                case "SHA512":
                    hash = new SHA512Managed();
                    break;
                default:
                    hash = new MD5CryptoServiceProvider();
                    break;
            }

            var hashBytes = hash.ComputeHash(plainTextWithSaltBytes);
            hash.Dispose();
            // The stored form is digest then salt. For SHA256 with a 5-byte salt, 32 + 5 = 37
            // bytes encode to 52 Base64 characters. The salt is kept with the digest so that
            // VerifyHash can reuse it.
            byte[] hashWithSaltBytes = new byte[hashBytes.Length + saltBytes.Length];
            int limit3 = hashBytes.Length - 1;
            for (int i = 0; i <= limit3; i++) hashWithSaltBytes[i] = hashBytes[i];
            int limit4 = saltBytes.Length - 1;
            for (int i = 0; i <= limit4; i++) hashWithSaltBytes[hashBytes.Length + i] = saltBytes[i];
            string hashValue = Convert.ToBase64String(hashWithSaltBytes);
            return hashValue;
        }

        public static bool VerifyHash(string plainText, string hashAlgorithm, string hashValue)
        {
            // A null or non-Base64 value throws here rather than returning false.
            var hashWithSaltBytes = Convert.FromBase64String(hashValue);
            if (hashAlgorithm == null) hashAlgorithm = "";
            int hashSizeInBits;
            // These sizes must equal the digest lengths from the ComputeHash switch, or the salt
            // would be split at the wrong byte.
            switch (hashAlgorithm.ToUpper())
            {
                case "SHA1":
                    hashSizeInBits = 160;
                    break;
                case "SHA256":
                    hashSizeInBits = 256;
                    break;
                case "SHA384":
                    hashSizeInBits = 384;
                    break;
                case "SHA512":
                    hashSizeInBits = 512;
                    break;
                default:
                    hashSizeInBits = 128;
                    break;
            }


            int hashSizeInBytes = hashSizeInBits / 8;
            if (hashWithSaltBytes.Length < hashSizeInBytes) return false;
            // Everything after the digest is salt. A 22-byte MD5 value leaves 22 - 16 = 6 salt
            // bytes, and a value of exactly the digest size gives an empty salt.
            byte[] saltBytes = new byte[hashWithSaltBytes.Length - hashSizeInBytes];
            int limit = saltBytes.Length - 1;
            for (int i = 0; i <= limit; i++) saltBytes[i] = hashWithSaltBytes[hashSizeInBytes + i];
            string expectedHashString = ComputeHash(plainText, hashAlgorithm, saltBytes);
            // The comparison is exact and case-sensitive, as Base64 requires. The stored string
            // must therefore be passed unchanged: whitespace that the decoder ignores would still
            // make it unequal.
            return String.Equals(hashValue, expectedHashString, StringComparison.Ordinal);
        }


    }
}

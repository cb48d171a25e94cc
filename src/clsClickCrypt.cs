/*
 * Puts two kinds of string protection behind instance methods. HiraEncryption and HiraDecryption
 * pass the password, text and path to a new clsCryption object and adjust the edge-case inputs and
 * outputs around that call. The six encryptFrom methods hash the text through modClickCrypt. The
 * plain variants give repeatable uppercase hex digests, while the _1 variants go through the
 * salted ComputeHash and so return different Base64 text on each call. Each hash method first
 * stores tappPath, or the application directory when it is blank, in the APPPATH field, which all
 * calls on one instance share.
 */
using System;

namespace cspClickCrypt
{
    public class clsClickCrypt
    {
        /// <summary>
        /// Overwritten by every hash call, so it holds the path from the most recent call on this
        /// instance.
        /// </summary>
        public string APPPATH;

        public string HiraEncryption(string srcPw, string srcStr, string tappPath = "")
        {
            cspClickCryptCSharp.clsCryption CClsF = new cspClickCryptCSharp.clsCryption();
            // Text that is empty after trimming returns "" and is never passed to the encryptor.
            if (String.Equals(Microsoft.VisualBasic.Strings.Trim(srcStr), "", StringComparison.Ordinal)) return "";
            return CClsF.encryptFromHiraEncryption(srcPw, srcStr, tappPath);
        }

        public string HiraDecryption(string srcPw, string srcStr, string tappPath = "")
        {
            // Unlike HiraEncryption, empty input gives null here rather than "", so callers must
            // handle both values.
            if (String.IsNullOrEmpty(srcStr)) return null;

            cspClickCryptCSharp.clsCryption CClsF = new cspClickCryptCSharp.clsCryption();
            // The check runs on the trimmed text, so this fixed ciphertext still matches when it
            // has surrounding spaces.
            if (String.Equals(Microsoft.VisualBasic.Strings.Trim(srcStr), "UgW4A4Ub6Y6Za/wUBVeXKg==", StringComparison.Ordinal)) return ""; // 암호화된 wordkey or ukey or admin pass 값이 없으면 "" 리턴.
            string strReturnString = CClsF.decryptFromHiraEncryption(srcPw, srcStr, tappPath);

            if (String.IsNullOrEmpty(strReturnString)) return null;
            else
            {
                // A result that starts with a space and is shorter than 13 characters is dropped,
                // so " ab" becomes "" but " abcdefghijklm" (14 characters) is kept.
                if (strReturnString[0] == ' ' && strReturnString.Length < 13) strReturnString = ""; // 복호화 리턴값 = " ..." 일때  ""
                // One trailing NUL is cut off, so "abc\0" returns "abc". Text without a NUL comes
                // back whole, and "" from the step above is returned as is.
                if (!String.Equals(strReturnString, "", StringComparison.Ordinal))
                    if (strReturnString[strReturnString.Length-1] == '\0')
                        return strReturnString.Substring(0, strReturnString.Length - 1);
                    else
                        return strReturnString.Substring(0, strReturnString.Length);
                else
                    return strReturnString;
            }
        }

        /// <summary>
        /// Returns the 32-character uppercase hex MD5 digest of srcString. Neither ref argument is
        /// changed, and equal inputs give equal text.
        /// </summary>
        public string encryptFromMD5(ref string srcString, [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue("")] ref string tappPath)
        {
            string encryptString = "";
            APPPATH = tappPath;
            // A blank or whitespace-only path falls back to the directory of the running
            // application.
            if (String.Equals(Microsoft.VisualBasic.Strings.Trim(APPPATH), "", StringComparison.Ordinal)) APPPATH = cspClickCrypt.My.MyProject.Application.Info.DirectoryPath;

            encryptString = modClickCrypt.GetMd5Hash(srcString);
            return encryptString;
        }

        /// <summary>
        /// Works like encryptFromMD5 but returns a 64-character SHA-256 hex digest.
        /// </summary>
        public string encryptFromSha256(ref string srcString, [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue("")] ref string tappPath)
        {
            string encryptString = "";
            APPPATH = tappPath;
            if (String.Equals(Microsoft.VisualBasic.Strings.Trim(APPPATH), "", StringComparison.Ordinal)) APPPATH = cspClickCrypt.My.MyProject.Application.Info.DirectoryPath;

            encryptString = modClickCrypt.GetSha256Hash(srcString);
            return encryptString;
        }

        /// <summary>
        /// Works like encryptFromMD5 but returns a 128-character SHA-512 hex digest.
        /// </summary>
        public string encryptFromSha512(ref string srcString, [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue("")] ref string tappPath)
        {
            string encryptString = "";
            APPPATH = tappPath;
            if (String.Equals(Microsoft.VisualBasic.Strings.Trim(APPPATH), "", StringComparison.Ordinal)) APPPATH = cspClickCrypt.My.MyProject.Application.Info.DirectoryPath;

            encryptString = modClickCrypt.GetSha512Hash(srcString);
            return encryptString;
        }

        /// <summary>
        /// Returns Base64 of the 16 MD5 bytes followed by 4 to 7 random salt bytes. Results differ
        /// on every call, so they must be checked with VerifyHash and "MD5", not by comparing
        /// strings.
        /// </summary>
        public string encryptFromMD5_1(ref string srcString, [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue("")] ref string tappPath)
        {
            string encryptString = "";
            APPPATH = tappPath;
            if (String.Equals(Microsoft.VisualBasic.Strings.Trim(APPPATH), "", StringComparison.Ordinal)) APPPATH = cspClickCrypt.My.MyProject.Application.Info.DirectoryPath;

            encryptString = modClickCrypt.ComputeHash(srcString, "MD5", null);
            return encryptString;
        }

        /// <summary>
        /// Salted SHA-256, checked with VerifyHash and "SHA256".
        /// </summary>
        public string encryptFromSha256_1(ref string srcString, [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue("")] ref string tappPath)
        {
            string encryptString = "";
            APPPATH = tappPath;
            if (String.Equals(Microsoft.VisualBasic.Strings.Trim(APPPATH), "", StringComparison.Ordinal)) APPPATH = cspClickCrypt.My.MyProject.Application.Info.DirectoryPath;

            encryptString = modClickCrypt.ComputeHash(srcString, "SHA256", null);
            return encryptString;
        }

        /// <summary>
        /// Salted SHA-512, checked with VerifyHash and "SHA512".
        /// </summary>
        public string encryptFromSha512_1(ref string srcString, [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue("")] ref string tappPath)
        {
            string encryptString = "";
            APPPATH = tappPath;
            if (String.Equals(Microsoft.VisualBasic.Strings.Trim(APPPATH), "", StringComparison.Ordinal)) APPPATH = cspClickCrypt.My.MyProject.Application.Info.DirectoryPath;

            encryptString = modClickCrypt.ComputeHash(srcString, "SHA512", null);
            return encryptString;
        }
    }
}

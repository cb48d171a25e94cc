/*
 * xUnit tests for the behaviour of clsClickCrypt and modClickCrypt: encryption round trips and
 * their failure results, fixed hex digests, how the hash calls set APPPATH, and salted hashes
 * checked through VerifyHash. xUnit gives each test a fresh instance, so an APPPATH set in one
 * test does not carry into another.
 */
using System;
using System.IO;
using Xunit;

namespace cspClickCrypt.Tests
{
    public class clsClickCryptTests
    {
        private readonly clsClickCrypt crypt = new clsClickCrypt();

        [Fact]
        public void HiraEncryption_GivesBase64_AndBlankGivesEmpty()
        {
            string cipher = crypt.HiraEncryption("secret", "abc");

            Assert.NotEqual("abc", cipher);
            Assert.NotEmpty(Convert.FromBase64String(cipher));
            // Text that is only whitespace encrypts to an empty string rather than to ciphertext.
            Assert.Equal("", crypt.HiraEncryption("secret", "  "));
        }

        [Theory]
        [InlineData("abc")]
        [InlineData("가나다 한글 텍스트")]
        public void HiraDecryption_GivesTextBack(string text)
        {
            Assert.Equal(text, crypt.HiraDecryption("secret", crypt.HiraEncryption("secret", text)));
        }

        [Fact]
        public void HiraDecryption_Rules_ForWrongPassword_BadInput_Null_AndStoredEmptyValue()
        {
            // Failures come back as null, not as exceptions.
            Assert.Null(crypt.HiraDecryption("other", crypt.HiraEncryption("secret", "abc")));
            Assert.Null(crypt.HiraDecryption("secret", "not base64!"));
            Assert.Null(crypt.HiraDecryption("secret", null));
            // This fixed ciphertext decrypts to an empty string, so an empty stored value stays
            // distinct from the null of a failure.
            Assert.Equal("", crypt.HiraDecryption("secret", "UgB8A2Eg8G4Ul/yDEHgHMl=="));
        }

        [Fact]
        public void HexDigests_AreKnown_AndAppPathIsGivenPath()
        {
            string text = "abc";
            string path = "/given/path";

            // Digests are uppercase hex, and the call also stores the given path as APPPATH.
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", crypt.encryptFromMD5(ref text, ref path));
            Assert.Equal("/given/path", crypt.APPPATH);
            Assert.Equal("BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD", crypt.encryptFromSha256(ref text, ref path));
            Assert.Equal("DDAF35A193617ABACC417349AE20413112E6FA4E89A97EA20A9EEEE64B55D39A2192992A274FC1A836BA3C23A3FEEBBD454D4423643CE80E2A9AC94FA54CA49F", crypt.encryptFromSha512(ref text, ref path));
        }

        [Fact]
        public void AppPath_WhenBlank_IsRunningProgramsFolder()
        {
            string text = "abc";
            // A blank path makes APPPATH fall back to an existing folder of the running program.
            string path = " ";

            crypt.encryptFromMD5(ref text, ref path);

            Assert.True(Directory.Exists(crypt.APPPATH));
        }

        [Fact]
        public void SaltedHashes_Verify_FailForOtherText_AndDiffer()
        {
            string text = "abc";
            string path = "";

            string md5 = crypt.encryptFromMD5_1(ref text, ref path);
            string sha256 = crypt.encryptFromSha256_1(ref text, ref path);
            string sha512 = crypt.encryptFromSha512_1(ref text, ref path);

            Assert.True(modClickCrypt.VerifyHash("abc", "MD5", md5));
            Assert.True(modClickCrypt.VerifyHash("abc", "SHA256", sha256));
            Assert.True(modClickCrypt.VerifyHash("abc", "SHA512", sha512));
            Assert.False(modClickCrypt.VerifyHash("abd", "SHA256", sha256));
            // Hashing the same text again gives a new value, so VerifyHash must recover the salt
            // from the stored value itself.
            Assert.NotEqual(sha256, crypt.encryptFromSha256_1(ref text, ref path));
        }

        [Theory]
        [InlineData("unknown")]
        [InlineData(null)]
        public void ComputeHash_DefaultsToMD5(string algorithm)
        {
            // An unrecognised or null algorithm name falls back to MD5.
            Assert.True(modClickCrypt.VerifyHash("abc", "MD5", modClickCrypt.ComputeHash("abc", algorithm, null)));
        }

        [Fact]
        public void VerifyHash_IsFalse_ForValueShorterThanHash()
        {
            // A 16-byte value is shorter than a 64-byte SHA-512 hash, so verification must return
            // false instead of throwing.
            Assert.False(modClickCrypt.VerifyHash("abc", "SHA512", Convert.ToBase64String(new byte[16])));
        }
    }
}

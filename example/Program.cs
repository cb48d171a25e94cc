/*
 * Takes a password and a text from the command line and prints what each public clsClickCrypt
 * method gives for them: a reversible encryption and its decryption, plain MD5, SHA-256 and
 * SHA-512 digests, the APPPATH those calls set, and salted digests.
 */
using System;
using cspClickCrypt;

namespace cspClickCryptExample
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            // Both arguments are required, so with fewer than two the indexing throws before
            // anything is printed.
            string password = args[0];
            string text = args[1];
            string path = "";
            var crypt = new clsClickCrypt();

            string cipher = crypt.HiraEncryption(password, text);
            Console.WriteLine("HiraEncryption: " + cipher);
            Console.WriteLine("HiraDecryption: " + crypt.HiraDecryption(password, cipher));
            Console.WriteLine("MD5: " + crypt.encryptFromMD5(ref text, ref path));
            Console.WriteLine("SHA-256: " + crypt.encryptFromSha256(ref text, ref path));
            Console.WriteLine("SHA-512: " + crypt.encryptFromSha512(ref text, ref path));
            Console.WriteLine("APPPATH: " + crypt.APPPATH);
            Console.WriteLine("Salted MD5: " + crypt.encryptFromMD5_1(ref text, ref path));
            Console.WriteLine("Salted SHA-256: " + crypt.encryptFromSha256_1(ref text, ref path));
            Console.WriteLine("Salted SHA-512: " + crypt.encryptFromSha512_1(ref text, ref path));
        }
    }
}

/*
 * Turns strings into lowercase hexadecimal MD5 or SHA-1 digests of their UTF-8 bytes, and turns
 * Base64 text back into a UTF-8 string, giving an empty string when decoding fails.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Security;
using UnityEngine;

namespace QuavaVan
{
    public class EncryptedPlayerPrefsV2
    {
        public static string ComputeMD5Hash(string input)
        {
            UTF8Encoding encoding = new UTF8Encoding();
			byte[] inputChars = encoding.GetBytes(input);

            MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider();
			byte[] hashedOutput = provider.ComputeHash(inputChars);
			
			string hashString = string.Empty;

			// Each byte becomes two hex digits; PadLeft keeps the leading zero, so byte 10 gives
			// "0a" rather than "a".
			for (int i = 0; i < hashedOutput.Length; i++)
				hashString += System.Convert.ToString(hashedOutput[i], 16).PadLeft(2, '0');
			
			// An MD5 digest is 16 bytes, so the string is already 32 characters and this padding
			// changes nothing.
			return hashString.PadLeft(32, '0');
        }

        public static string ComputeSHA1Hash(string input)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            byte[] inputChars = encoding.GetBytes(input);

            SHA1CryptoServiceProvider provider = new SHA1CryptoServiceProvider();
            byte[] hashedOutput = provider.ComputeHash(inputChars);

            string hashString = string.Empty;

            for (int i = 0; i < hashedOutput.Length; i++)
                hashString += System.Convert.ToString(hashedOutput[i], 16).PadLeft(2, '0');

            // SHA-1 gives 20 bytes, or 40 characters, so padding to 32 never applies here.
            return hashString.PadLeft(32, '0');
        }

        public static string ConvertToString(string input)
        {
            string result = string.Empty;
            UTF8Encoding encoding = new UTF8Encoding();
            // Any failure, such as null input or text that is not valid Base64, is passed to
            // SuperDebug.Log and yields an empty string instead of an exception.
            try
            {
                result = encoding.GetString(Convert.FromBase64String(input));
            }
            catch (Exception e)
            {
                result = string.Empty;
                SuperDebug.Log(DebugModule.Common, e.Message);
            }
            
            return result;
        }

        // The names callers use for the members above.
        public static string DoDecrypt(string input) { return ConvertToString(input); }
        public static string getHash(string input) { return ComputeMD5Hash(input); }
    }
}

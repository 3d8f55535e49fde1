/*
 * Encrypts a string with TripleDES and returns Base64, and reverses that, using a key built inside
 * each method from a fixed string. That string is either hashed with MD5 or used as its raw UTF-8
 * bytes. Encrypt and Decrypt build the key the same way, so text only round-trips when both are
 * called with the same useHashing value. Two separate helpers turn text into two-digit lowercase
 * hex per character and parse such hex back.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace CYTATOR.Utilities
{
	// Encryption
	public class CryptorEngine
	{
        /// <summary>
        /// Data goes from UTF-8 bytes through TripleDES in ECB mode with PKCS7 padding, then to
        /// Base64; a null input throws in GetBytes before any key work is done.
        /// </summary>
        public static string Encrypt(string toEncrypt, bool useHashing)
        {
            byte[] keyArray;
            byte[] toEncryptArray = System.Text.UTF8Encoding.UTF8.GetBytes(toEncrypt);

            string key = "SECURITY_KEY_PLACEHOLDER";

            // MD5 yields 16 bytes, a key length TripleDES accepts; without hashing the raw UTF-8
            // bytes become the key, and setting Key throws if their count is not one TripleDES
            // supports.
            if (useHashing)
            {
                MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
                keyArray = hashmd5.ComputeHash(System.Text.UTF8Encoding.UTF8.GetBytes(key));
                hashmd5.Clear();
            }
            else
                keyArray = System.Text.UTF8Encoding.UTF8.GetBytes(key);

            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            tdes.Key = keyArray;
            tdes.Mode = CipherMode.ECB;
            // PKCS7 pads to whole 8-byte blocks, so 5 input bytes become 8 cipher bytes (12 Base64
            // characters), and an empty string still produces one full 8-byte block.
            tdes.Padding = PaddingMode.PKCS7;

            ICryptoTransform cTransform = tdes.CreateEncryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            tdes.Clear();
            return Convert.ToBase64String(resultArray, 0, resultArray.Length);
        }

        /// <summary>
        /// The input must be Base64 produced by Encrypt with the same useHashing value;
        /// FromBase64String throws on anything else, and a wrong key or altered text normally fails
        /// the PKCS7 padding check with a CryptographicException instead of returning text.
        /// </summary>
        public static string Decrypt(string cipherString, bool useHashing)
        {
            byte[] keyArray;
            byte[] toEncryptArray = Convert.FromBase64String(cipherString);

            string key ="SECURITY_KEY_PLACEHOLDER";

            if (useHashing)
            {
                MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
                keyArray = hashmd5.ComputeHash(System.Text.UTF8Encoding.UTF8.GetBytes(key));
                hashmd5.Clear();
            }
            else
                keyArray = System.Text.UTF8Encoding.UTF8.GetBytes(key);

            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            tdes.Key = keyArray;
            tdes.Mode = CipherMode.ECB;
            tdes.Padding = PaddingMode.PKCS7;

            ICryptoTransform cTransform = tdes.CreateDecryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            tdes.Clear();
            return UTF8Encoding.UTF8.GetString(resultArray, 0, resultArray.Length);
        }
        /// <summary>
        /// Each character's code is formatted with {0:x2}, which pads to at least two digits but
        /// does not cap them: 'A' (65) gives "41", while a character above 255 such as '€' (8364)
        /// gives "20ac", which ConvertHexToString would read back as two characters.
        /// </summary>
        public static string ConvertStringToHex(string asciiString)
        {
            string hexOutput = "";
            char c;
            int charVal;

            foreach (char _loopVariable in asciiString)
            {
                c = _loopVariable;
                charVal = c;
                hexOutput += String.Format("{0:x2}", Convert.ToUInt32(charVal.ToString()));
            }
            return hexOutput;
        }

        /// <summary>
        /// Consumes two hex digits per pass and appends the matching character, so "4142" gives
        /// "AB"; an empty input returns "", and an odd-length input throws in Substring once a
        /// single digit is left.
        /// </summary>
        public static string ConvertHexToString(String HexValue)
        {
            string StrValue = "";
            while (HexValue.Length > 0)
            {
                StrValue += Convert.ToChar(Convert.ToUInt32(HexValue.Substring(0, 2), 16)).ToString();
                HexValue = HexValue.Substring(2, HexValue.Length - 2);                
            }
            return StrValue;
        }
	}
}

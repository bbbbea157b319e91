/*
 * Hashes strings as lowercase hex MD5 and compares a stored value against a computed hash.
 */
using System;
using System.Text;

namespace EvreTix.Common
{
    public static class StringHelper
    {
        /// <summary>
        /// 32位小写MD5
        /// </summary>
        public static string MD5(string input)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                // Hashes the UTF-8 bytes of the input, with null hashed as an empty string. Each
                // byte prints as two hex digits, giving 32 characters once the dashes are removed.
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(input ?? ""))).Replace("-", "").ToLower();
            }
        }
        public static string MD5DZ(string input)
        {
            return MD5(input);
        }
        /// <summary>
        /// 相同, 或16位密码与32位MD5的中间16位相同
        /// </summary>
        public static bool ValidateMD5(string stored, string md5)
        {
            if (string.IsNullOrEmpty(stored) || string.IsNullOrEmpty(md5))
            {
                return false;
            }
            // A 16-character stored value matches characters 9 to 24 of the 32-character hash,
            // taken by Substring(8, 16).
            return stored == md5 || (stored.Length == 16 && md5.Length == 32 && md5.Substring(8, 16) == stored);
        }
    }
}

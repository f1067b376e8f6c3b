/*
 * Provides a static helper that hashes a string with SHA-1 over its UTF-8 bytes and returns the
 * 20-byte digest as Base64 text.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace IrisPda
{
    /// <summary>
    /// Encryption64 class based on MSDN source - http://msdn.microsoft.com/en-us/library/system.security.cryptography.aspnet.providerencodinghashingencryptingdecrypting.aspx
    /// </summary>
    public sealed class Encryption64
    {
        private static byte[] m_IV = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        #region Hashing
        public static string CreateSHA1Hash(string stringToHash)
        {
            // Null input returns null instead of a hash, while an empty string is still hashed.
            if (stringToHash == null) 
                return null;

            using (SHA1 sha = SHA1.Create())
            {
                byte[] bytes = sha.ComputeHash(Encoding.UTF8.GetBytes(stringToHash));
                // A 20-byte digest always encodes to 28 Base64 characters.
                return Convert.ToBase64String(bytes);
            }
        }
        #endregion

    }
}

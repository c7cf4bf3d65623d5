/*
 * Derives PBKDF2 hashes with Rfc2898DeriveBytes and draws salts from a cryptographic random
 * generator. Valid checks a value by hashing it again with the same salt, iteration count and
 * length, then comparing the result with the stored hash. The string overloads only convert base64
 * salts and hashes to bytes and back, then call the byte overloads.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace QUALARA.Mobile.App.Subscription
{
    public class HashLibrary : IHashLibrary
    {
        #region Private Fields

        /// <summary>
        /// Created once per instance and reused by every CreateSalt call.
        /// </summary>
        private RandomNumberGenerator _saltRandom;

        #endregion


        public HashLibrary()
        {
            _saltRandom = RandomNumberGenerator.Create();
        }

        #region Public Methods

        /// <summary>
        /// Returns a new array of saltSize random bytes, for example 32 bytes when called with
        /// SALT_BYTE_SIZE. Zero gives an empty array; a negative size throws OverflowException.
        /// </summary>
        public Byte[] CreateSalt(int saltSize)
        {
            Byte[] salt = new byte[saltSize];
            _saltRandom.GetBytes(salt);

            return salt;
        }

        public Byte[] GetHash(String contentToHash, Byte[] salt, int iterations, int hashByteSize)
        {
            Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(Encoding.UTF8.GetBytes(contentToHash), salt, iterations);
            // With this constructor the pseudo-random function is HMAC-SHA1. Its 20-byte output
            // means 64 requested bytes take four blocks, each run for the full iteration count.
            return pbkdf2.GetBytes(hashByteSize);
        }

        public String GetHash(String contentToHash, String base64Salt, int iterations, int hashByteSize)
        {
            // Malformed base64 makes Convert.FromBase64String throw FormatException before any
            // hashing starts.
            Byte[] salt = Convert.FromBase64String(base64Salt);
            Byte[] hash = GetHash(contentToHash,salt, iterations, hashByteSize);

            // A 64-byte hash becomes an 88-character base64 string.
            return Convert.ToBase64String(hash);
        }

        public Boolean Valid(String contentToCompare, Byte[] salt, int iterations, int hashByteSize, Byte[] actualBytes)
        {

            // secure equality check , resistant to timing attacks
            Byte[] testBytes = GetHash(contentToCompare, salt, iterations, hashByteSize);
            return compareBytes(actualBytes, testBytes);
        }

        public Boolean Valid(String contentToCompare, String base64Salt, int iterations, int hashByteSize, String base64HashContent)
        {
            Byte[] salt = Convert.FromBase64String(base64Salt);
            Byte[] hashBytes = Convert.FromBase64String(base64HashContent);

            return Valid(contentToCompare, salt, iterations, hashByteSize, hashBytes);
        }

        #endregion

        /// <summary>
        /// Performs a secure byte by byte comparison of the two supplied arrays
        /// 
        /// Equivalent of
        /// <code>
        /// bool SlowEquals(byte[] a, byte[] b)
        /// {
        /// uint diff = (uint)a.Length ^ (uint)b.Length;
        /// for (int i = 0; i < a.Length && i < b.Length; i++)
        /// {
        /// diff |= (uint)(a[i] ^ b[i]);
        /// }
        /// return diff == 0;
        /// }
        /// </code>
        /// </summary>
        private Boolean compareBytes(Byte[] a, Byte[] b)
        {
            // The lengths are XORed into diff first, so arrays of different length never match;
            // lengths 64 and 63, for example, give 127. The loop then visits every index of the
            // shorter array, with no early exit.
            UInt32 diff = (UInt32)(a.Length ^ b.Length);
            for (int i = 0; i < a.Length && i < b.Length; i++)
            {
                diff |= (UInt32)(a[i] ^ b[i]);
            }
            return diff == 0;
        }
    }
}

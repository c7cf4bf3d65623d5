/*
 * Creates random salts and PBKDF2 hashes through Rfc2898DeriveBytes, and checks content against a
 * stored salt and hash. Byte-array and base64 overloads share one path.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace QUALARA.Fennozo.Subscription {
	public class HashLibrary : IHashLibrary {
		private RandomNumberGenerator _saltRandom;
		public HashLibrary() {
			this._saltRandom = RandomNumberGenerator.Create();
		}
		public byte[] CreateSalt(int saltSize) {
			byte[] saltArray = new byte[saltSize];
			// The salt comes from the cryptographic random generator created in the constructor.
			this._saltRandom.GetBytes(saltArray);
			return saltArray;
		}
		public byte[] GetHash(string contentToHash, byte[] salt, int iterations, int hashByteSize) {
			Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(Encoding.UTF8.GetBytes(contentToHash), salt, iterations);
			return key.GetBytes(hashByteSize);
		}
		/// <summary>
		/// Convert.FromBase64String throws FormatException on invalid input.
		/// </summary>
		public string GetHash(string contentToHash, string base64Salt, int iterations, int hashByteSize) {
			byte[] saltArray = Convert.FromBase64String(base64Salt);
			String base64Result = Convert.ToBase64String( GetHash(contentToHash, saltArray, iterations, hashByteSize) );
			return base64Result;
		}
		public bool Valid(string contentToCompare, byte[] salt, int iterations, int hashByteSize, byte[] actualBytes) {
			byte[] generatedBytes = GetHash(contentToCompare, salt, iterations, hashByteSize);
			return compareBytes(actualBytes, generatedBytes);
        }
		public bool Valid(string contentToCompare, string base64Salt, int iterations, int hashByteSize, string base64HashContent) {
			byte[] saltArray = Convert.FromBase64String(base64Salt);
			byte[] hashArray = Convert.FromBase64String(base64HashContent);
			return this.Valid(contentToCompare, saltArray, iterations, hashByteSize, hashArray);
		}
		/// <summary>
		/// The length difference is folded into the result, and the loop reads every shared index
		/// with no early exit. Lengths 64 and 63 give a nonzero match, so the result is false.
		/// </summary>
		private bool compareBytes(byte[] a, byte[] b) {
			uint match = (uint) ( a.Length ^ b.Length );
			for (int i=0; i<a.Length && i<b.Length; i++) {
				match |= (uint)(a[i] ^ b[i]);
			}
			return match==0;
        }
    }
}

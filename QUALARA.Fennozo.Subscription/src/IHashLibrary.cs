/*
 * Salt creation, salted iterated hashing, and hash comparison, in both Base64-string and
 * byte-array forms. The XML reader and writer use the string overloads with 7500 iterations and a
 * 64-byte hash.
 */
using System.Security.Cryptography;

namespace QUALARA.Fennozo.Subscription {
    public interface IHashLibrary {
        byte[] CreateSalt(int saltSize);
        string GetHash(string contentToHash, string base64Salt, int iterations, int hashByteSize);
        byte[] GetHash(string contentToHash, byte[] salt, int iterations, int hashByteSize);
        bool Valid(string contentToCompare, string base64Salt, int iterations, int hashByteSize, string base64HashContent);
        bool Valid(string contentToCompare, byte[] salt, int iterations, int hashByteSize, byte[] actualBytes);
    }
}

// Stand-in for the Java bindings of Mono.Android (Java.Lang, Java.IO, Java.Util, Java.Security): plain .NET
// code over the device folder and the .NET runtime.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using StandIn;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    public sealed class Void : Object { }

    public class SecurityException : System.Exception
    {
        public SecurityException(string message) : base(message) { }
    }

    public sealed class Class : Object
    {
        public Type Type { get; private set; }
        /// <summary>
        /// Gives the .NET full type name, where Mono.Android gives the Java class name.
        /// </summary>
        public string Name => Type.FullName;

        public static Class FromType(Type type) => new Class { Type = type ?? throw new ArgumentNullException(nameof(type)) };
    }

    /// <summary>System properties are device.json's "systemProperties" (e.g. "http.proxyHost").</summary>
    public static class JavaSystem
    {
        public static string GetProperty(string key) => DeviceFolder.Text($"systemProperties['{key}']", null);
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        private readonly string path;

        public File(string path)
        {
            this.path = path ?? throw new ArgumentNullException(nameof(path));
        }

        public string Path => path;
        public string AbsolutePath => System.IO.Path.GetFullPath(path);
        public string Name => System.IO.Path.GetFileName(path.TrimEnd('/', '\\'));
        public bool IsDirectory => Directory.Exists(path);

        public bool Exists() => System.IO.File.Exists(path) || Directory.Exists(path);

        public long Length() => System.IO.File.Exists(path) ? new FileInfo(path).Length : 0L;

        /// <summary>Names of the entries of a folder, null for a file.</summary>
        public string[] List() => IsDirectory ? Directory.EnumerateFileSystemEntries(path).Select(System.IO.Path.GetFileName).ToArray() : null;

        public bool CreateNewFile()
        {
            if (Exists())
                return false;
            using (System.IO.File.Create(path)) { }
            return true;
        }

        /// <summary>Deletes a file or an empty folder; false when nothing was deleted.</summary>
        public bool Delete()
        {
            try
            {
                if (System.IO.File.Exists(path))
                    System.IO.File.Delete(path);
                else if (Directory.Exists(path) && !Directory.EnumerateFileSystemEntries(path).Any())
                    Directory.Delete(path);
                else
                    return false;
                return true;
            }
            catch (System.IO.IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        public override string ToString() => path;
    }

    public class FileInputStream : Java.Lang.Object
    {
        private readonly FileStream stream;

        public FileInputStream(string name)
        {
            stream = new FileStream(name, FileMode.Open, FileAccess.Read);
        }

        /// <summary>Like the Java stream, -1 at the end of the data.</summary>
        public async Task<int> ReadAsync(byte[] buffer)
        {
            var read = await stream.ReadAsync(buffer, 0, buffer.Length);
            return read == 0 ? -1 : read;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                stream.Dispose();
        }
    }

    public class FileOutputStream : Java.Lang.Object
    {
        private readonly FileStream stream;

        public FileOutputStream(string name)
        {
            stream = new FileStream(name, FileMode.Create, FileAccess.Write);
        }

        public Task WriteAsync(byte[] buffer, int offset, int count) => stream.WriteAsync(buffer, offset, count);

        public Task FlushAsync() => stream.FlushAsync();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                stream.Dispose();
        }
    }
}

namespace Java.Nio
{
    /// <summary>Present so the namespace exists for the code's using; no member is called.</summary>
    public abstract class Buffer : Java.Lang.Object { }
}

namespace Java.Nio.Channels
{
    /// <summary>Present so the namespace exists for the code's using; no member is called.</summary>
    public abstract class FileChannel : Java.Lang.Object { }
}

namespace Javax.Net.Ssl
{
    /// <summary>Present so the namespace exists for the code's using; no member is called.</summary>
    public abstract class SSLContext : Java.Lang.Object { }
}

namespace Java.Util
{
    /// <summary>The phone's locale: device.json's "locale" (e.g. "de_CH"), else the process culture, else en_US.</summary>
    public sealed class Locale : Java.Lang.Object
    {
        private readonly string tag;

        private Locale(string tag) => this.tag = tag;

        public static Locale Default =>
            new Locale(DeviceFolder.Text("locale", string.IsNullOrEmpty(CultureInfo.CurrentCulture.Name) ? "en_US" : CultureInfo.CurrentCulture.Name.Replace("-", "_")));

        public override string ToString() => tag;
    }
}

namespace Java.Security
{
    public class NoSuchAlgorithmException : System.Exception
    {
        public NoSuchAlgorithmException(string message) : base(message) { }
    }

    public sealed class MessageDigest : Java.Lang.Object
    {
        private readonly IncrementalHash hash;

        private MessageDigest(IncrementalHash hash) => this.hash = hash;

        public static MessageDigest GetInstance(string algorithm)
        {
            switch (algorithm?.ToUpperInvariant())
            {
                case "MD5": return new MessageDigest(IncrementalHash.CreateHash(HashAlgorithmName.MD5));
                case "SHA-1": return new MessageDigest(IncrementalHash.CreateHash(HashAlgorithmName.SHA1));
                case "SHA-256": return new MessageDigest(IncrementalHash.CreateHash(HashAlgorithmName.SHA256));
                // Only MD5, SHA-1 and SHA-256 are known here; Android also provides other digests
                // such as SHA-512, which throw NoSuchAlgorithmException in this stub.
                default: throw new NoSuchAlgorithmException(algorithm + " MessageDigest not available");
            }
        }

        public void Update(byte[] input, int offset, int len) => hash.AppendData(input, offset, len);

        public byte[] Digest() => hash.GetHashAndReset();
    }
}

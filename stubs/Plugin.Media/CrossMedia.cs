// Stand-in for Xam.Plugin.Media (CrossMedia, IMedia, MediaFile, StoreCameraMediaOptions): the phone's camera.
// Taking a photo hands back the newest picture file in <device folder>/camera; an empty folder is a
// cancelled photo (null), as the real plugin returns when the user backs out of the camera.
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media.Abstractions
{
    public enum PhotoSize { Small, Medium, Large, Full, Custom, MaxWidthHeight }

    public enum CameraDevice { Rear, Front }

    public class StoreCameraMediaOptions
    {
        public PhotoSize PhotoSize { get; set; }
        public int? MaxWidthHeight { get; set; }
        public CameraDevice DefaultCamera { get; set; }
    }

    public sealed class MediaFile : IDisposable
    {
        public MediaFile(string path) => Path = path;

        public string Path { get; }

        public Stream GetStream() => File.OpenRead(Path);

        public void Dispose() { }
    }

    public interface IMedia
    {
        bool IsCameraAvailable { get; }
        bool IsTakePhotoSupported { get; }
        Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options);
    }
}

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static IMedia Current { get; } = new FolderCamera();
    }

    /// <summary>The camera of the stand-in phone: the folder camera/ under QUALARA_DEVICE_DIR (default ./device).</summary>
    public sealed class FolderCamera : IMedia
    {
        public static string Folder
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("QUALARA_DEVICE_DIR");
                return System.IO.Path.Combine(System.IO.Path.GetFullPath(string.IsNullOrWhiteSpace(dir) ? "device" : dir), "camera");
            }
        }

        /// <summary>The newest file in the camera folder, or null when there is none.</summary>
        public static string NewestPicture()
        {
            return Directory.Exists(Folder)
                ? new DirectoryInfo(Folder).GetFiles().OrderByDescending(f => f.LastWriteTimeUtc).Select(f => f.FullName).FirstOrDefault()
                : null;
        }

        public bool IsCameraAvailable => Directory.Exists(Folder);

        public bool IsTakePhotoSupported => true;

        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options)
        {
            var picture = NewestPicture();
            return Task.FromResult(picture == null ? null : new MediaFile(picture));
        }
    }
}

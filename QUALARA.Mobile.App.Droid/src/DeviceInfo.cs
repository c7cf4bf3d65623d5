/*
 * Collects Android device details (name, model, app and OS version, phone-or-tablet class, free
 * storage) and builds an MD5-based device fingerprint from IMEI, build fields and a secure
 * setting. GetDeviceInfo reads these through the private helpers. The removable-storage check
 * stores the card path in an instance field, and the removable free-space helper then reads it, so
 * that check must run first. Most device lookups swallow exceptions and fall back to defaults or
 * empty values rather than throwing.
 */
using Android.App;
using Android.Bluetooth;
using Android.Content;
using Android.OS;
using Android.Provider;
using Android.Telephony;
using Java.IO;
using Java.Security;
using NLog;
using System;
using System.Text;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.Models.Enums;
using Xamarin.Forms;
using Application = Android.App.Application;
using Environment = Android.OS.Environment;

namespace QUALARA.Mobile.App.Droid
{
    public class DeviceInfo : IDeviceInfo
    {
        /// <summary>
        /// Resolved once through DependencyService when the type is first touched, so the log
        /// manager must be registered before any member of this class is used.
        /// </summary>
        private static readonly IQualaraLogger _qualaraLogger = DependencyService.Get<IQualaraLogManager>()
            .GetLog();

        /// <summary>
        /// Numeric codes placed in Fingerprint.Error when GetFingerPrint stops early; 0 means no
        /// error.
        /// </summary>
        public enum DeviceInfoErrors
        {
            UNSUPPORTED_FINGERPRINT_TYPE = 51026,
            UNSUPPORTED_ALGORIHM = 51027
        }

        /// <summary>
        /// Null until getRemovableExternalStorage finds a removable, non-emulated directory;
        /// getAvailableFreeSpaceOfRemStorage builds its StatFs from this value.
        /// </summary>
        private string removableExternalStoragePath = null;

        public DeviceProperties GetDeviceInfo()
        {
            var deviceName = string.Empty;
            var mf = string.Empty;
            var model = string.Empty;
            var systemVersion = string.Empty;
            ulong? internalStorageSize = null;
            var hasRemovableExternalStorage = false;
            ulong? removableExternalStorageSize = null;

            // A failure here, for example reading the setting or the Bluetooth adapter, leaves
            // deviceName empty and falls through to the Build-based naming below.
            try
            {
                deviceName = Settings.Global.GetString(Application.Context.ContentResolver, "device_name");
                if (string.IsNullOrWhiteSpace(deviceName))
                {
                    var myDevice = BluetoothAdapter.DefaultAdapter;
                    if (myDevice != null)
                        deviceName = myDevice.Name;
                }
            }
            catch (Exception)
            { }

            // With a user-facing name, that name becomes DeviceName and Model combines codename
            // and model, e.g. "beyond1 SM-G973F"; otherwise the codename stands in as DeviceName.
            if (!string.IsNullOrWhiteSpace(deviceName))
            {
                mf = deviceName;
                model = $"{Build.Device} {Build.Model}";
            }
            else
            {
                mf = Build.Device;
                model = Build.Model;
            }

            var softVersion = GetSoftwareVersion();
            var isTablet = checkIsTablet();
            systemVersion = Build.VERSION.Release;

            // getRemovableExternalStorage must run before getAvailableFreeSpaceOfRemStorage,
            // because it sets the path field that the second call reads.
            internalStorageSize = getAvailableFreeSpaceOfDevice();
            hasRemovableExternalStorage = getRemovableExternalStorage();
            if (hasRemovableExternalStorage)
                removableExternalStorageSize = getAvailableFreeSpaceOfRemStorage();

            var info = new DeviceProperties()
            {
                DeviceName = mf,
                Model = model,
                Platform = XPlatform.ANDROID,
                SoftwareVersion = string.IsNullOrWhiteSpace(softVersion) ? "0.0.0.0" : softVersion,
                DeviceType = isTablet ? XDeviceType.TABLET : XDeviceType.MOBILEPHONE,
                SystemVersion = !string.IsNullOrWhiteSpace(systemVersion) ? systemVersion : "5.0",

                FreeInternalStorage = internalStorageSize,
                HasRemovableExternalStorage = hasRemovableExternalStorage,
                FreeRemovableExternalStorage = removableExternalStorageSize
            };

            return info;
        }

        /// <summary>
        /// Returns the version name of this app's own package; unlike the other lookups it has no
        /// catch, so a PackageManager failure reaches the caller.
        /// </summary>
        public string GetSoftwareVersion()
        {
            return Application.Context.PackageManager.GetPackageInfo(Application.Context.PackageName,
                0).VersionName;
        }

        /// <summary>
        /// Any exception while reading the telephony service, such as a missing permission, is
        /// swallowed and the initial empty string is returned.
        /// </summary>
        public string GetImeiNumber()
        {
            var imeiNumber = string.Empty;
            TelephonyManager telephony = null;
            try
            {
                telephony = (TelephonyManager)Application.Context.GetSystemService(Context.TelephonyService);
                imeiNumber = telephony.Imei;
            }
            catch (Exception)
            { }

            return imeiNumber;
        }

        public Fingerprint GetFingerPrint(FPType fingerprintType)
        {
            var errorCode = 0;

            var fingerPrint = string.Empty;

            TelephonyManager telephony = null;
            var szImei = string.Empty;

            StringBuilder szDevIdShort = null;
            var szAndroidID = string.Empty;

            StringBuilder szBigStr = null;

            MessageDigest digest = null;
            var szUniqueID = string.Empty;

            // Runs steps 1 to 7 in order and stops as soon as errorCode is non-zero, so later
            // steps never touch values an earlier failed step left unset (for example a null
            // digest after step 5 fails).
            for (var i = 1; i <= 7 && errorCode == 0; i++)
            {
                switch (i)
                {
                    case 1:
                        // Only IMEI reads the IMEI; NONE and UUID leave szImei empty, and any
                        // other type sets an error and ends the loop before step 2.
                        if (fingerprintType == FPType.IMEI)
                        {
                            telephony = (TelephonyManager)Application.Context
                                .GetSystemService(Context.TelephonyService);
                            szImei = telephony.Imei;
                        }
                        else if (fingerprintType != FPType.NONE && fingerprintType != FPType.UUID)
                            errorCode = (int)DeviceInfoErrors.UNSUPPORTED_FINGERPRINT_TYPE;
                        break;
                    case 2:

                        _qualaraLogger.Info("Build.Board: " + Build.Board);
                        _qualaraLogger.Info("Build.Brand: " + Build.Brand);
                        _qualaraLogger.Info("Build.CpuAbi2: " + Build.CpuAbi2);
                        _qualaraLogger.Info("Build.Device: " + Build.Device);
                        _qualaraLogger.Info("Build.Manufacturer: " + Build.Manufacturer);
                        _qualaraLogger.Info("Build.Model: " + Build.Model);
                        _qualaraLogger.Info("Build.Product: " + Build.Product);

                        // Concatenates the build fields with no separators, so the result depends
                        // only on their combined text.
                        szDevIdShort = new StringBuilder();
                        szDevIdShort.Append(Build.Board);
                        szDevIdShort.Append(Build.Brand);
                        szDevIdShort.Append(Build.CpuAbi2);
                        szDevIdShort.Append(Build.Device);
                        szDevIdShort.Append(Build.Manufacturer);
                        szDevIdShort.Append(Build.Model);
                        szDevIdShort.Append(Build.Product);
                        break;
                    case 3:
                        // For IMEI the value appended is Settings.Secure.AndroidId as it stands;
                        // other types look that key up through the ContentResolver.
                        if (fingerprintType == FPType.IMEI)
                        {
                            szAndroidID = Settings.Secure.AndroidId;
                        }
                        else
                        {
                            var ANDROID_ID_TYPE = Settings.Secure.AndroidId;
                            szAndroidID = Settings.Secure.GetString(Application.Context.ContentResolver,
                                ANDROID_ID_TYPE);
                        }

                        break;
                    case 4:
                        // Input to the hash is IMEI + build fields + the step 3 value, in that
                        // order; changing the order or any part changes the fingerprint.
                        szBigStr = new StringBuilder();

                        _qualaraLogger.Info("szImei: " + szImei);
                        szBigStr.Append(szImei);
                        _qualaraLogger.Info($"szDevIdShort: {szDevIdShort}");
                        szBigStr.Append(szDevIdShort.ToString());
                        _qualaraLogger.Info("szAndroidID: " + szAndroidID);
                        szBigStr.Append(szAndroidID);
                        break;
                    case 5:

                        try
                        {
                            // NoSuchAlgorithmException sets UNSUPPORTED_ALGORIHM, which ends the
                            // loop before step 6.
                            digest = MessageDigest.GetInstance("MD5");
                        }
                        catch (NoSuchAlgorithmException)
                        {
                            errorCode = (int)DeviceInfoErrors.UNSUPPORTED_ALGORIHM;
                        }
                        break;
                    case 6:
                        var bytes = System.Text.Encoding.UTF8.GetBytes(szBigStr.ToString());
                        digest.Update(bytes, 0, bytes.Length);

                        byte[] m = digest.Digest();
                        // BitConverter yields uppercase pairs joined by dashes, e.g. bytes 0A FF
                        // give "0A-FF"; stripping dashes gives "0AFF", so a 16-byte MD5 becomes 32
                        // hex characters.
                        szUniqueID = BitConverter.ToString(m);

                        szUniqueID = szUniqueID.Replace("-", "");
                        szUniqueID = szUniqueID.Replace(" ", "");

                        _qualaraLogger.Info("szUniqueID: " + szUniqueID);
                        break;
                    case 7:
                        fingerPrint = szUniqueID;
                        break;
                    default:
                        break;
                }
            }

            // A successful result is always tagged UUID, even when IMEI was requested; an empty
            // fingerprint yields NONE with Error 0, and a failed step yields NONE with that step's
            // code.
            if (errorCode == 0)
            {
                if (!string.IsNullOrWhiteSpace(fingerPrint))
                {
                    return new Fingerprint()
                    {
                        FingerPrintString = fingerPrint,
                        FingerPrintType = FPType.UUID,
                        Error = 0
                    };
                }
                else
                {
                    return new Fingerprint()
                    {
                        FingerPrintString = string.Empty,
                        FingerPrintType = FPType.NONE,
                        Error = 0
                    };
                }
            }
            else
            {
                return new Fingerprint()
                {
                    FingerPrintString = string.Empty,
                    FingerPrintType = FPType.NONE,
                    Error = errorCode
                };
            }
        }

        /// <summary>
        /// Estimates physical screen size from pixels and dpi; 7 inches or more counts as a tablet.
        /// Example: 1080x1920 at 420 dpi gives 2.57 by 4.57 inches, about 5.24 diagonal, a phone;
        /// 1200x1920 at 224 dpi gives about 10.1, a tablet.
        /// </summary>
        private bool checkIsTablet()
        {
            var isTablet = false;
            var displayMetrics = Application.Context.Resources.DisplayMetrics;
            var pixelWidth = displayMetrics.WidthPixels;
            var pixelHeight = displayMetrics.HeightPixels;
            var dpiX = displayMetrics.Xdpi;
            var dpiY = displayMetrics.Ydpi;
            var widthInches = pixelWidth / dpiX;
            var heightInches = pixelHeight / dpiY;

            var diagonalInches = Math.Sqrt(Math.Pow(widthInches, 2) + Math.Pow(heightInches, 2));
            if (diagonalInches >= 7)
            {
                isTablet = true;
            }

            return isTablet;
        }

        /// <summary>
        /// Measures the filesystem under the public external storage directory; below API 18 the
        /// Long block accessors are not used and null is returned.
        /// </summary>
        private ulong? getAvailableFreeSpaceOfDevice()
        {
            ulong? totalSize = null;
            ulong? availableSize = null;
            ulong? freeSize = null;

            StatFs stat = new StatFs(Environment.GetExternalStoragePublicDirectory("").ToString());
            if ((int) Build.VERSION.SdkInt >= 18)
            {
                var blockSpace = stat.BlockSizeLong;
                totalSize = Convert.ToUInt64(stat.BlockCountLong * stat.BlockSizeLong);
                availableSize = Convert.ToUInt64(stat.AvailableBlocksLong * stat.BlockSizeLong);
                // Only freeSize is returned, e.g. 1,000,000 free blocks of 4096 bytes give
                // 4,096,000,000 bytes; it counts free blocks, not the available-to-app count
                // computed on the line above.
                freeSize = Convert.ToUInt64(stat.FreeBlocksLong * stat.BlockSizeLong);
            }
            return freeSize;
        }

        /// <summary>
        /// Scans app-specific external directories and takes the first one that is removable and
        /// not emulated, storing its derived path as a side effect; any exception, including none
        /// found, gives false.
        /// </summary>
        private bool getRemovableExternalStorage()
        {
            try
            {
                var context = Application.Context;
                var externalFilesDirs = context.GetExternalFilesDirs(null);
                foreach (var dir in externalFilesDirs)
                {
                    var isRemovable = Environment.InvokeIsExternalStorageRemovable(dir);
                    var isEmulated = Environment.InvokeIsExternalStorageEmulated(dir);
                    if (isRemovable && !isEmulated)
                    {
                        removableExternalStoragePath = Utils.GetRemovableExternalTempStoragePath(dir.AbsolutePath);
                        return true;
                    }
                }
            }
            catch (Exception) { }

            return false;
        }

        /// <summary>
        /// Assumes getRemovableExternalStorage has already returned true and set the path;
        /// GetDeviceInfo only calls it in that case. Same block arithmetic and API 18 rule as
        /// getAvailableFreeSpaceOfDevice.
        /// </summary>
        private ulong? getAvailableFreeSpaceOfRemStorage()
        {
            ulong? totalSize = null;
            ulong? availableSize = null;
            ulong? freeSize = null;

            var stat = new StatFs(removableExternalStoragePath);
            if ((int) Build.VERSION.SdkInt >= 18)
            {
                var blockSpace = stat.BlockSizeLong;
                totalSize = Convert.ToUInt64(stat.BlockCountLong * stat.BlockSizeLong);
                availableSize = Convert.ToUInt64(stat.AvailableBlocksLong * stat.BlockSizeLong);
                freeSize = Convert.ToUInt64(stat.FreeBlocksLong * stat.BlockSizeLong);
            }

            return freeSize;
        }
    }
}

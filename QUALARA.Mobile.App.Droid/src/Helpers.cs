using System.Runtime.CompilerServices;

namespace QUALARA.Mobile.App.Droid
{
    public static class Helpers
    {
        /// <summary>
        /// The source file path of the caller, filled in by the compiler; NLogManager.GetLog names
        /// the logger after it.
        /// </summary>
        public static string GetCurrentClassPath([CallerFilePath] string callerFilePath = "") => callerFilePath;
    }
}

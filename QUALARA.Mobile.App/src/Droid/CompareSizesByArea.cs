/*
 * Orders Android Size objects by pixel area, returning -1, 0 or 1, for Java sorting or max/min
 * selection.
 */
using System;
using Android.Runtime;
using Android.Util;
using Java.Lang;
using Size = Android.Util.Size;

namespace QUALARA.Mobile.App.Droid
{
    public class CompareSizesByArea : Java.Lang.Object, Java.Util.IComparator
    {
        public int Compare(Java.Lang.Object lhs, Java.Lang.Object rhs)
        {
            // We cast here to ensure the multiplications won't overflow
            Size lhsSize = (Size)lhs;
            Size rhsSize = (Size)rhs;
            // Example: 1920x1080 (2073600) against 1280x720 (921600) gives 1.
            return Long.Signum((long)lhsSize.Width * lhsSize.Height -
                (long)rhsSize.Width * rhsSize.Height);
        }
    }
}

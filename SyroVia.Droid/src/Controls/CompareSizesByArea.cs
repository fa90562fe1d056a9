/*
 * Orders Android Size values by pixel area. Multiplying as long avoids int overflow on large
 * sizes, and Signum reduces the difference to -1, 0 or 1.
 */
using System;
using Android.Runtime;
using Android.Util;
using Java.Lang;
using Java.Util;

namespace SyroVia.Droid.Controls
{
    public class CompareSizesByArea : Java.Lang.Object, IComparator
    {
        public int Compare(Java.Lang.Object lhs, Java.Lang.Object rhs)
        {
            var left = (Size)lhs;
            var right = (Size)rhs;
            return Long.Signum((long)left.Width * left.Height -
                             (long)right.Width * right.Height);
        }
    }
}

/*
 * Generic enum helpers: listing every value of an enum type and testing whether a value is a
 * declared member.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUALARA.Mobile.App.Data.Local.Extensions
{
    public static class EnumEx
    {
        public static IEnumerable<TSource> GetValues<TSource>() where TSource : Enum =>
            Enum.GetValues(typeof(TSource)).Cast<TSource>();

        /// <summary>
        /// Returns false for a number cast to the enum that matches no declared member.
        /// </summary>
        public static bool IsDefined<TSource>(this TSource source) where TSource : Enum =>
            Enum.IsDefined(typeof(TSource), source);
    }
}

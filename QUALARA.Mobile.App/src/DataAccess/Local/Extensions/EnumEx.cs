namespace QUALARA.Mobile.App.DataAccess.Local.Extensions
{
    public static class EnumEx
    {
        /// <summary>
        /// Gets the values.
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<TSource> GetValues<TSource>()
            where TSource : Enum
        {
            // This returns every declared member, in the order Enum.GetValues yields them.
            return Enum.GetValues(typeof(TSource)).Cast<TSource>();
        }

        /// <summary>
        /// Determines whether the specified source is defined.
        /// </summary>
        /// <typeparam name="TSource">The type of the t source.</typeparam>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        public static bool IsDefined<TSource>(this TSource source)
            where TSource : Enum
        {
            // This is true only for values that match a named member of TSource.
            return Enum.IsDefined(typeof(TSource), source);
        }
    }
}

/*
 * Extension methods wrap a read-only list or any other sequence in a new ResultSet by passing it
 * to that type's constructor.
 */
using System.Collections.Generic;

namespace QUALARA.Fennozo.Globals
{
    public static class ResultSetEx
    {
        /// <summary>
        /// Calls on lists and arrays bind here, as the more specific overload.
        /// </summary>
        public static ResultSet<T> ToResultSet<T>(this IReadOnlyList<T> values)
        {
            return new ResultSet<T>(values);
        }

        public static ResultSet<T> ToResultSet<T>(this IEnumerable<T> values)
        {
            return new ResultSet<T>(values);
        }
    }
}

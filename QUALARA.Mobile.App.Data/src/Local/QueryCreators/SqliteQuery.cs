/*
 * Pairs SQL text with its positional arguments; both must be non-null and neither property can be
 * reassigned.
 */
using System;

namespace QUALARA.Mobile.App.Data.Local.QueryCreators
{
    public class SqliteQuery
    {
        public SqliteQuery(string query, object[] args)
        {
            Query = query ?? throw new ArgumentNullException(nameof(query));
            Args = args ?? throw new ArgumentNullException(nameof(args));
        }

        public string Query { get; }

        public object[] Args { get; }
    }
}

/*
 * Builds a parameterised SQLite query that lists distinct vehicle rows, with their start and end
 * years and months, for one make, model, body style, vehicle type and region, newest start year
 * first. The instance fixes how many body style info ids every query takes. GetQuery checks its
 * input, assembles the SQL from optional fragments, and fills an argument array in placeholder
 * order. SqliteQuery carries the SQL text and its arguments together.
 */
using QUALARA.Mobile.App.DataAccess.Local.Extensions;
using QUALARA.Fennozo.Globals.Enums;

namespace QUALARA.Mobile.App.DataAccess.Local.QueryCreators
{
    public class GetModelYearMonths
    {
        /// <summary>
        /// Number of ? placeholders in the IN list; every call must pass exactly this many body
        /// style info ids.
        /// </summary>
        private readonly int bodyStyleInfoCount;

        public GetModelYearMonths(int bodyStyleInfoCount)
        {
            this.bodyStyleInfoCount = bodyStyleInfoCount;
        }

        /// <summary>
        /// Gets the model years query.
        /// </summary>
        /// <param name="make_id">The make_id.</param>
        /// <param name="model_id">The model_id.</param>
        /// <param name="model_info_id">The model_info_id.</param>
        /// <param name="extra_model_info_id">The extra_model_info_id.</param>
        /// <param name="bodystyle_id">The bodystyle_id.</param>
        /// <param name="bodystyle_info_ids"></param>
        /// <param name="roof_info_type_id"></param>
        /// <param name="vehicleType">Type of the vehicle.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// vehicleType
        /// or
        /// bodystyle_info_ids - must equal to the length of bodyStyleInfoCount
        /// </exception>
        /// <exception cref="System.ArgumentNullException">
        /// bodystyle_info_ids
        /// </exception>
        public SqliteQuery GetQuery(
            uint make_id,
            uint model_id,
            uint model_info_id,
            uint extra_model_info_id,
            uint bodystyle_id,
            IEnumerable<uint> bodystyle_info_ids,
            uint? roof_info_type_id,
            VehicleType vehicleType,
            DBRegion region,
            bool useDisplayMake)
        {
            if (!vehicleType.IsDefined())
            {
                throw new ArgumentOutOfRangeException(nameof(vehicleType));
            }

            if (bodystyle_info_ids == null)
            {
                throw new ArgumentNullException(nameof(bodystyle_info_ids));
            }

            // The sequence is counted here and enumerated again when the arguments are built, so
            // it must yield the same ids both times.
            if (bodystyle_info_ids.Count() != bodyStyleInfoCount)
            {
                throw new ArgumentOutOfRangeException(
                    nameof(bodystyle_info_ids),
                    "must equal to the length of bodyStyleInfoCount ");
            }

            // With display makes the make id is bound twice, once for make_id and once for
            // display_make_id, which is why the iterator yields it twice.
            var makeIdParam = useDisplayMake ? "((v.make_id = ?) OR v.display_make_id = ?)" : "v.make_id = ?";
            // For a count of 3 this gives "?,?,?".
            var bodyInfos = string.Join(",", Enumerable.Repeat("?", bodyStyleInfoCount));
            // The roof filter and its argument are added only when a roof type id is given; the
            // trailing space keeps it apart from the next AND.
            var roofType = roof_info_type_id.HasValue ? "AND v.roof_info_type_id = ? " : string.Empty;

            string query;

            query = $@"
                SELECT DISTINCT v.id, v.graphic_id, v.rec_id, ystart.year AS start, yend.year AS end, v.month_start_id, v.month_end_id
                FROM vehicles v
                INNER JOIN years AS ystart ON ystart.id = v.year_start_id
                INNER JOIN years AS yend ON yend.id = v.year_end_id
                WHERE {makeIdParam}
                AND v.model_id = ?
                AND v.model_info_id = ?
                AND v.extra_model_info_id = ?
                AND v.body_style_id = ?
                AND v.body_style_info_id in ({bodyInfos})
                {roofType}
                AND v.vehicle_type = ?
                AND v.region_id = ?
                ORDER BY ystart.year DESC";

            var param = ArgsEnumerable().ToArray();
            return new SqliteQuery(query, param);

            // Yields arguments in the exact order of the ? marks in the query, so adding or moving
            // a filter needs the same change here. Example: with display make on, 2 body infos and
            // a roof type, it gives 2 make, 4 model and body style, 2 body info, 1 roof, and 2
            // type and region values, 11 in all.
            IEnumerable<object> ArgsEnumerable()
            {
                if (useDisplayMake)
                {
                    yield return make_id;
                }

                yield return make_id;
                yield return model_id;
                yield return model_info_id;
                yield return extra_model_info_id;
                yield return bodystyle_id;

                foreach (var id in bodystyle_info_ids)
                {
                    yield return id;
                }

                if (roof_info_type_id.HasValue)
                {
                    // HasValue was checked, so boxing this uint? gives a boxed uint rather than
                    // null.
                    yield return roof_info_type_id;
                }

                yield return vehicleType;
                yield return region;
            }
        }
    }

    public class SqliteQuery
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SqliteQuery" /> class.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <param name="args">The args.</param>
        /// <exception cref="System.ArgumentNullException">
        /// query
        /// or
        /// args
        /// </exception>
        public SqliteQuery(string query, object[] args)
        {
            // Both parts are required; a null query or argument array throws at construction.
            this.Query = query ?? throw new ArgumentNullException(nameof(query));
            this.Args = args ?? throw new ArgumentNullException(nameof(args));
        }

        /// <summary>
        /// Gets the query.
        /// </summary>
        public string Query { get; }

        /// <summary>
        /// Gets the arguments.
        /// </summary>
        public object[] Args { get; }
    }
}

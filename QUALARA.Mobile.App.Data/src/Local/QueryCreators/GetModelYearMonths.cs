/*
 * Builds a parameterised SQLite query listing the distinct year ranges (start and end year text
 * plus month ids) of vehicles matching a full make, model and body selection, newest start year
 * first. The constructor fixes how many body style info ids each query takes, so the IN list gets
 * that many placeholders. GetQuery checks the input against that count, then emits the arguments
 * in the same order as the placeholders, and wraps text and arguments in a SqliteQuery.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUALARA.Mobile.App.Data.Local.Extensions;

namespace QUALARA.Mobile.App.Data.Local.QueryCreators
{
    using Enums = QUALARA.Fennozo.Globals.Enums;

    public class GetModelYearMonths
    {
        private readonly int bodyStyleInfoCount;

        public GetModelYearMonths(int bodyStyleInfoCount)
        {
            this.bodyStyleInfoCount = bodyStyleInfoCount;
        }

        public SqliteQuery GetQuery(
            uint make_id,
            uint model_id,
            uint model_info_id,
            uint extra_model_info_id,
            uint bodystyle_id,
            IEnumerable<uint> bodystyle_info_ids,
            uint? roof_info_type_id,
            Enums.VehicleType vehicleType,
            Enums.DBRegion region,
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

            // Count enumerates the sequence; a different length would leave placeholders and
            // arguments out of step, so it is rejected.
            if (bodystyle_info_ids.Count() != bodyStyleInfoCount)
            {
                throw new ArgumentOutOfRangeException(nameof(bodystyle_info_ids), "must equal to the length of bodyStyleInfoCount ");
            }

            // With the display make, one make id is tested against both make_id and
            // display_make_id, so GetArguments yields it twice.
            var makeClause = useDisplayMake ? "((v.make_id = ?) OR v.display_make_id = ?)" : "v.make_id = ?";

            // One "?" per expected id, comma-separated; a count of 3 gives "?,?,?".
            var bodyStyleInfoParamClause = EnumerableEx.StringJoin(
                Enumerable.Repeat("?", bodyStyleInfoCount),
                ",");

            // A null roof type id means no roof filter and no matching argument.
            var roofTypeClause = roof_info_type_id != null ? "AND v.roof_info_type_id = ? " : string.Empty;

            return new SqliteQuery(
                $@"
                SELECT DISTINCT v.id, v.graphic_id, v.rec_id, ystart.year AS start, yend.year AS end, v.month_start_id, v.month_end_id
                FROM vehicles v
                INNER JOIN years AS ystart ON ystart.id = v.year_start_id
                INNER JOIN years AS yend ON yend.id = v.year_end_id
                WHERE {makeClause}
                AND v.model_id = ?
                AND v.model_info_id = ?
                AND v.extra_model_info_id = ?
                AND v.body_style_id = ?
                AND v.body_style_info_id in ({bodyStyleInfoParamClause})
                {roofTypeClause}
                AND v.vehicle_type = ?
                AND v.region_id = ?
                ORDER BY ystart.year DESC",
                GetArguments().ToArray());

            // Yields values in exactly the order of the "?" placeholders in the SQL above;
            // changing the order on one side alone misbinds every later value.
            IEnumerable<object> GetArguments()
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

                foreach (var i in bodystyle_info_ids)
                {
                    yield return i;
                }

                if (roof_info_type_id != null)
                {
                    yield return roof_info_type_id;
                }

                yield return vehicleType;
                yield return region;
            }
        }
    }
}

/*
 * Tests the repository against an in-memory SQLite database built from the EF context.
 * CreateContext makes the tables with EnsureCreated and then defines two views over them.
 * CreateRepository passes projections of those views into the repository's longer constructor. The
 * third test instead uses the constructor that takes only the context, and defines the selection
 * view that query needs itself.
 */
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Qualara.NorlaTo.Dal;
using Qualara.NorlaTo.Dal.DbModels;
using Qualara.NorlaTo.Dal.Repository;
using Xunit;

namespace QUALARA.Tests.Dal
{
    public class NorlaToRepositoryTests
    {
        // An in-memory database made through the context; the views it maps are not tables, so
        // EnsureCreated leaves them out and the test defines them over the tables.
        private static qualara_selectionContext CreateContext()
        {
            // A ":memory:" database lasts only as long as its connection. The connection is opened
            // here and handed to UseSqlite already open, so the schema and rows survive across
            // EnsureCreated, the raw SQL and the later queries.
            var connection = new SqliteConnection("Data Source=:memory:");
            connection.Open();
            var context = new qualara_selectionContext(new DbContextOptionsBuilder<qualara_selectionContext>().UseSqlite(connection).Options);
            context.Database.EnsureCreated();
            // The aliases rename cross_link's rec_id and dat_nr to the VehicleRecordId and
            // DatNumber names the mapped view expects.
            context.Database.ExecuteSqlRaw("CREATE VIEW OemNumberView AS SELECT rec_id AS VehicleRecordId, dat_nr AS DatNumber FROM cross_link");
            context.Database.ExecuteSqlRaw("CREATE VIEW DatabaseHistoryView AS SELECT id AS Id, label AS ReleaseName FROM version_history");
            return context;
        }

        private static NorlaToRepository CreateRepository(qualara_selectionContext context)
        {
            // Only the second and sixth query arguments are supplied, each copying view rows into
            // the Dao types; the other arguments are null.
            return new NorlaToRepository(context, null,
                context.OemNumberView.Select(v => new Qualara.NorlaTo.Dal.Dao.OemNumberView { VehicleRecordId = v.VehicleRecordId, DatNumber = v.DatNumber }),
                null, null, null,
                context.DatabaseHistoryView.Select(v => new Qualara.NorlaTo.Dal.Dao.DatabaseHistoryView { Id = v.Id, ReleaseName = v.ReleaseName }));
        }

        [Fact]
        public async Task OemIdFindsEveryRecordWithExactlyThatNumber()
        {
            using var context = CreateContext();
            // "OEM-70" begins with "OEM-7", so its exclusion from the result shows the lookup
            // matches the whole value, not a prefix.
            context.CrossLink.AddRange(new CrossLink { Id = 1, RecId = 100, DatNr = "OEM-7" },
                                       new CrossLink { Id = 2, RecId = 101, DatNr = "OEM-7" },
                                       new CrossLink { Id = 3, RecId = 102, DatNr = "OEM-70" });
            context.SaveChanges();

            var recordIds = await CreateRepository(context).GetVehicleRecordIdsByOemId("OEM-7");

            // The IDs are sorted before comparing, so the test does not depend on the order the
            // repository returns them.
            Assert.Equal(new long[] { 100, 101 }, recordIds.OrderBy(id => id));
        }

        [Fact]
        public async Task LatestReleaseIsTheOneWithTheHighestId()
        {
            using var context = CreateContext();
            // Labels are deliberately out of step with ids. Id 3 carries "2024.2", while "2024.9"
            // sorts higher as text and is inserted last. The expected "2024.2" therefore shows the
            // choice follows the highest Id.
            context.VersionHistory.AddRange(new VersionHistory { Id = 1, Label = "2023.1" },
                                            new VersionHistory { Id = 3, Label = "2024.2" },
                                            new VersionHistory { Id = 2, Label = "2024.9" });
            context.SaveChanges();

            Assert.Equal("2024.2", await CreateRepository(context).GetLatestDatabaseReleaseName());
        }

        [Fact]
        public async Task MakesListedThroughThePublicConstructorAreThoseOfTheTypeAndRegion()
        {
            using var context = CreateContext();
            // The view joins each vehicle to its make and exposes the columns under Make_ and
            // Vehicle_ prefixed names.
            context.Database.ExecuteSqlRaw("CREATE VIEW QualaraVehicleSelectionView AS SELECT m.id AS Make_Id, m.make AS Make_Make, " +
                "v.vehicle_type AS Vehicle_VehicleType, v.region_id AS Vehicle_RegionId FROM vehicles v JOIN makes m ON m.id = v.make_id");
            context.Makes.AddRange(new Makes { Id = 1, Make = "Volvo" }, new Makes { Id = 2, Make = "Audi" }, new Makes { Id = 3, Make = "Scania" });
            // Volvo has two rows with type 1 and region 2, Audi has type 1 in region 1, and Scania
            // has type 2 in region 2. The expected single "Volvo" means only Volvo matches the
            // requested type and region, and that it is listed once despite two matching vehicles.
            context.Vehicles.AddRange(new Vehicles { Id = 1, MakeId = 1, VehicleType = 1, RegionId = 2 },
                                      new Vehicles { Id = 2, MakeId = 1, VehicleType = 1, RegionId = 2 },
                                      new Vehicles { Id = 3, MakeId = 2, VehicleType = 1, RegionId = 1 },
                                      new Vehicles { Id = 4, MakeId = 3, VehicleType = 2, RegionId = 2 });
            context.SaveChanges();

            var makes = await new NorlaToRepository(context).GetMakes(VehicleType.VEHICLE_TYPE_CAR, DatabaseRegion.DB_REGION_EU);

            Assert.Equal(new[] { "Volvo" }, makes.Select(make => make.Name));
        }
    }
}

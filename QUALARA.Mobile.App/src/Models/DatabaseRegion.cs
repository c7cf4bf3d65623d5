/*
 * Pairs a DBRegion with a display name and offers the five supported regions for a picker. It also
 * gives full localised names and short fixed abbreviations for each region.
 */
using System.Collections.Generic;
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Fennozo.Resources.Mobile;

namespace QUALARA.Mobile.App.Models
{
    /// <summary>
    /// A database region entry for the settings picker, built like LaunchViewMode: an instance made
    /// with the parameterless constructor carries the list of regions. The static helpers give a
    /// region's display names; NONE and unknown values give an empty string.
    /// </summary>
    public class DatabaseRegion
    {
        private List<DatabaseRegion> _databaseRegionList;

        public DBRegion Region { get; set; }
        public string DatabaseRegionName { get; set; }

        /// <summary>
        /// Built on first read in the order USA, EU, Pacific, RSA, UK, with names localised at that
        /// moment. A later language change keeps the old names until the list is set to null and
        /// read again.
        /// </summary>
        public List<DatabaseRegion> DatabaseRegionList
        {
            get
            {
                if (_databaseRegionList == null)
                {
                    _databaseRegionList = new List<DatabaseRegion>();
                    foreach (DBRegion region in new[] { DBRegion.DB_REGION_USA, DBRegion.DB_REGION_EU, DBRegion.DB_REGION_PACIFIC, DBRegion.DB_REGION_RSA, DBRegion.DB_REGION_UK })
                    {
                        // Entries use the two-argument constructor; each entry's own list is built
                        // only if it is read.
                        _databaseRegionList.Add(new DatabaseRegion(region, localisedDBRegion(region)));
                    }
                }

                return _databaseRegionList;
            }
            set => _databaseRegionList = value;
        }

        /// <summary>
        /// Leaves Region at its default value and the name null, so ToString returns null for an
        /// instance that only holds the list.
        /// </summary>
        public DatabaseRegion()
        {
        }

        public DatabaseRegion(DBRegion region, string name)
        {
            this.Region = region;
            this.DatabaseRegionName = name;
        }

        public override string ToString()
        {
            return DatabaseRegionName;
        }

        public static string localisedDBRegion(DBRegion region)
        {
            switch (region)
            {
                case DBRegion.DB_REGION_USA: return ResourceMobile.DBREGION_USA;
                case DBRegion.DB_REGION_EU: return ResourceMobile.DBREGION_EU;
                case DBRegion.DB_REGION_PACIFIC: return ResourceMobile.DBREGION_PAC;
                case DBRegion.DB_REGION_RSA: return ResourceMobile.DBREGION_RSA;
                case DBRegion.DB_REGION_UK: return ResourceMobile.DBREGION_UK;
                default: return string.Empty;
            }
        }

        /// <summary>
        /// The abbreviations are fixed text, not resources, so they read the same in every
        /// language.
        /// </summary>
        public static string abbreviatedDBRegion(DBRegion region)
        {
            switch (region)
            {
                case DBRegion.DB_REGION_USA: return "USA";
                case DBRegion.DB_REGION_EU: return "EU";
                case DBRegion.DB_REGION_PACIFIC: return "PAC";
                case DBRegion.DB_REGION_RSA: return "RSA";
                case DBRegion.DB_REGION_UK: return "UK";
                default: return string.Empty;
            }
        }
    }
}

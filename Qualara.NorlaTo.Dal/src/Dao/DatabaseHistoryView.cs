namespace Qualara.NorlaTo.Dal.Dao
{
    /// <summary>
    /// The release history view, small version for making a list box in  Filter window
    /// </summary>
    internal sealed class DatabaseHistoryView
    {
        /// <summary>
        /// Release id, kept with the name so the selected item can be matched back to its row.
        /// </summary>
        internal long Id { get; set; }

        internal string ReleaseName
        {
            get; set;
        } = string.Empty;
    }
}

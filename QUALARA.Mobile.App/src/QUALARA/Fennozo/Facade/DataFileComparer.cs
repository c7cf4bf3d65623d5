namespace QUALARA.Fennozo.Facade;

/// <summary>
/// Data file comparer.
/// </summary>
public class DataFileComparer : IEqualityComparer<DataFile>
{
    /// <summary>
    /// Compare if files are equal.
    /// </summary>
    /// <param name="x">Data file x.</param>
    /// <param name="y">Data file y.</param>
    /// <returns>True when files are equal based on filename (filname and extension wil be used).</returns>
    public bool Equals(DataFile? x, DataFile? y)
    {
        // This also covers the case where both are null, which counts as equal.
        if (ReferenceEquals(x, y))
        {
            return true;
        }

        if (x == null || y == null)
        {
            return false;
        }

        // The ordinal, case-sensitive match means "A.dat" and "a.dat" are different files, while
        // the same name in two folders counts as one file.
        return x.FileName == y.FileName;
    }

    /// <summary>
    /// Get HashCode.
    /// </summary>
    /// <param name="obj">The datafile.</param>
    /// <returns>The hashcode.</returns>
    public int GetHashCode(DataFile? obj)
    {
        if (obj == null)
        {
            return 0;
        }

        // The hash is taken from FileName only, matching Equals, so equal files always hash alike
        // in sets and Distinct/Except.
        return obj.FileName != null ? obj.FileName.GetHashCode() : 0;
    }
}

namespace QUALARA.Fennozo.Facade;

using System.IO;

/// <summary>
/// Container for datafiles.
/// </summary>
public class DataFile
{
    /// <summary>
    /// Container for data files.
    /// </summary>
    /// <param name="filePath">The file path.</param>
    public DataFile(string filePath)
    {
        // The path is stored as given; it is not validated and may be relative.
        this._filePath = filePath;
    }

    // private variable
    private readonly string _filePath;

    /// <summary>
    /// Get the filename.
    /// </summary>
    public string FileName
    {
        get
        {
            // Only the last path segment is returned, so two files in different folders with the
            // same name give the same FileName.
            return Path.GetFileName(this._filePath);
        }
    }

    /// <summary>
    /// Get the file path.
    /// </summary>
    /// <returns>The file path.</returns>
    public string GetFilePath()
    {
        return this._filePath;
    }
}

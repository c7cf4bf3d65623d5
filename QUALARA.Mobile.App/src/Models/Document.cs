namespace QUALARA.Mobile.App.Models
{
    /// <summary>
    /// A document file to show in the document viewer: its title, path and size in bytes.
    /// </summary>
    public class Document
    {
        public string Title { get; }
        public string FilePath { get; }
        public long FileSize { get; }

        public Document(string filePath) : this(null, filePath, 0) { }

        public Document(string filePath, long fileSize) : this(null, filePath, fileSize) { }

        public Document(string title, string filePath) : this(title, filePath, 0) { }

        public Document(string title, string filePath, long fileSize)
        {
            Title = title;
            FilePath = filePath;
            FileSize = fileSize;
        }

        public override string ToString()
        {
            return $"{Title} {FilePath} ({FileSize} bytes)";
        }
    }
}

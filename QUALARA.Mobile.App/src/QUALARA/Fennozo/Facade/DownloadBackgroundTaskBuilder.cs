namespace QUALARA.Fennozo.Facade;

/// <summary>
/// Download background task builder.
/// </summary>
/// <typeparam name="TDownloadBackgroundTask">Download background task.</typeparam>
/// <typeparam name="TDownloadBackgroundTaskBuilder">Download background task builder.</typeparam>
public abstract class DownloadBackgroundTaskBuilder<TDownloadBackgroundTask, TDownloadBackgroundTaskBuilder>
    where TDownloadBackgroundTask : IDownloadBackgroundTask
    where TDownloadBackgroundTaskBuilder : DownloadBackgroundTaskBuilder<TDownloadBackgroundTask, TDownloadBackgroundTaskBuilder>
{
    // Download Background Task builder.
    private TDownloadBackgroundTaskBuilder _instance;

    // Urls to download.
    protected string[]? _urls;

    /// <summary>
    /// Download background task builder.
    /// </summary>
    public DownloadBackgroundTaskBuilder()
    {
         // The cast follows the self-referencing constraint, so each derived builder must pass its
         // own type as the second argument or this throws InvalidCastException.
         this._instance = (TDownloadBackgroundTaskBuilder)this;
    }

    /// <summary>
    /// Build the Download Background TAsk.
    /// </summary>
    /// <returns>Downlaod Background Task.</returns>
    public abstract TDownloadBackgroundTask Build();

    /// <summary>
    /// Set the download files.
    /// </summary>
    /// <param name="urls">Array of urls from which files will be downloaded.</param>
    /// <returns>Instance of downdload background task builder.</returns>
    public TDownloadBackgroundTaskBuilder SetDownloadFiles(string[] urls)
    {
        // The array is stored by reference, so later changes to it by the caller show up in Build;
        // a second call replaces the earlier URLs.
        this._urls = urls;
        // Returning the derived type lets calls chain into the subclass's own setters without a
        // cast.
        return this._instance;
    }
}

/*
 * Base for fluent builders of download background tasks: its setters return the concrete builder
 * type, so calls can be chained before the subclass's Build.
 */
namespace QUALARA.Fennozo.Facade
{
	public abstract class DownloadBackgroundTaskBuilder<TDownloadBackgroundTask, 
														TDownloadBackgroundTaskBuilder> 
		where TDownloadBackgroundTask : IDownloadBackgroundTask
		where TDownloadBackgroundTaskBuilder : DownloadBackgroundTaskBuilder<TDownloadBackgroundTask,TDownloadBackgroundTaskBuilder>
	{
		private TDownloadBackgroundTaskBuilder _instance;
		protected string[] _urls;
		
		public DownloadBackgroundTaskBuilder()
		{
			// The generic constraint does not guarantee this cast; a subclass that names another
			// builder type as the second parameter gets InvalidCastException here.
			_instance = (TDownloadBackgroundTaskBuilder)this;
		}

		public TDownloadBackgroundTaskBuilder SetDownloadFiles(string[] urls)
		{
			_urls = urls;
			return _instance;
		}

		public abstract TDownloadBackgroundTask Build();
	}
}

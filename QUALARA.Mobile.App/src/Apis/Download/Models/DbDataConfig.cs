namespace QUALARA.Mobile.App.Apis.Download.Models
{
	/// <summary>
	/// Database data config.
	/// </summary>
	class DbDataConfig : IDataConfig
	{
		/// <summary>
		/// Gets or sets the data release.
		/// </summary>
		/// <value>The data release.</value>
		public string DataRelease { get; set; }

		/// <summary>
		/// Gets or sets the latest database.
		/// </summary>
		/// <value>The latest database.</value>
		public string LatestDatabase { get; set; }

		/// <summary>
		/// Gets or sets the name of the release file.
		/// </summary>
		/// <value>The name of the release file.</value>
		public string ReleaseFileName { get; set; }

		/// <summary>
		/// Gets or sets the size of the release file.
		/// </summary>
		/// <value>The size of the release file.</value>
		public ulong ReleaseFileSize { get; set; }

		/// <summary>
		/// Gets or sets the first update.
		/// </summary>
		/// <value>The first update.</value>
		public string FirstUpdate { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="T:Models.DbDataConfig"/> final update.
		/// </summary>
		/// <value><c>true</c> if final update; otherwise, <c>false</c>.</value>
		public bool FinalUpdate { get; set; }
	}
}

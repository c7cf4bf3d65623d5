/*
 * Unpacks a ZIP file into an existing folder and flattens its folder structure. Each entry with a
 * name is written straight into the destination under that file name, overwriting any file already
 * there. The full paths that were written are returned in archive order.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace QUALARA.Fennozo.Facade
{
	public class Extract
	{
		private ILogger _logger = LogManager.GetCurrentClassLogger();
		public Extract()
		{
			_logger.Info(Constants.INITIALISING_NEW_INSTANCE);
		}

		public IEnumerable<string> ExtractFromDataFile(string fileToExtract, string destination)
		{
			IList<string> arrFiles = null;
			// All checks run before the archive is opened, so bad input throws and nothing is
			// extracted; whitespace-only values count as missing.
			if (string.IsNullOrWhiteSpace(fileToExtract))
			{
				throw new ArgumentNullException(nameof(fileToExtract));
			}

			if (string.IsNullOrWhiteSpace(destination))
			{
				throw new ArgumentNullException(nameof(destination));
			}

			if (!File.Exists(fileToExtract))
			{
				throw new FileNotFoundException(Constants.FILE_NOT_FOUND, fileToExtract);
			}

			if (!Directory.Exists(destination))
			{
				throw new DirectoryNotFoundException(string.Format(Constants.DIR_NOT_FOUND, destination));
			}

			_logger.Info("Extract archive "+ fileToExtract + " to "+ destination);
			arrFiles = new List<string>();
			using (ZipArchive archive = ZipFile.OpenRead(fileToExtract))
			{
				_logger.Info(Constants.OPEN_ZIP_ARCHIVE, fileToExtract);
				if (archive.Entries.Count == 0)
				{
					_logger.Warn(Constants.NO_ENTRIES_FOUND_EMPTY_ZIP_ARCHIVE);
				}
				foreach (ZipArchiveEntry entry in archive.Entries)
				{
					// Directory entries have an empty Name and are skipped; same-named entries
					// from different folders overwrite each other, and the last one wins.
					if (string.IsNullOrEmpty(entry.Name))
					{
						continue;
					}

					string filePath = Path.Combine(destination, entry.Name);

					_logger.Info(Constants.EXTRACTING_ZIP_ARCHIVE, entry.Name, destination);
					entry.ExtractToFile(filePath, true);

					arrFiles.Add(filePath);
				}
			}
			return arrFiles;
		}
	}
}

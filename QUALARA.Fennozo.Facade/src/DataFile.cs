/*
 * Wraps one file path and exposes its last segment as FileName, the key DataFileComparer compares
 * on.
 */
using System.IO;

namespace QUALARA.Fennozo.Facade
{
	public class DataFile
	{
		private readonly string _filePath;

		public DataFile(string filePath)
		{
			_filePath = filePath;
		}

		public string FileName
		{
			get
			{
				return Path.GetFileName(_filePath);
			}
		}

		public string GetFilePath()
		{
			return _filePath;
		}
	}
}

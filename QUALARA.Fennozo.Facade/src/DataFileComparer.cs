using System.Collections.Generic;

namespace QUALARA.Fennozo.Facade
{
	/// <summary>
	/// Lets set operations such as Except and Distinct match files across different folders by name
	/// alone. Comparison is ordinal and case-sensitive.
	/// </summary>
	public class DataFileComparer : IEqualityComparer<DataFile>
	{
		// DataFiles are equal if their file names are equal. 
		public bool Equals(DataFile x, DataFile y)
		{
			// Check whether the compared objects reference the same data. 
			if (ReferenceEquals(x, y))
				return true;

			// Check whether any of the compared objects is null.
			if (x == null || y == null) return false;

			// Check whether the DataFiles' propertiess are equal.
			return x.FileName == y.FileName;
		}
		// If Equals() returns true for a pair of objects  
		// then GetHashCode() must return the same value for these objects.

		public int GetHashCode(DataFile obj)
		{
			//Check whether the object is null
			if (obj == null) return 0;

			//Get hash code for the FileName property if it is not null.
			int hashFileName = obj.FileName == null ? 0 : obj.FileName.GetHashCode();

			//return hash code
			return hashFileName;
		}
	}
}

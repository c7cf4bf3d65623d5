/*
 * Mutable pairing of a numeric ID with a name. The constructors set any subset of the two, so an
 * unset ID stays zero and an unset name stays null.
 */
namespace QUALARA.Fennozo.Globals
{
	using System.Linq.Expressions;

	public sealed class BodyStyle
	{
		public BodyStyle()
		{
		}

		public BodyStyle(string bodyStyleName)
		{
			BodyStyleName = bodyStyleName;
		}

		public BodyStyle(uint bodyStyleID, string bodyStyleName)
		{
			BodyStyleID = bodyStyleID;
			BodyStyleName = bodyStyleName;
		}

		public uint BodyStyleID {
			get;
			set;
		}

		public string BodyStyleName {
			get;
			set;
		}

		public override string ToString()
		{
			// Returns null when no name was ever set.
			return BodyStyleName;
		}
	}
}

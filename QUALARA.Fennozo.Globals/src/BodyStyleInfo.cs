/*
 * Mutable pairing of a numeric ID with a name, held in explicit backing fields. The four
 * constructors cover every combination of the two values, and the properties read and write those
 * same fields.
 */
namespace QUALARA.Fennozo.Globals
{
	using System.Linq.Expressions;

	public sealed class BodyStyleInfo
	{
		#region Fields

		private uint _bodyStyleInfoID;

		private string _bodyStyleInfoName;

		#endregion

		#region Constructors and Destructors

		public BodyStyleInfo()
		{
		}

		/// <summary>
		/// The name stays null here, so ToString returns null until the name is set.
		/// </summary>
		public BodyStyleInfo(uint bodyStyleInfoID)
		{
			_bodyStyleInfoID = bodyStyleInfoID;
		}

		public BodyStyleInfo(string bodyStyleInfoName)
		{
			_bodyStyleInfoName = bodyStyleInfoName;
		}

		public BodyStyleInfo(uint bodyStyleInfoID, string bodyStyleInfoName)
		{
			_bodyStyleInfoID = bodyStyleInfoID;
			_bodyStyleInfoName = bodyStyleInfoName;
		}

		#endregion

		#region Public Properties

		public uint BodyStyleInfoID {
			get {
				return _bodyStyleInfoID;
			}

			set {
				_bodyStyleInfoID = value;
			}
		}

		public string BodyStyleInfoName {
			get {
				return _bodyStyleInfoName;
			}

			set {
				_bodyStyleInfoName = value;
			}
		}

		#endregion

		#region Public Methods and Operators

		public override string ToString()
		{
			// Only the name is returned; the ID plays no part.
			return _bodyStyleInfoName;
		}
		#endregion
	}
}

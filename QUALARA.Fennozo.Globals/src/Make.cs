/*
 * Carries a make's ID, name, code and logo string; each constructor sets a subset, leaving the
 * rest at 0 or null, and ToString returns the name.
 */
namespace QUALARA.Fennozo.Globals
{
    public sealed class Make
    {
        public uint MakeID { get; set; }

        public string MakeName { get; set; }

        public string MakeCode { get; set; }

        public string MakeLogo { get; set; }

        public Make()
        {
        }

        public Make(string makeName)
        {
            MakeName = makeName;
        }

        public Make(uint makeID, string makeName, string makeLogo)
        {
            MakeID = makeID;
            MakeName = makeName;
            MakeLogo = makeLogo;
        }

        /// <summary>
        /// The only constructor that sets MakeCode; the three-argument one leaves it null.
        /// </summary>
        public Make(uint makeID, string makeName, string makeCode, string makeLogo)
        {
            MakeID = makeID;
            MakeName = makeName;
            MakeCode = makeCode;
            MakeLogo = makeLogo;
        }

        public override string ToString()
        {
            return MakeName;
        }
    }
}

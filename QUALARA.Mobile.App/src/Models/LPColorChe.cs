using System.Collections.Generic;
using QUALARA.Fennozo.Globals.Enums;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.Models
{
    /// <summary>
    /// A colour of Swiss plates (the colour tells the vehicle kind) with the plate's colours; an
    /// instance built with the parameterless constructor also carries the list of them.
    /// </summary>
    public class LPColorChe
    {
        private readonly List<LPColorChe> _licensePlateCheColorList = new List<LPColorChe>();

        public CheColorCode LpCheColorCode { get; }
        public string LpCheColorName { get; }
        public Color LpBackgroundcolor { get; }
        public Color LpTextColor { get; }
        public List<LPColorChe> LicensePlateCheColorList => _licensePlateCheColorList;

        public LPColorChe()
        {
            _licensePlateCheColorList.Add(new LPColorChe(CheColorCode.WHITE, nameof(CheColorCode.WHITE), Color.White, Color.Black));
            _licensePlateCheColorList.Add(new LPColorChe(CheColorCode.GREEN, nameof(CheColorCode.GREEN), Color.Green, Color.White));
            _licensePlateCheColorList.Add(new LPColorChe(CheColorCode.BLUE, nameof(CheColorCode.BLUE), Color.Blue, Color.White));
        }

        public LPColorChe(CheColorCode code, string name, Color backgroundColor, Color textColor)
        {
            LpCheColorCode = code;
            LpCheColorName = name;
            LpBackgroundcolor = backgroundColor;
            LpTextColor = textColor;
        }

        public override string ToString() => LpCheColorName;
    }
}

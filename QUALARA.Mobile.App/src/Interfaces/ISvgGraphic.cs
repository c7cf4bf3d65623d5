/*
 * Contract for a graphics engine that reads a multi-platform file, takes vehicle, registration and
 * language data, and exports SVG text and photo data. Most setters return an int, and GetLastError
 * also gives an int, while allocation and disposal report a bool.
 */
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Interfaces
{
    /// <summary>
    /// The rescue-sheet graphics engine as the vehicle graphic page uses it (implemented by SvgGraphic).
    /// </summary>
    public interface ISvgGraphic
    {
        bool AllocateSvgEngine();
        bool DisposeSvgEngine();
        Task<int> ExportQualaraPhotoFileData();
        /// <summary>
        /// Viewport and viewBox sizes are passed separately, as SVG defines them, so the drawing's
        /// own coordinate space can differ from its displayed size.
        /// </summary>
        Task<string> ExportSvgBuffer(double vpWidth, double vpHeight, double vbWidth, double vbHeight, string safetyComponents, string svgTitle, string svgDesc, uint svgBuf);
        uint GetQualaraPhotoBufferSize();
        int GetLastError();
        bool HasQualaraPhotos();
        /// <summary>
        /// Region, locale and mode come from the Fennozo Globals enums. The five trailing flags
        /// select full SVG, header, footer, and the inlining of images and of SVG.
        /// </summary>
        int InitDefaultValues(QUALARA.Fennozo.Globals.Enums.DBRegion dbRegion, QUALARA.Fennozo.Globals.Enums.QUALARALocale qualaraLocale, QUALARA.Fennozo.Globals.Enums.QUALARAMode qualaraMode, string tempPath, string vendorLogo, string footerLogo, bool isFullSvg, bool includeQualaraHeader, bool includeQualaraFooter, bool inlineImages, bool inlineSvg);
        /// <summary>
        /// Takes 24 captions: two component-list texts, show and hide pairs for nine buttons, then
        /// four header labels. All are positional, so the argument order must match exactly.
        /// </summary>
        int ParseLanguageSpecificInterfaceStrings(string svgStdCompTxt, string svgOptCompTxt, string svgUiBtnShowRoofCap, string svgUiBtnHideRoofCap, string svgUiBtnShowSideCap, string svgUiBtnHideSideCap, string svgUiBtnShowSeatCap, string svgUiBtnHideSeatCap, string svgUiBtnShowDeacCap, string svgUiBtnHideDeacCap, string svgUiBtnShowInfoCap, string svgUiBtnHideInfoCap, string svgUiBtnShowFireCap, string svgUiBtnHideFireCap, string svgUiBtnShowWaterCap, string svgUiBtnHideWaterCap, string svgUiBtnShowLgndCap, string svgUiBtnHideLgndCap, string svgUiBtnShowRecoveryCap, string svgUiBtnHideRecoveryCap, string svgUiHeaderRegNrCap, string svgUiHeaderFueltypeCap, string svgUiHeaderVinCap, string svgUiHeaderWeightCap);
        Task<int> ReadMultiPlatformFileAsync(string mpfFile);
        int SetVehicleFileInfo(string recId, string qualaraFileNr, string qualaraFileVersion, string dbVersion);
        int SetVehicleRegistrationInfo(string regNr, string fuelType, string weightInKg, bool upTodate);
        int SetQualaraFuelType(string qualaraFT);
        void UseDarkMode(bool useDarkMode);
    }
}

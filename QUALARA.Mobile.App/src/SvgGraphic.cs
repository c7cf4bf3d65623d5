/*
 * Wraps a single SvgEngineApi instance behind ISvgGraphic. AllocateSvgEngine must run before any
 * other call: while no engine exists, each method returns a fallback (-1, 0, an empty string or
 * false) or does nothing. The methods pass their arguments to the matching engine calls and return
 * the engine's integer results. Reading the file and exporting the SVG run on the thread pool
 * through Task.Run. DisposeSvgEngine releases the engine and resets the field, so later calls fall
 * back again.
 */
using System;
using System.Threading.Tasks;

using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.Services;
using QUALARA.SvgParser;

namespace QUALARA.Mobile.App
{
    public class SvgGraphic : ISvgGraphic
    {
        /// <summary>
        /// Null until AllocateSvgEngine succeeds, and null again after DisposeSvgEngine.
        /// </summary>
        SvgEngineApi _svgEngine = null;

        public bool AllocateSvgEngine()
        {
            bool success = false;

            // Calling Allocate again releases the previous engine before creating a new one, so at
            // most one engine is held.
            if (_svgEngine != null)
                _svgEngine.Dispose();
            try
            {
                _svgEngine = new SvgEngineApi();
                // The OEM build type is set on every new engine, right after it is created.
                _svgEngine.Set_BuildType(QUALARABuildType.BT_OEM);
                success = true;
            }
            catch
            {
                success = false;
            }

            return success;
        }

        public bool DisposeSvgEngine()
        {
            var success = false;

            try
            {
                if (_svgEngine != null)
                {
                    _svgEngine.Dispose();
                    // Resetting the field makes a second Dispose call do nothing and sends the
                    // other methods to their fallbacks.
                    _svgEngine = null;
                }

                success = true;
            }
            catch
            {
                success = false;
            }

            return success;
        }

        public Task<int> ExportQualaraPhotoFileData()
        {
            if (_svgEngine != null)
                return Task.FromResult(_svgEngine.Export_QUALARA_Photo_File_Data(string.Empty));

            return Task.FromResult(-1);
        }

        public async Task<string> ExportSvgBuffer(double vpWidth, double vpHeight, double vbWidth, double vbHeight, string safetyComponents, string svgTitle, string svgDesc, uint svgBuf)
        {
            if (_svgEngine == null) return string.Empty;

            string svg = string.Empty;
            // The lambda captures svg, so the string the engine writes through the ref parameter
            // is visible here after the await.
            int res = await Task.Run(() => 
                _svgEngine.Export_SVG_Buffer(ref svg, vpWidth, vpHeight, vbWidth, vbHeight, safetyComponents, svgTitle, svgDesc)
            );

            // Only an engine result of 0 counts as success. Any other code gives an empty string,
            // the same as having no engine.
            return res == 0 ? svg : string.Empty;
        }

        
        public uint GetQualaraPhotoBufferSize()
        {
            if (_svgEngine != null)
                return (uint) _svgEngine.Get_QUALARA_Photo_Buffer_Size();

            return 0;
        }
        
        public int GetLastError()
        {
            if (_svgEngine != null)
                return _svgEngine.Get_Last_Error();

            return 0;
        }

        public bool HasQualaraPhotos()
        {
            // The && skips the engine call when no engine exists.
            return _svgEngine != null && _svgEngine.Has_QUALARA_Photos();
        }

        public int InitDefaultValues(QUALARA.Fennozo.Globals.Enums.DBRegion dbRegion, QUALARA.Fennozo.Globals.Enums.QUALARALocale qualaraLocale, QUALARA.Fennozo.Globals.Enums.QUALARAMode qualaraMode, string tempPath, string vendorLogo, string footerLogo, bool isFullSvg, bool includeQualaraHeader, bool includeQualaraFooter, bool inlineImages, bool inlineSvg)
        {
            if (_svgEngine != null)
            {
                // The text factory is installed before Init_Default_Values and only outside CBT
                // mode. Creating it loads the translation tables for qualaraLocale.
                if( QUALARAFunctions.QualaraActivation.SubscriptionInfo.AppMode != Fennozo.Subscription.Enums.AppMode.CBT )
                    _svgEngine.Set_SVG_Text_Factory(new SvgTextFactory((QUALARALocale)qualaraLocale));

                // The engine's argument order differs from this method: inlineSvg comes before two
                // fixed false flags, and inlineImages is last. The engine has its own region,
                // locale and mode enums with the same numbers as the Globals ones, and takes no
                // vendor logo.
                return _svgEngine.Init_Default_Values((DBRegion)dbRegion, (QUALARALocale)qualaraLocale, (QUALARAMode)qualaraMode, tempPath, footerLogo,
                    isFullSvg, includeQualaraHeader, includeQualaraFooter, inlineSvg, false, false, inlineImages);
            }
            // -1 means no engine was allocated.
            return -1;
        }

        public int ParseLanguageSpecificInterfaceStrings(string svgStdCompTxt, string svgOptCompTxt, string svgUiBtnShowRoofCap, string svgUiBtnHideRoofCap, string svgUiBtnShowSideCap, string svgUiBtnHideSideCap, string svgUiBtnShowSeatCap, string svgUiBtnHideSeatCap, string svgUiBtnShowDeacCap, string svgUiBtnHideDeacCap, string svgUiBtnShowInfoCap, string svgUiBtnHideInfoCap, string svgUiBtnShowFireCap, string svgUiBtnHideFireCap, string svgUiBtnShowWaterCap, string svgUiBtnHideWaterCap, string svgUiBtnShowLgndCap, string svgUiBtnHideLgndCap, string svgUiBtnShowRecoveryCap, string svgUiBtnHideRecoveryCap, string svgUiHeaderRegNrCap, string svgUiHeaderFueltypeCap, string svgUiHeaderVinCap, string svgUiHeaderWeightCap)
        {
            if(_svgEngine != null)
            {
                // All 24 captions are passed in the same order as this method's parameters.
                return _svgEngine.Parse_Language_Specific_Interface_Strings(svgStdCompTxt, svgOptCompTxt, svgUiBtnShowRoofCap,
                    svgUiBtnHideRoofCap, svgUiBtnShowSideCap, svgUiBtnHideSideCap, svgUiBtnShowSeatCap, svgUiBtnHideSeatCap,
                    svgUiBtnShowDeacCap, svgUiBtnHideDeacCap, svgUiBtnShowInfoCap, svgUiBtnHideInfoCap, svgUiBtnShowFireCap,
                    svgUiBtnHideFireCap, svgUiBtnShowWaterCap, svgUiBtnHideWaterCap, svgUiBtnShowLgndCap, svgUiBtnHideLgndCap,
                    svgUiBtnShowRecoveryCap, svgUiBtnHideRecoveryCap, svgUiHeaderRegNrCap, svgUiHeaderFueltypeCap, svgUiHeaderVinCap,
                    svgUiHeaderWeightCap);
            }

            return -1;
        }

        public async Task<int> ReadMultiPlatformFileAsync(string mpfFile)
        {
            if (_svgEngine == null) return -1;

            // Reading the file runs on the thread pool, so the caller's thread stays free.
            var result = await Task.Run(() => _svgEngine.Read_MP_File(mpfFile));
            return result;
        }

        public int SetVehicleFileInfo(string recId, string qualaraFileNr, string qualaraFileVersion, string dbVersion)
        {
            if (_svgEngine != null)
            {
                return _svgEngine.Set_Vehicle_File_Info(recId, qualaraFileNr, qualaraFileVersion, dbVersion);
            }

            return -1;
        }

        public int SetVehicleRegistrationInfo(string regNr, string fuelType, string weightInKg, bool upTodate)
        {
            if (_svgEngine != null)
            {
                return _svgEngine.Set_Vehicle_Registration_Info(regNr, fuelType, weightInKg, upTodate);
            }

            return -1;
        }

        public int SetQualaraFuelType(string qualaraFT)
        {
            if (_svgEngine != null)
            {
                _svgEngine.Set_Fuel_Type(qualaraFT);
                // Set_Fuel_Type gives back no code, so 0 is returned whenever an engine exists.
                return 0;
            }

            return -1;
        }

        public void UseDarkMode(bool useDarkMode)
        {
            if (_svgEngine != null)
            {
                // With no engine, the dark-mode choice is dropped without notice.
                _svgEngine.Set_Use_Dark_Mode(useDarkMode);
            }
        }
    }
}

/*
 * Reads the current culture from the injected ILocalize, takes its two-letter language code and,
 * for five-character culture names, its country part, and returns both as a LocalizationParameters
 * record; failures surface as QualaraException with a numeric code.
 */
using QUALARA.Mobile.App.Exceptions;
using QUALARA.Mobile.App.Extensions;
using QUALARA.Mobile.App.Interfaces;
using Microsoft.Extensions.Logging;
using System;
using System.Globalization;

namespace QUALARA.Mobile.App.Services
{
    public class Localization: ILocalization
    {
        private readonly ILocalize _localize;
        private readonly ILogger _logger;

        public record LocalizationParameters(string Language, string Country);

        /// <summary>
        /// Constructor
        /// </summary>
        public Localization(ILogger<Localization> logger, ILocalize localize) 
        { 
            _logger = logger;
            _localize = localize;
        }

        /// <exception cref="QualaraException"></exception>
        public LocalizationParameters GetLocalizationParameters() 
        {
            // A missing ILocalize is reported as code 10001 before anything else is tried.
            if (_localize == null)
            {
                throw new QualaraException(10001);
            }

            try
            {
                // Get localization info
                CultureInfo cultureInfo = _localize.GetCurrentCultureInfo();

                _logger.LogInformation($"cultureInfo: {cultureInfo}");

                // Get language
                string language = cultureInfo.TwoLetterISOLanguageName;
                _logger.LogInformation("language: " + language);

                // Get country
                string country = string.Empty;

                // Only names like "en-GB" give a country ("GB", from index 3); "en" gives an empty
                // country, and a longer name such as "zh-Hans-CN" also gives an empty one.
                if (cultureInfo.ToString().Length == 5)
                {
                    // Length needs to be 5, country part would else not be present
                    // example : en-GB, vi-VN
                    country = cultureInfo.ToString().Substring(3, 2);
                }

                _logger.LogInformation("country: " + country);

                return new LocalizationParameters(language, country);
            }
            catch (Exception e)
            {
                // Any exception is logged with code 10014 and replaced by a QualaraException
                // carrying that code, so the original exception is not rethrown.
                int error = 10014;
                _logger.LogException(e, error);
                throw new QualaraException(error);
            }
        }
    }
}

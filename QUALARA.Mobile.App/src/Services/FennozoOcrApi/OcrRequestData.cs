using System;
using System.IO;
using QUALARA.Fennozo.Business.OCREntities;
using QUALARA.Fennozo.OCRService.Api;
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Mobile.App.Models;

namespace QUALARA.Mobile.App.Services.FennozoOcrApi
{
    /// <summary>
    /// What both OCR business services share: the client for the configured OCR service and the
    /// request header (id code of the licence, app language, country).
    /// </summary>
    internal static class OcrRequestData
    {
        public static OCRServiceClient CreateClient() => new OCRServiceClient(SystemSettings.Instance.OcrBaseAddress);

        public static T Fill<T>(T data, QUALARACountry country) where T : NumberplateRequestData
        {
            data.IDCode = IdentificationCode.CreateIdCode(QUALARAFunctions.QualaraActivation?.SubscriptionInfo?.LicenseCode);
            data.Locale = (int)SystemSettings.Instance.QUALARA_Language;
            data.Country = (int)country;
            return data;
        }

        public static byte[] ReadAll(Stream image)
        {
            using (var memory = new MemoryStream())
            {
                image.CopyTo(memory);
                return memory.ToArray();
            }
        }
    }
}

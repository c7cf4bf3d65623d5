/*
 * Builds and decodes a 29-character code that interleaves an 8-character license code with 17
 * characters derived from the device fingerprint, and builds a 17-character machine code from the
 * same fingerprint. CreateIdCode writes license and fingerprint characters into fixed slots of a
 * dash-separated template, then keeps the result in one static field. Later calls with the same
 * license code return that stored code without querying the device again. The fingerprint comes
 * from the IDeviceInfo service resolved through the Xamarin.Forms DependencyService, and
 * fingerprints that are not 17 characters long are reduced through computeHash. The extract
 * methods read the license characters back out of the same slots.
 */
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models.Enums;
using System;
using System.Text;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.Models
{
    public class IdentificationCode
    {
        /// <summary>
        /// Shared by every caller in the process: holds the last code built, or empty after a
        /// failed fingerprint read or a license code change.
        /// </summary>
        private static string identificationCode = string.Empty;

        /// <summary>
        /// This methods Generates a 29-character Identification Code
        /// </summary>
        /// <param name="licenseCode">The 8-digit license code embedded in the Identification Code</param>
        /// <param name="hardwareFingerPrintType">The fingerprint type for your device</param>
        /// <returns>IdCode: A string containing a 29-character Identification Code</returns>
        public static string CreateIdCode(string licenseCode, FPType hardwareFingerPrintType = FPType.UNKNOWN)
        {
            Fingerprint devFingerPrint = null;
            // The template is 29 chars: five groups of five '0', with dashes at indexes 5, 11, 17
            // and 23. That leaves 25 writable slots, 8 for the license code and 17 for the
            // fingerprint.
            var builder = new StringBuilder("00000-00000-00000-00000-00000");

            string licenseCodeHashResult = string.Empty;
            string hdwdMacAddressHashResult = string.Empty;

            // With a null or blank license code nothing is rebuilt and whatever is stored is
            // returned, possibly empty. Otherwise licenseCode must have at least 8 characters, or
            // the indexing below throws IndexOutOfRangeException. Only the first 8 are written, at
            // indexes 1, 3, 6, 10, 14, 20, 24 and 28.
            if (!string.IsNullOrWhiteSpace(licenseCode))
            {
                // Compares against the license characters read back from the stored code. When
                // nothing is stored the extraction is empty, so this also clears and rebuilds. A
                // license code longer than 8 characters never equals the 8-character extraction,
                // so it forces a rebuild on every call.
                if (!licenseCode.Equals(extractLicenseCodeFromID()))
                {
                    identificationCode = string.Empty;
                }

                // When the stored code still matches this license code, the device is not queried
                // and hardwareFingerPrintType has no effect on the result.
                if (string.IsNullOrWhiteSpace(identificationCode))
                {
                    //Write license code characters
                    builder.Replace('0', licenseCode[0], 1, 1);
                    // Each Replace call only touches the one-character range at the given index,
                    // and every slot still holds the template '0', so the character is always
                    // written there.
                    builder.Replace('0', licenseCode[1], 3, 1);
                    builder.Replace('0', licenseCode[2], 6, 1);
                    builder.Replace('0', licenseCode[3], 10, 1);
                    builder.Replace('0', licenseCode[4], 14, 1);
                    builder.Replace('0', licenseCode[5], 20, 1);
                    builder.Replace('0', licenseCode[6], 24, 1);
                    builder.Replace('0', licenseCode[7], 28, 1);

                    devFingerPrint = DependencyService.Get<IDeviceInfo>().GetFingerPrint(hardwareFingerPrintType);
                    // A fingerprint is accepted only with Error 0, a non-blank string and a type
                    // whose numeric value is above zero. Otherwise the stored code is cleared and
                    // an empty string is returned.
                    if (devFingerPrint != null && devFingerPrint.Error == 0 && !string.IsNullOrWhiteSpace(devFingerPrint.FingerPrintString) && devFingerPrint.FingerPrintType > 0)
                    {
                        // A 17-character fingerprint fills the 17 remaining slots verbatim, in the
                        // order 0, 2, 4, 7, 8, 9, 12, 13, 15, 16, 18, 19, 21, 22, 25, 26, 27.
                        if (devFingerPrint.FingerPrintString.Length == 17)
                        {
                            //Write fingerprint chars
                            builder.Replace('0', devFingerPrint.FingerPrintString[0], 0, 1);
                            builder.Replace('0', devFingerPrint.FingerPrintString[1], 2, 1);
                            builder.Replace('0', devFingerPrint.FingerPrintString[2], 4, 1);
                            builder.Replace('0', devFingerPrint.FingerPrintString[3], 7, 1);
                            builder.Replace('0', devFingerPrint.FingerPrintString[4], 8, 1);
                            builder.Replace('0', devFingerPrint.FingerPrintString[5], 9, 1);
                            builder.Replace('0', devFingerPrint.FingerPrintString[6], 12, 1);
                            builder.Replace('0', devFingerPrint.FingerPrintString[7], 13, 1);

                            builder.Replace('0', devFingerPrint.FingerPrintString[8], 15, 1);
                            builder.Replace('0', devFingerPrint.FingerPrintString[9], 16, 1);
                            builder.Replace('0', devFingerPrint.FingerPrintString[10], 18, 1);
                            builder.Replace('0', devFingerPrint.FingerPrintString[11], 19, 1);

                            builder.Replace('0', devFingerPrint.FingerPrintString[12], 21, 1);
                            builder.Replace('0', devFingerPrint.FingerPrintString[13], 22, 1);

                            builder.Replace('0', devFingerPrint.FingerPrintString[14], 25, 1);
                            builder.Replace('0', devFingerPrint.FingerPrintString[15], 26, 1);
                            builder.Replace('0', devFingerPrint.FingerPrintString[16], 27, 1);
                        }
                        else
                        {
                            // Only the first character of the type's decimal value is used, so
                            // type 12 contributes '1'.
                            string hardwareTypeString = ((int)devFingerPrint.FingerPrintType).ToString();
                            // Despite its name, this holds the 8-digit hash of the fingerprint,
                            // not of the license code. The fingerprint is non-blank here, so the
                            // hash always has 8 characters to index.
                            licenseCodeHashResult = computeHash(devFingerPrint.FingerPrintString);

                            //Write hashed fingerprint chars
                            builder.Replace('0', licenseCodeHashResult[0], 0, 1);
                            builder.Replace('0', licenseCodeHashResult[1], 2, 1);
                            builder.Replace('0', licenseCodeHashResult[2], 4, 1);
                            builder.Replace('0', licenseCodeHashResult[3], 7, 1);
                            builder.Replace('0', licenseCodeHashResult[4], 8, 1);
                            builder.Replace('0', licenseCodeHashResult[5], 9, 1);
                            builder.Replace('0', licenseCodeHashResult[6], 12, 1);
                            builder.Replace('0', licenseCodeHashResult[7], 13, 1);

                            //Hash the fingerprint hash result a second time
                            hdwdMacAddressHashResult = computeHash(licenseCodeHashResult);

                            //Write first 4 chars of the second hash
                            builder.Replace('0', hdwdMacAddressHashResult[0], 15, 1);
                            builder.Replace('0', hdwdMacAddressHashResult[1], 16, 1);
                            builder.Replace('0', hdwdMacAddressHashResult[2], 18, 1);
                            builder.Replace('0', hdwdMacAddressHashResult[3], 19, 1);

                            //Write the fingerprint type
                            builder.Replace('0', hardwareTypeString[0], 21, 1);

                            //Use the remaining half of the second hash result
                            builder.Replace('0', hdwdMacAddressHashResult[4], 22, 1);
                            builder.Replace('0', hdwdMacAddressHashResult[5], 25, 1);
                            builder.Replace('0', hdwdMacAddressHashResult[6], 26, 1);
                            builder.Replace('0', hdwdMacAddressHashResult[7], 27, 1);
                        }

                        // The slots are filled in the same order in which CreateMachineCode
                        // concatenates its parts. Reading the 17 fingerprint slots left to right
                        // therefore gives the machine code for the same fingerprint.
                        identificationCode = builder.ToString();
                    }
                    else
                    {
                        identificationCode = string.Empty;
                    }
                }
            }

            return identificationCode;
        }

        /// <summary>
        /// This method creates a 17-character machine code based on the device hardware fingerprint
        /// </summary>
        /// <param name="hardwareFingerPrintType">The fingerprint type for your device</param>
        /// <returns>MachineCode: A string containing a 17-character Machine Code</returns>
        public static string CreateMachineCode(FPType hardwareFingerPrintType = FPType.UNKNOWN)
        {
            // Applies the same fingerprint checks as CreateIdCode and returns an empty string when
            // they fail. Nothing is stored, so the device is queried on every call.
            string hardwareCode = string.Empty;
            Fingerprint devFingerPrint = null;
            string hardwarefingerPrintTypeCode = string.Empty;


            devFingerPrint = DependencyService.Get<IDeviceInfo>().GetFingerPrint(hardwareFingerPrintType);
            if (devFingerPrint != null && devFingerPrint.Error == 0 && !string.IsNullOrWhiteSpace(devFingerPrint.FingerPrintString) && devFingerPrint.FingerPrintType > 0)
            {
                if (devFingerPrint.FingerPrintString.Length == 17)
                {
                    hardwareCode = devFingerPrint.FingerPrintString;
                }
                else
                {
                    string hardwareTypeString = ((int)devFingerPrint.FingerPrintType).ToString();
                    string hashResult1 = computeHash(devFingerPrint.FingerPrintString);
                    string hashResult2 = computeHash(hashResult1);
                    // The result is 8 digits of the first hash, then the first 4 digits of the
                    // second, 1 type digit and the last 4 of the second, which makes 17
                    // characters, the same length as a raw fingerprint. For example, type 3 gives
                    // hash1 + hash2[0..3] + '3' + hash2[4..7].
                    hardwareCode = hashResult1;

                    //Append 8 digits of the second hash around the fingerprint type
                    hardwareCode += hashResult2.Substring(0, 4);//4 digits
                    hardwareCode += hardwareTypeString[0].ToString();//1 digit
                    hardwareCode += hashResult2.Substring(4, 4);//4 digits
                }
            }
            return hardwareCode;
        }


        /// <summary>
        /// Reverse engineer a 29-digit Identification Code
        /// </summary>
        /// <returns>the 8-digit license code contained in the Identification Code</returns>
        private static string extractLicenseCodeFromID()
        {
            // Reads the static field rather than a parameter. It yields an empty string unless a
            // 29-character code is stored, and CreateIdCode relies on that to detect a license
            // code change.
            var licenseCodeBuilder = new StringBuilder();
            if (!string.IsNullOrWhiteSpace(identificationCode) && identificationCode.Length == 29)
            {
                licenseCodeBuilder.Append(identificationCode.Substring(1, 1));
                licenseCodeBuilder.Append(identificationCode.Substring(3, 1));
                licenseCodeBuilder.Append(identificationCode.Substring(6, 1));
                licenseCodeBuilder.Append(identificationCode.Substring(10, 1));

                licenseCodeBuilder.Append(identificationCode.Substring(14, 1));
                licenseCodeBuilder.Append(identificationCode.Substring(20, 1));
                licenseCodeBuilder.Append(identificationCode.Substring(24, 1));
                licenseCodeBuilder.Append(identificationCode.Substring(28, 1));
            }

            return licenseCodeBuilder.ToString();
        }

        /// <summary>
        /// Reverse engineer a 29 or 25-character Identification Code to retrieve the license code from the Identification Code
        /// </summary>
        /// <param name="idCode">29 or 25-character Identification Code</param>
        /// <returns>the 8-digit license code contained in the Identification Code</returns>
        public static string ExtractLicenseCodeFromID(string idCode)
        {
            var licenseCodeBuilder = new StringBuilder();
            if (!string.IsNullOrWhiteSpace(idCode))
            {
                // The 29-character layout reads the slots CreateIdCode writes license characters
                // into.
                if (idCode.Length == 29)
                {
                    licenseCodeBuilder.Append(idCode.Substring(1, 1));
                    licenseCodeBuilder.Append(idCode.Substring(3, 1));
                    licenseCodeBuilder.Append(idCode.Substring(6, 1));
                    licenseCodeBuilder.Append(idCode.Substring(10, 1));

                    licenseCodeBuilder.Append(idCode.Substring(14, 1));
                    licenseCodeBuilder.Append(idCode.Substring(20, 1));
                    licenseCodeBuilder.Append(idCode.Substring(24, 1));
                    licenseCodeBuilder.Append(idCode.Substring(28, 1));
                }
                else if (idCode.Length == 25)
                {
                    licenseCodeBuilder.Append(idCode.Substring(1, 1));
                    licenseCodeBuilder.Append(idCode.Substring(3, 1));
                    licenseCodeBuilder.Append(idCode.Substring(5, 1));
                    licenseCodeBuilder.Append(idCode.Substring(9, 1));

                    licenseCodeBuilder.Append(idCode.Substring(12, 1));
                    licenseCodeBuilder.Append(idCode.Substring(17, 1));
                    licenseCodeBuilder.Append(idCode.Substring(20, 1));
                    licenseCodeBuilder.Append(idCode.Substring(24, 1));
                }
            }

            // A blank code, or any length other than 29 or 25, yields an empty string.
            return licenseCodeBuilder.ToString();
        }


        /// <summary>
        /// Generates a 8-digits hashed result from any input string
        /// </summary>
        /// <param name="stringToHash">string containing 1 to N characters</param>
        /// <returns>string containing 8-digit hashed result</returns>
        private static string computeHash(string stringToHash)
        {
            // The modulo below limits the hash to at most 8 decimal digits.
            int certifyRadix = 100000000;
            UInt32 hash = 0;
            UInt32 hashSum = 0;
            var hashResult = new StringBuilder();

            // Null or empty input returns an empty string, with no zero padding.
            if (!string.IsNullOrEmpty(stringToHash))
            {
                // UInt32 arithmetic wraps on overflow in C#'s default unchecked context, and these
                // shifts and additions rely on that; a checked context would throw
                // OverflowException instead.
                for (int i = 0; i < stringToHash.Length; ++i)
                {
                    // line below converts char into int
                    UInt32 charAsInt32 = stringToHash[i];

                    hashSum += charAsInt32;
                    hashSum += hashSum << 10;
                    hashSum ^= hashSum >> 6;
                }

                // A final mixing of the accumulated value before it is reduced to 8 digits.
                hashSum += hashSum << 3;
                hashSum ^= hashSum >> 11;
                hashSum += hashSum << 15;

                hash = (UInt32)(hashSum % certifyRadix);
                hashResult.Append(hash);

                // Short results are padded with trailing zeros, not leading ones, so 1234567
                // becomes "12345670". The string always has 8 digits, but it no longer reads as
                // the same number.
                while (hashResult.Length < 8)
                {
                    hashResult.Append("0");
                }
            }
            return hashResult.ToString();
        }

    }


}

/*
 * Loads a culture-specific resource set for either the Windows or Mobile resource class and reads
 * translated strings from it, while separately reading and writing the static Culture property of
 * those resource classes. The resource set is fixed at construction, so SetApplicationCultureInfo
 * changes what the static resource classes report but not what GetTranslation reads; a new
 * instance is needed for that.
 */
using System;
using System.Globalization;
using System.Resources;
using QUALARA.Fennozo.Resources.Windows;

namespace QUALARA.Fennozo.Resources
{
    public class FennozoApplicationCultureInfo
    {
        private readonly ResourceManager _resourceManager;
        /// <summary>
        /// Loaded once in the constructor with createIfNotExists and tryParents both true, so a
        /// culture without its own resources yields the nearest parent culture's set instead.
        /// </summary>
        private readonly ResourceSet _currentResourceSet;

        /// <summary>
        /// Only Windows and Mobile are accepted; IntegratedQualara and any other value throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public FennozoApplicationCultureInfo(CultureInfo cultureInfo, ResourceTypes type)
        {
            switch (type)
            {
                case ResourceTypes.Windows:
                    _resourceManager = new ResourceManager(typeof(Windows.Resource));
                    break;
                case ResourceTypes.Mobile:
                    _resourceManager = new ResourceManager(typeof(Mobile.ResourceMobile));
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }

            _currentResourceSet = _resourceManager.GetResourceSet(cultureInfo, true, true);
        }

        public void SetApplicationCultureInfo(CultureInfo cultureInfo, ResourceTypes type)
        {
            switch (type)
            {
                case ResourceTypes.Windows:
                    // Static assignment, so it affects every user of the Windows resource class in
                    // the process, not just this instance.
                    Windows.Resource.Culture = cultureInfo;
                    break;
                case ResourceTypes.Mobile:
                    Mobile.ResourceMobile.Culture = cultureInfo;
                    break;
                case ResourceTypes.IntegratedQualara:
                    throw new NotImplementedException(nameof(type));
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        public string GetTranslation(string key)
        {
            // Looks only in the single set loaded at construction, with no per-key fallback to
            // other cultures; a missing key gives null.
            return _currentResourceSet.GetString(key);
        }

        public CultureInfo CurrentCulture(ResourceTypes type)
        {
            switch (type)
            {
                case ResourceTypes.Windows:
                    // Reads the shared static value, so it reflects the last assignment from any
                    // instance or caller.
                    return Windows.Resource.Culture;
                case ResourceTypes.Mobile:
                    return Mobile.ResourceMobile.Culture;
                case ResourceTypes.IntegratedQualara:
                    // Unlike the setter, this reports IntegratedQualara as
                    // InvalidOperationException rather than NotImplementedException.
                    throw new InvalidOperationException();
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
    }
}

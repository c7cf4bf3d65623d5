/*
 * Self-typed base that gathers the common request settings: country, language, identification
 * code, database and software versions, device and OS version. Each setter overwrites one field
 * and returns the derived builder for chaining, and each getter reads back the current value, so
 * callers can inspect a half-built configuration. Build is left to subclasses, which pass these
 * protected fields to their own constructors.
 */
namespace QUALARA.Fennozo.VRS.Models.Builders
{
    public abstract class VehicleRequestSettingsBuilder<TVehicleRequestSettings, TVehicleRequestSettingsBuilder>
        where TVehicleRequestSettings : VehicleRequestSettings
        where TVehicleRequestSettingsBuilder : VehicleRequestSettingsBuilder<TVehicleRequestSettings, TVehicleRequestSettingsBuilder>
    {
        /// <summary>
        /// Holds this cast to the derived type so the setters can return it; a subclass that names
        /// another builder type fails with InvalidCastException during construction.
        /// </summary>
        private TVehicleRequestSettingsBuilder _builderInstance;

        /// <summary>
        /// Country and language are plain ints that stay 0 until set; the string fields stay null
        /// until set.
        /// </summary>
        protected int _country;
        protected int _qualaraLanguage;
        protected string _idCode;
        protected string _databaseVersion;
        protected string _softwareVersion;
        protected string _device;
        protected string _osVersion;

        public VehicleRequestSettingsBuilder()
        {
            _builderInstance = (TVehicleRequestSettingsBuilder)this;
        }

        public virtual int GetCountry()
        {
            return _country;
        }

        public abstract TVehicleRequestSettings Build();

        public virtual TVehicleRequestSettingsBuilder SetCountry(int countryId)
        {
            _country = countryId;
            return _builderInstance;
        }

        public virtual int GetQUALARALanguage()
        {
            return _qualaraLanguage;
        }

        public virtual TVehicleRequestSettingsBuilder SetQUALARALanguage(int qualaraLanguage)
        {
            _qualaraLanguage = qualaraLanguage;
            return _builderInstance;
        }

        public virtual string GetIdentificationCode()
        {
            return _idCode;
        }

        public virtual TVehicleRequestSettingsBuilder SetIdentificationCode(string idCode)
        {
            _idCode = idCode;
            return _builderInstance;
        }

        public virtual string GetDatabaseVersion()
        {
            return _databaseVersion;
        }

        public virtual TVehicleRequestSettingsBuilder SetDatabaseVersion(string databaseVersion)
        {
            _databaseVersion = databaseVersion;
            return _builderInstance;
        }

        public virtual string GetSoftwareVersion()
        {
            return _softwareVersion;
        }

        /// <summary>
        /// Stores the software version in spite of the setter's spelling; GetSoftwareVersion reads
        /// the same field.
        /// </summary>
        public virtual TVehicleRequestSettingsBuilder SetSofwareVersion(string softwareVersion)
        {
            _softwareVersion = softwareVersion;
            return _builderInstance;
        }

        public virtual string GetDevice()
        {
            return _device;
        }

        public virtual TVehicleRequestSettingsBuilder SetDevice(string device)
        {
            _device = device;
            return _builderInstance;
        }

        public virtual string GetOSVersion()
        {
            return _osVersion;
        }

        public virtual TVehicleRequestSettingsBuilder SetOSVersion(string osVersion)
        {
            _osVersion = osVersion;
            return _builderInstance;
        }
    }
}

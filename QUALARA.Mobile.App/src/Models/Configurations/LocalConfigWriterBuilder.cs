/*
 * Fluent builder that passes a chosen ConfigReader into a new LocalConfigWriter.
 */
namespace QUALARA.Mobile.App.Models.Configurations
{
    public class LocalConfigWriterBuilder : ConfigWriterBuilder<LocalConfigWriter, LocalConfigWriterBuilder>
    {
        private ConfigReader _configReader;

        public LocalConfigWriterBuilder SetConfigReader(ConfigReader configReader)
        {
            this._configReader = configReader;
            return this;
        }

        public override LocalConfigWriter Build()
        {
            // A null reader makes the base constructor throw ArgumentNullException, so
            // SetConfigReader must be called with a non-null reader first.
            return new LocalConfigWriter(this._configReader);
        }
    }
}

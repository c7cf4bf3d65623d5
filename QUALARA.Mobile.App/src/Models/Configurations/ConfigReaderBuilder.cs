/*
 * Base for fluent reader builders using the self-referencing generic pattern. BuilderInstance
 * holds this object already cast to the concrete builder type, and Build produces the reader.
 */
namespace QUALARA.Mobile.App.Models.Configurations
{
    public abstract class ConfigReaderBuilder<TConfigReader, TConfigReaderBuilder>
        where TConfigReader : ConfigReader
        where TConfigReaderBuilder : ConfigReaderBuilder<TConfigReader, TConfigReaderBuilder>
    {
        protected TConfigReaderBuilder BuilderInstance;

        public ConfigReaderBuilder()
        {
            // The cast through object is needed because the compiler cannot prove that this is a
            // TConfigReaderBuilder. It succeeds only when a subclass names itself as the second
            // type argument.
            this.BuilderInstance = (TConfigReaderBuilder)(object)this;
        }

        public abstract TConfigReader Build();
    }
}

/*
 * Base for fluent writer builders using the self-referencing generic pattern. BuilderInstance
 * holds this object cast to the concrete builder type, and Build produces the writer.
 */
namespace QUALARA.Mobile.App.Models.Configurations
{
    public abstract class ConfigWriterBuilder<TConfigWriter, TConfigWriterBuilder>
        where TConfigWriter : ConfigWriter
        where TConfigWriterBuilder : ConfigWriterBuilder<TConfigWriter, TConfigWriterBuilder>
    {
        protected TConfigWriterBuilder BuilderInstance;

        public ConfigWriterBuilder()
        {
            // The cast through object succeeds only when the subclass passes itself as
            // TConfigWriterBuilder.
            this.BuilderInstance = (TConfigWriterBuilder)(object)this;
        }

        public abstract TConfigWriter Build();
    }
}

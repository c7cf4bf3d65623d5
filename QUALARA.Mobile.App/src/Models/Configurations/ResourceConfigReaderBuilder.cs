/*
 * Builds a reader for the fixed embedded config.json resource; each Build returns a new reader.
 */
namespace QUALARA.Mobile.App.Models.Configurations
{
    public class ResourceConfigReaderBuilder : ConfigReaderBuilder<ResourceConfigReader, ResourceConfigReaderBuilder>
    {
        public override ResourceConfigReader Build()
        {
            return new ResourceConfigReader("QUALARA.Mobile.App.Configurations.config.json");
        }
    }
}

/*
 * Self-typed base for builders of CustomSettings subclasses; the constructor's cast throws
 * InvalidCastException if a subclass names a builder type other than itself.
 */
namespace QUALARA.Fennozo.VRS.Models.Builders
{
    public abstract class CustomSettingsBuilder<TCustomSettings, TCustomSettingsBuilder>
        where TCustomSettings : CustomSettings
        where TCustomSettingsBuilder : CustomSettingsBuilder<TCustomSettings, TCustomSettingsBuilder>
    {
        private readonly TCustomSettingsBuilder _builderInstance;

        public CustomSettingsBuilder()
        {
            _builderInstance = (TCustomSettingsBuilder)this;
        }

        public abstract TCustomSettings Build();
    }
}

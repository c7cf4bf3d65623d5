/*
 * Generic base for custom settings builders. The self-referencing type parameter ties each builder
 * to the settings type its Build returns, and the cast in the constructor requires
 * TCustomSettingsBuilder to be the derived builder's own type.
 */
namespace QUALARA.Mobile.App.Apis.VRS.Models.Builders;

public abstract class CustomSettingsBuilder<TCustomSettings, TCustomSettingsBuilder>
    where TCustomSettings : CustomSettings
    where TCustomSettingsBuilder : CustomSettingsBuilder<TCustomSettings, TCustomSettingsBuilder>
{
    private readonly TCustomSettingsBuilder _builderInstance;

    public CustomSettingsBuilder() => _builderInstance = (TCustomSettingsBuilder)this;

    public abstract TCustomSettings Build();
}

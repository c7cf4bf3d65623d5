/*
 * Contract converting a settings object to a string and back again.
 */
namespace QUALARA.Mobile.App.Models.CustomSettings
{
  public interface ICustomSettingsSerialiser
  {
    string Serialise(object customSettings);

    object Deserialise(string settings);
  }
}

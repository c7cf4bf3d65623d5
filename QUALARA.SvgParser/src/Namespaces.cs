// CSVGAttInfo imports QUALARA.SettingsLib and CSVGStyle imports QUALARA.QualaraSVGPlugIn.
// Neither file uses a type from them, so the two namespaces are declared here without members.
namespace QUALARA.SettingsLib { }
namespace QUALARA.QualaraSVGPlugIn { }

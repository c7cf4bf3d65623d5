using QUALARA.Mobile.App.Models.Configurations;
using QUALARA.Mobile.App.Subscription;

namespace QUALARA.Mobile.App.Models;

/// <summary>
/// Represent a class to handles pre configuration procedures
/// </summary>
public interface IPreConfig
{
    /// <summary>
    /// Gets the embedded configuration file path.
    /// </summary>
    string EmbeddedConfigFilePath { get; }

    /// <summary>
    /// Deletes the pre configuration source file.
    /// </summary>
    void DeletePreConfigSourceFile();

    /// <summary>
    /// Checks the and update pre configuration.
    /// pre configuration can be either online or embedded
    /// </summary>
    /// <param name="progressStatus">The progress status.</param>
    /// <param name="forceOnlinePreConfig">if set to <c>true</c> use online pre configuration and override embedded.</param>
    Task<int> CheckAndUpdatePreConfig(SubscriptionInfo? subscriptionInfo, IProgress<ProgressStatus>? progressStatus = null,
        bool forceOnlinePreConfig = false);

    /// <summary>
    /// Determine whether embedded configuration file exist.
    /// </summary>
    bool EmbeddedConfigFileExist();

    /// <summary>
    /// Processes the embedded configuration file.
    /// </summary>
    /// <param name="configFile">The configuration file data in embedded mode</param>
    void ProcessEmbeddedConfigFile(EmbeddedConfigFile configFile);
}

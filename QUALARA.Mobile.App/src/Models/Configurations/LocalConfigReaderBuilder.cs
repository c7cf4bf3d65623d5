/*
 * Fluent builder for LocalConfigReader that requires a configuration path to be set before Build.
 */
using System;

namespace QUALARA.Mobile.App.Models.Configurations
{
    public class LocalConfigReaderBuilder : ConfigReaderBuilder<LocalConfigReader, LocalConfigReaderBuilder>
    {
        private string _localConfigPath;

        public LocalConfigReaderBuilder SetLocalConfigPath(string localConfigPath)
        {
            this._localConfigPath = localConfigPath;
            return this;
        }

        public override LocalConfigReader Build()
        {
            // Rejects null, empty and whitespace paths, which the reader's own constructor would
            // accept except for null.
            if (string.IsNullOrWhiteSpace(_localConfigPath))
                throw new InvalidOperationException("Path to configfile is not set");

            return new LocalConfigReader(_localConfigPath);
        }
    }
}

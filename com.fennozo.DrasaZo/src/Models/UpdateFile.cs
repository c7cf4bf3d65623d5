/*
 * Abstract description of a downloadable file. Every property is marked Required.Always, so
 * Newtonsoft throws JsonSerializationException when reading JSON where any of these keys is
 * missing or null.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace com.fennozo.DrasaZo.Models
{
    public abstract partial class UpdateFile
    {
        /// <summary>
        /// Category and CheckSumState are written and read as enum names, not numbers.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty(Required = Required.Always)]
        public FileTypeCategory Category { get; set; } = FileTypeCategory.None;

        /// <summary>
        /// Type is computed by each subclass and has no setter, so a value read from JSON cannot
        /// replace it.
        /// </summary>
        [JsonProperty(Required = Required.Always)]
        public abstract string Type { get; }

        [JsonProperty(Required = Required.Always)]
        public string Version { get; set; }

        [JsonProperty(Required = Required.Always)]
        public string SourcePath { get; set; }

        [JsonProperty(Required = Required.Always)]
        public string FileName { get; set; }

        [JsonProperty(Required = Required.Always)]
        public string DestinationFileName { get; set; }

        [JsonProperty(Required = Required.Always)]
        public long FileSize { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty(Required = Required.Always)]
        public CheckSumState CheckSumState { get; set; } = CheckSumState.None;
        [JsonProperty(Required = Required.Always)]
        public string CheckSum { get; set; }
    }
}

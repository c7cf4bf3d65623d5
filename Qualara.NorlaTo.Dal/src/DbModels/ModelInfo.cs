/*
 * Describes a model-info row whose ModelIdp may be null, plus an Info string.
 */
namespace Qualara.NorlaTo.Dal.DbModels;

internal class ModelInfo {
    internal long Id { get; set; }

    internal long? ModelIdp {
        get; set;
    }

    internal string Info {
        get; set;
    }
}

/*
 * Describes a model row; its MakeIdp is nullable, so a model may carry no make id.
 */
namespace Qualara.NorlaTo.Dal.DbModels;

internal class Models
{
    internal long Id { get; set; }

    internal long? MakeIdp { get; set; }

    internal string Model { get; set; }
}

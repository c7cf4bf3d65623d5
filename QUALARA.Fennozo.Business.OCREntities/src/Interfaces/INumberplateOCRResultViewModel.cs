/*
 * Contract for results that report whether matches exist and pick one match of type T.
 */
namespace QUALARA.Fennozo.Business.OCREntities.Interfaces
{
    public interface INumberplateOCRResultViewModel<T>
    {
        bool HasMatches { get; }

        T TakeBestMatch();
    }
}

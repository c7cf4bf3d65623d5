/*
 * Abstract subclass of Resources that adds nothing but an empty constructor.
 */
namespace QUALARA.Fennozo.Resources.IntegratedCRSWPF
{
    public abstract class BaseResources : Resources
    {
        public BaseResources()
        {
        }
    }
}

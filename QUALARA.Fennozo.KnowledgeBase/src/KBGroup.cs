/*
 * Document categories, numbered in order from 0, so Exterior is 1 and Miscellaneous is 10.
 */
namespace QUALARA.Fennozo.KnowledgeBase
{
    public enum KBGroup
    {
        Unknown = 0,
        Exterior,
        Electronics,
        Engine,
        Service,
        Suspension,
        Fuel,
        Airbags,
        Propulsion,
        Fire,
        Miscellaneous
    }
}

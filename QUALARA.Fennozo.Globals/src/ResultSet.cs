/*
 * Read-only list that copies the given sequence once when built, so later changes to the source do
 * not show; indexing, Count and enumeration all read that copy.
 */
using System.Collections;
using System.Collections.Generic;

namespace QUALARA.Fennozo.Globals
{
    //ResultSet Definition
    public class ResultSet<T> : IReadOnlyList<T>
    {
        IReadOnlyList<T> Items;

        public ResultSet(IEnumerable<T> results)
        {
            Items = new List<T>(results);
        }

        public T this[int index] => Items[index];
        public int Count => Items.Count;
        public IEnumerator<T> GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

}

/*
 * Wraps a List<T> behind IList<T> so that reply models have a concrete collection type that XML
 * serialization can fill through Add and the indexer. Each member forwards to the inner list,
 * which is created empty in the constructor and never replaced, so Count starts at 0 and
 * IsReadOnly reports false.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace QUALARA.Fennozo.VRS.Models.VRSReply
{
    public class Results<T> : IList<T>
    {
        private IList<T> Items { get; set; }

        public T this[int index]
        {
            // An index outside 0 to Count - 1 throws ArgumentOutOfRangeException from the inner
            // list.
            get { return Items[index]; }
            set{ Items[index] = value; }
        }

        public int Count
        {
            get
            {
                return Items.Count;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return Items.IsReadOnly;
            }
        }

        public Results()
        {
            Items = new List<T>();
        }

        public void Add(T item)
        {
            Items.Add(item);
        }

        public void Clear()
        {
            Items.Clear();
        }

        public bool Contains(T item)
        {
            return Items.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            Items.CopyTo(array, arrayIndex);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        public int IndexOf(T item)
        {
            return Items.IndexOf(item);
        }

        public void Insert(int index, T item)
        {
            Items.Insert(index, item);
        }

        public bool Remove(T item)
        {
            return Items.Remove(item);
        }

        public void RemoveAt(int index)
        {
            Items.RemoveAt(index);
        }

        /// <summary>
        /// The non-generic enumerator reuses the generic one, so both walk the items in list order.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

/*
 * List wrapper used for the reply's document collection. Every member forwards to a private
 * List<T> created in the constructor, so a new instance starts empty and never has a null backing
 * list.
 */
using System;
using System.Collections.Generic;

namespace QUALARA.Fennozo.KnowledgeBase.Models.KBReply
{
    public class Results<T> : IList<T>
    {
        /// <summary>
        /// Set only by the constructor; all IList&lt;T&gt; members read and write through it.
        /// </summary>
        private IList<T> Items { get; set; }

        /// <summary>
        /// An index outside 0 to Count-1 throws ArgumentOutOfRangeException from the list.
        /// </summary>
        public T this[int index]
        {
            get
            {
                return Items[index];
            }

            set
            {
                Items[index] = value;
            }
        }

        public int Count { get { return Items.Count; } }

        /// <summary>
        /// The backing List&lt;T&gt; reports false, so callers may add and remove items.
        /// </summary>
        public bool IsReadOnly { get { return Items.IsReadOnly; } }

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

        /// <summary>
        /// Throws if the array is too short to hold Count items starting at arrayIndex.
        /// </summary>
        public void CopyTo(T[] array, Int32 arrayIndex)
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
        /// Non-generic enumeration reuses the generic enumerator.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

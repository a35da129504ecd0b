/*
 * Wraps a list so that every member takes the same private lock, and inserts, removals, counts,
 * clears and snapshots from different threads never interleave. Readers work on the copy from
 * ToList instead of the live list.
 */
using System.Collections.Generic;

namespace midaTra.Core.Helpers
{
    public sealed class ThreadSafeMessageList<T>
    {
        private readonly object m_lock = new object();
        private readonly List<T> m_list = new List<T>();

        public int Count
        {
            get
            {
                lock (m_lock)
                {
                    return m_list.Count;
                }
            }
        }

        public void Insert(int index, T value)
        {
            lock (m_lock)
            {
                m_list.Insert(index, value);
            }
        }

        /// <summary>
        /// An index at or past the end is skipped instead of throwing; with three items,
        /// TryRemoveAt(3) does nothing.
        /// </summary>
        public void TryRemoveAt(int index)
        {
            lock (m_lock)
            {
                if (m_list.Count > index)
                {
                    m_list.RemoveAt(index);
                }
            }
        }

        /// <summary>
        /// Clearing also runs under the lock, so a ToList copy taken at the same moment has either
        /// all items or none.
        /// </summary>
        public void Clear()
        {
            lock (m_lock)
            {
                m_list.Clear();
            }
        }

        /// <summary>
        /// Returns a copy taken under the lock, so the caller can read it while others change the list.
        /// </summary>
        public List<T> ToList()
        {
            lock (m_lock)
            {
                return new List<T>(m_list);
            }
        }
    }
}

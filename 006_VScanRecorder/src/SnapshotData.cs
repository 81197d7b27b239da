using System;
using System.Collections.Generic;

namespace V_Scan_Recorder
{
    /// <summary>
    /// Gathers the parts of a tag signal snapshot that the reader sends in O04P16 messages. A part's
    /// id is its place in the snapshot: part 0 holds the first samples, part 1 the next ones, and so
    /// on. A part sent again under the same id replaces the one held.
    /// </summary>
    public class SnapshotData
    {
        /// <summary>
        /// Samples in an FDX snapshot: the graph shows it from 20 to 70 ms at 109 samples per 5 ms.
        /// </summary>
        public const int SNAPSHOT_FDX_SIZE = 1100;
        /// <summary>
        /// Samples in an HDX snapshot: the graph's grid is counted from 1500 samples.
        /// </summary>
        public const int SNAPSHOT_HDX_SIZE = 1500;

        private SortedList<byte, byte[]> m_Parts = new SortedList<byte, byte[]>();

        public SnapshotData()
        {
        }

        /// <summary>
        /// Keeps the values of part id. Returns true when the parts from id 0 on, with no id
        /// missing, hold a whole FDX or HDX snapshot.
        /// </summary>
        public bool AddValues(byte[] values, byte id)
        {
            m_Parts[id] = values;
            int size = GetSnapshot.Length;
            return size == SNAPSHOT_FDX_SIZE || size == SNAPSHOT_HDX_SIZE;
        }

        /// <summary>
        /// The samples of the parts from id 0 on, up to the first missing id.
        /// </summary>
        public byte[] GetSnapshot
        {
            get
            {
                List<byte> snapshot = new List<byte>();
                for (int i = 0; i < m_Parts.Count && m_Parts.Keys[i] == i; i++)
                {
                    snapshot.AddRange(m_Parts.Values[i]);
                }
                return snapshot.ToArray();
            }
        }

        /// <summary>
        /// Drops all parts held, for the next snapshot.
        /// </summary>
        public void Clear()
        {
            m_Parts.Clear();
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;

namespace TesterInterfaceBase
{
	/// <summary>
	/// Sparse growable array of value types. Unset or out-of-range slots read back as the default
	/// value, so callers never get an index exception. Writes to a negative index, or beyond
	/// MaxCapacity, are dropped without any error.
	/// </summary>
	public class SmartValueTypeArray<T> : IEnumerable<T> where T : struct
	{
		public SmartValueTypeArray()
		{
			m_growBy = 1;
			// Activator.CreateInstance on a struct yields default(T), i.e. all fields zeroed.
			m_default = (T)System.Activator.CreateInstance(typeof(T));

			m_valArray = new T[m_growBy];
			m_count = 0;
			m_maxIndex = -1;
			m_growSequential = false;
			m_maxCapacity = null;
		}

		public SmartValueTypeArray(int initSize, int growBy)
		{
			if (initSize < 1)
				initSize = 1;

			// Growth step and initial size are clamped to at least 1, so a resize always makes
			// room for index i.
			m_growBy = (growBy > 1) ? growBy : 1;
			m_default = (T)System.Activator.CreateInstance(typeof(T));

			m_valArray = new T[initSize];
			m_count = 0;
			m_maxIndex = -1;
			m_growSequential = false;
			m_maxCapacity = null;
		}

		public SmartValueTypeArray(int initSize, int growBy, bool sequentialGrow, T defaultVal)
		{
			if (initSize < 1)
				initSize = 1;

			m_valArray = new T[initSize];
			m_growBy = (growBy > 1) ? growBy : 1;
			m_growSequential = sequentialGrow;
			m_default = defaultVal;
			
			// Pre-fills slots so reads of unset indexes inside the initial buffer return the
			// chosen default rather than default(T).
			for (int j = 0; j < initSize; j++)
			{
				m_valArray[j] = m_default;
			}

			m_count = 0;
			m_maxIndex = -1;
			m_maxCapacity = null;
		}

		public void Add(T newValue)
		{
			// don't automatically test if this value index is already 
			// in use
			if (m_maxCapacity == null || m_maxIndex < m_maxCapacity - 1)
				this[m_maxIndex + 1] = newValue;
		}

		public T this[int i]
		{
			get
			{
				// Reads outside 0..m_maxIndex return the default, even where the backing array has
				// spare capacity.
				if (i < 0 || i > m_maxIndex)
					return m_default;
				return m_valArray[i];
			}

			set
			{
				if (i >= 0)
				{
					if (i > m_maxIndex)
					{
						// check capacity
						if (m_maxCapacity != null && i >= m_maxCapacity)
							return;

						// check sequence
						if (m_growSequential && i > m_maxIndex + 1)
							return;

						// m_maxIndex moves to i before any resize. Count therefore includes unset
						// gaps: writing only index 5 gives a Count of 6.
						m_maxIndex = i;
						if (i >= m_valArray.Length)
						{
							int lenBeforeResize = m_valArray.Length;

							// resize
							Array.Resize(ref m_valArray, i + m_growBy);

							// if the actual default isn't 0, then init
							// the newly created slots to the correct default.
							T actualDefault = (T)Activator.CreateInstance(typeof(T));
							// Array.Resize fills new slots with default(T). They only need
							// refilling when the chosen default is something else, so the common
							// zero-default case skips the loop.
							if (!m_default.Equals(actualDefault))
							{
								for (int k = lenBeforeResize; k < m_valArray.Length; k++)
								{
									m_valArray[k] = m_default;
								}
							}
						}
					}

					m_valArray[i] = value;
					m_count++;
				}
			}

		}

		public IEnumerator<T> GetEnumerator()
		{
			for (int j = 0; j <= m_maxIndex; j++)
			{
				// We need to omit default or unused indexes in our
				// enumeration.
				if (!m_valArray[j].Equals(m_default))
				{
					yield return m_valArray[j];
				}
			}
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		public int? MaxCapacity
		{
			get { return m_maxCapacity; }
			set { m_maxCapacity = value; }
		}

		public int Capacity
		{
			get { return m_valArray.Length; }
		}

		public int Count
		{
			// Highest written index + 1, gaps included; not the number of stored items.
			get { return m_maxIndex + 1; }
		}

		public int ValidCount
		{
			get { return m_count; }
		}

		private T[] m_valArray;
		private int m_growBy;
		private T m_default;
		private int m_count;
		private int m_maxIndex;
		private bool m_growSequential;
		private int? m_maxCapacity;
	}

	/// <summary>
	/// Reference-type twin of SmartValueTypeArray&lt;T&gt;, with the same index, capacity and
	/// sequential-growth rules. Null is the default unless one is given.
	/// </summary>
	public class SmartRefTypeArray<T> : IEnumerable<T> where T : class
	{
		public SmartRefTypeArray()
		{
			m_growBy = 1;

			// Allocate enough space for 1 items to start
			// But if we have no items, we have a count for 0 items
			m_refArray = new T[m_growBy];
			m_default = null;
			m_count = 0;
			m_maxIndex = -1;
			m_growSequential = false;
			m_maxCapacity = null;
		}

		public SmartRefTypeArray(int initSize, int growBy)
		{
			// Adjust params, if wrong
			if (initSize < 1)
				initSize = 1;

			m_growBy = (growBy > 1) ? growBy : 1;

			m_refArray = new T[initSize];
			m_default = null;
			m_count = 0;
			m_maxIndex = -1;
			m_growSequential = false;
			m_maxCapacity = null;
		}

		public SmartRefTypeArray(int initSize, int growBy, bool sequentialGrow, T defaultObj)
		{
			// Adjust params, if wrong
			if (initSize < 1)
				initSize = 1;

			m_refArray = new T[initSize];
			m_growBy = (growBy > 1) ? growBy : 1;
			m_growSequential = sequentialGrow;

			m_default = defaultObj;
			
			// Fill default object for each new position
			for (int j = 0; j < initSize; j++)
			{
				m_refArray[j] = m_default;
			}

			// Since count is current valid count, and no valid objects,  
			// current count is zero.
			// Max index is theoretical maximum array position accessed,
			// as only one item is added starting from index 0 *or* 
			// the max index of a sequential set of items. Either way,
			// the first index index is 0 for sequential or non-sequential,
			// and items are added incrementally - only one at a time - 
			// so maxIndex points to the zero-based, last item; 
			// as a result, so maxIndex is -1 because there are zero items.
			m_count = 0;
			m_maxIndex = -1;
			m_maxCapacity = null;
		}

		public void Add(T newObj)
		{
			// don't automatically test if this object index is already 
			// in use
			if (m_maxCapacity == null || m_maxIndex < m_maxCapacity - 1)
				this[m_maxIndex + 1] = newObj;
		}

		public T this[int i]
		{
			get
			{
				// If out of bounds, return default object
				if (i < 0 || i > m_maxIndex)
					return m_default;

				return m_refArray[i];
			}

			set
			{
				// If index is out of bounds, ignore the request
				if (i >= 0)
				{
					if (i > m_maxIndex)
					{
						// check capacity
						if (m_maxCapacity != null && i >= m_maxCapacity)
							return;

						// check sequence
						if (m_growSequential && i > m_maxIndex + 1)
							return;

						m_maxIndex = i;
						if (i >= m_refArray.Length)
						{
							int lenBeforeResize = m_refArray.Length;

							// Resize enough to hold new object
							Array.Resize(ref m_refArray, i + m_growBy);

							// If we have a default object...
							if (m_default != null)
							{
								for (int k = lenBeforeResize; k < m_refArray.Length; k++)
								{
									m_refArray[k] = m_default;
								}
							}
						}
					}

					m_refArray[i] = value;
					m_count++;
				}
			}

		}

		public IEnumerator<T> GetEnumerator()
		{
			// return defined objects; skip over the gaps
			for (int j = 0; j <= m_maxIndex; j++)
			{
				// Compared by reference, so only the shared default instance is skipped; an equal
				// but distinct object is still yielded.
				if (m_refArray[j] != m_default)
				{
					yield return m_refArray[j];
				}
			}
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		public int? MaxCapacity
		{
			get { return m_maxCapacity; }
			set { m_maxCapacity = value; }
		}

		public int Capacity
		{
			get { return m_refArray.Length; }
		}

		public int Count
		{
			get { return m_maxIndex + 1; }
		}

		public int ValidCount
		{
			get { return m_count; }
		}

		private T[] m_refArray;
		private int m_growBy;
		private T m_default;
		private int m_count;
		private int m_maxIndex;
		private bool m_growSequential;
		private int? m_maxCapacity;
	}
}

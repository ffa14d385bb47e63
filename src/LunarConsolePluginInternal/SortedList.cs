/*
 * Generic collection that keeps elements in ascending CompareTo order inside a linked list, so
 * enumeration, ToArray, Each and Filter all see them sorted. Adding scans from the front, so its
 * cost grows with the count.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace LunarConsolePluginInternal
{
	public class SortedList<T> : IEnumerable<T> where T : class, IComparable<T>
	{
		public delegate void EachCallback( T element );
		public delegate bool FilterCallback( T element );
		
		private readonly LinkedList<T> m_list;

		#region Constructor

		public SortedList()
		{
			m_list = new LinkedList<T>();
		}

		#endregion

		#region Public

		/// <summary>
		/// Inserts before the first larger element, or replaces an equal one in place and returns
		/// the element it displaced, or else appends; null means nothing was replaced. Example:
		/// adding 4 to [1, 3, 5] stops at 5 and yields [1, 3, 4, 5].
		/// </summary>
		public T Add( T element )
		{
			if ( element == null )
			{
				throw new ArgumentNullException( "element" );
			}

			for ( LinkedListNode<T> node = m_list.First; node != null; node = node.Next )
			{
				int result = element.CompareTo( node.Value );
				if ( result < 0 )
				{
					m_list.AddBefore( node, element );
					return null;
				}
				if ( result == 0 )
				{
					T prevValue = node.Value;
					node.Value = element;
					return prevValue;
				}
			}

			m_list.AddLast( element );

			return null;
		}

		/// <summary>
		/// LinkedList.Remove matches by equality, not by CompareTo, and removes only the first
		/// match.
		/// </summary>
		public bool Remove( T element )
		{
			return m_list.Remove( element );
		}

		public void Each( EachCallback callback )
		{
			if ( callback == null )
			{
				throw new ArgumentNullException( "callback" );
			}

			// The next node is read before the callback runs, so the callback may remove the
			// current element without breaking the walk.
			LinkedListNode<T> node = m_list.First;
			while ( node != null )
			{
				LinkedListNode<T> nextNode = node.Next;
				callback.Invoke( node.Value );
				node = nextNode;
			}
		}

		public IList<T> Filter( FilterCallback callback )
		{
			return Filter( new List<T>(), callback );
		}

		/// <summary>
		/// Matches are appended to outList without clearing it, in sorted order.
		/// </summary>
		public IList<T> Filter( IList<T> outList, FilterCallback callback )
		{
			if ( outList == null )
			{
				throw new ArgumentNullException( "Out list is null" );
			}

			if ( callback == null )
			{
				throw new ArgumentNullException( "callback" );
			}

			foreach ( T element in m_list )
			{
				if ( callback.Invoke( element ) )
				{
					outList.Add( element );
				}
			}

			return outList;
		}

		public void Clear()
		{
			m_list.Clear();
		}

		public T[] ToArray()
		{
			T[] result = new T[m_list.Count];

			m_list.CopyTo( result, 0 );

			return result;
		}

		#endregion

		#region Properties

		public int Count { get { return m_list.Count; } }

		#endregion

		#region IEnumerable<T>

		public IEnumerator<T> GetEnumerator()
		{
			return m_list.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return m_list.GetEnumerator();
		}

		#endregion
	}
}

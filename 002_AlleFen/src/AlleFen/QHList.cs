/*
 * A List with its three usual constructors forwarded and nothing added.
 */
using System.Collections.Generic;

namespace AlleFen
{
	public class QHList<T> : List<T>
	{
		public QHList ()
		{
		}

		public QHList (int capacity) : base (capacity)
		{
		}

		public QHList (IEnumerable<T> collection) : base (collection)
		{
		}
	}
}

using System.Collections.Generic;

namespace AlleFen
{
	/// <summary>
	/// Remove takes the item the comparer orders first.
	/// </summary>
	public class PriorityQueueBase<T>
	{
		protected PriorityQueue<T, T> queue;

		public PriorityQueueBase(IComparer<T> comparer)
		{
			queue = new PriorityQueue<T, T>(comparer);
		}

		public int Count
		{
			get { return queue.Count; }
		}

		public void Add(T item)
		{
			queue.Enqueue(item, item);
		}

		public T Remove()
		{
			return queue.Dequeue();
		}
	}
}

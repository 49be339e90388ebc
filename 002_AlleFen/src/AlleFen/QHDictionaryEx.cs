/*
 * Same ordered dictionary as QHDictionary; both constructors only forward to it.
 */
using System.Collections.Generic;

namespace AlleFen
{
	public class QHDictionaryEx<K, V> : QHDictionary<K, V>
	{
		public QHDictionaryEx ()
		{
		}

		public QHDictionaryEx (IDictionary<K, V> dictionary) : base (dictionary)
		{
		}
	}
}

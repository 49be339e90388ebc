/*
 * Extends Dictionary with a key list kept beside it, so keyList, Keys and Values follow insertion
 * order or the last sort. The indexer, Add, Remove and Clear are hidden with new, not overridden,
 * so only calls through a QHDictionary reference keep keyList in step with the entries.
 */
using System;
using System.Collections.Generic;

namespace AlleFen
{
	/// <summary>
	/// A dictionary that keeps its keys in order in keyList: insertion order until SortByKey or
	/// SortByValue reorders them. Keys and Values follow keyList.
	/// </summary>
	public class QHDictionary<K, V> : Dictionary<K, V>
	{
		public QHList<K> keyList = new QHList<K> ();

		public QHDictionary ()
		{
		}

		public QHDictionary (IDictionary<K, V> dictionary)
		{
			// Copying another QHDictionary keeps its key order; any other dictionary is copied in
			// its enumeration order.
			QHDictionary<K, V> other = dictionary as QHDictionary<K, V>;
			if (other != null) {
				for (int i = 0; i < other.keyList.Count; i++) {
					Add (other.keyList [i], other [other.keyList [i]]);
				}
				return;
			}
			foreach (KeyValuePair<K, V> pair in dictionary) {
				Add (pair.Key, pair.Value);
			}
		}

		public int keyCount {
			get { return keyList.Count; }
		}

		public new V this [K key] {
			get { return base [key]; }
			set {
				// Only a new key is appended, so overwriting a value keeps the key's place.
				if (!base.ContainsKey (key)) {
					keyList.Add (key);
				}
				base [key] = value;
			}
		}

		public new QHList<K> Keys {
			get { return new QHList<K> (keyList); }
		}

		public new QHList<V> Values {
			get {
				QHList<V> values = new QHList<V> (keyList.Count);
				for (int i = 0; i < keyList.Count; i++) {
					values.Add (base [keyList [i]]);
				}
				return values;
			}
		}

		public new void Add (K key, V value)
		{
			base.Add (key, value);
			keyList.Add (key);
		}

		public new bool Remove (K key)
		{
			if (!base.Remove (key)) {
				return false;
			}
			keyList.Remove (key);
			return true;
		}

		public new void Clear ()
		{
			base.Clear ();
			keyList.Clear ();
		}

		public bool Contains (K key)
		{
			return base.ContainsKey (key);
		}

		public void SortByKey (Comparison<K> comparison)
		{
			keyList.Sort (comparison);
		}

		public void SortByValue (Comparison<V> comparison)
		{
			// Reorders keys by their values; List.Sort is not stable, so keys with equal values
			// may swap places.
			keyList.Sort ((a, b) => comparison (base [a], base [b]));
		}
	}
}

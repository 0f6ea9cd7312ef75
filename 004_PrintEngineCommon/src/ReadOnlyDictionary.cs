/*
 * Presents an IDictionary that can be read but not written: lookups, counts, copying and
 * enumeration are forwarded to the wrapped source, while IsReadOnly reports true. Constants uses
 * it to publish the print processor table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;

namespace PrintEngine.Common
{
	/// <summary>
	/// Wraps the source without copying it, so later changes to the source show through. Add,
	/// Remove, Clear and the indexer's setter throw NotSupportedException.
	/// </summary>
	public class ReadOnlyDictionary<TKey, TValue> : IDictionary<TKey, TValue>
	{
		/// <summary>
		/// Stored as passed; each forwarding member reads this reference at call time.
		/// </summary>
		private IDictionary<TKey,TValue> _source;

		public ReadOnlyDictionary(IDictionary<TKey, TValue> source)
		{
			_source = source;
		}

		#region IDictionary Implementation

		public void Add(TKey key, TValue value)
		{
			throw new NotSupportedException("Can not add element to read only dictionary.");
		}

		public bool Remove(TKey key)
		{
			throw new NotSupportedException("Can not remove element from read only dictionary.");
		}

		public bool ContainsKey(TKey key)
		{
			return _source.ContainsKey(key);
		}

		public bool TryGetValue(TKey key, out TValue value)
		{
			return _source.TryGetValue(key, out value);
		}

		public TValue this[TKey key]
		{
			// A missing key behaves as the source does; a Dictionary source throws
			// KeyNotFoundException, so use TryGetValue when the key may be absent.
			get { return _source[key]; }
			set { throw new NotSupportedException("Can not set element of read only dictionary."); }
		}

		public ICollection<TKey> Keys
		{
			// The source's own key and value collections are returned, not copies.
			get { return _source.Keys; }
		}

		public ICollection<TValue> Values
		{
			get { return _source.Values; }
		}

		#endregion // IDictionary Implementation

		#region ICollection Implementation

		public void Add(KeyValuePair<TKey, TValue> item)
		{
			throw new NotSupportedException("Can not add element to read only dictionary.");
		}

		public void Clear()
		{
			throw new NotSupportedException("Can clear read only dictionary.");
		}

		public bool Remove(KeyValuePair<TKey, TValue> item)
		{
			throw new NotSupportedException("Can not remove element from read only dictionary.");
		}

		public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
		{
			_source.CopyTo(array, arrayIndex);
		}

		public bool Contains(KeyValuePair<TKey, TValue> item)
		{
			return _source.Contains(item);
		}

		public int Count
		{
			get { return _source.Count; }
		}

		public bool IsReadOnly
		{
			get { return true; }
		}

		#endregion // ICollection Implementation

		#region IEnumerable Implementation

		public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
		{
			// Enumeration uses the source's enumerator, so changing the source while enumerating
			// follows the source's rules; a Dictionary throws InvalidOperationException.
			return _source.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _source.GetEnumerator();
		}

		#endregion // IEnumerable Implementation

	}
}

/*
 * Collection that keeps insertion order and ignores duplicates. It is backed by an observable list
 * and an index built over that list with each item as its own key; Add and Contains check the
 * index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Backbone.Utilities.Elinq;

namespace Backbone.Utilities

{
	public class Set<TObject> : IEnumerable<TObject>
	{
		private ObservableList<TObject> _innerList;
		private IUniqueIndex<TObject, TObject> _index;

		public Set()
		{
			Clear();
		}

		public void Add(TObject o)
		{
			// A duplicate is skipped silently instead of throwing.
			if (_index.Contains(o))
			{
				return;
			}

			_innerList.Add(o);
		}

		public bool Remove(TObject o)
		{
			return _innerList.Remove(o);
		}

		public bool Contains(TObject o)
		{
			return _index.Contains(o);
		}

		public IEnumerator<TObject> GetEnumerator()
		{
			return _innerList.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public void AddRange(IEnumerable<TObject> objects)
		{
			objects.ForEach(o => Add(o));
		}

		public int Count
		{
			get { return _innerList.Count; }
		}

		public void Clear()
		{
			// Clear swaps in a new list and index instead of emptying the old ones; the
			// constructor relies on this for its first setup.
			_innerList = new ObservableList<TObject>();
			_index = _innerList.BuildUniqueIndex(o => o);
		}
	}
}

/*
 * Keeps a one-value-per-key index in step with an ObservableList through its change events. For
 * each added element it computes the key and the selected value, then hands both to the inherited
 * AddElement.
 */
using System;

namespace Backbone.Utilities.Elinq
{
    public class ObservingUniqueIndex<TListItem, TKey, TValue> : UniqueIndexImplementation<TListItem, TKey, TValue>
    {
        private readonly Func<TListItem, TKey> _keyFunc;
        private readonly Func<TListItem, TValue> _valueSelector;
        public ObservingUniqueIndex(ObservableList<TListItem> list, Func<TListItem, TKey> keyFunc, Func<TListItem, TValue> valueSelector) : base(list, keyFunc, valueSelector)
        {
            _keyFunc = keyFunc;
            _valueSelector = valueSelector;
            list.Added += (sender, args) => AddElement(_keyFunc(args.Element), _valueSelector(args.Element));
            list.Removed += (sender, args) => RemoveElement(args.Element);
            list.Cleared += (sender, args) => Clear();
        }

        private void RemoveElement(TListItem element)
        {
            // Removal goes by key alone, so whatever value is stored under that key is dropped,
            // whichever element put it there.
            var key = _keyFunc(element);
            if (ReferenceEquals(key, null))
                _itemWithNullKey.Clear();
            else
                _dict.Remove(key);
        }

        private void Clear()
        {
            _dict.Clear();
            _itemWithNullKey.Clear();
        }
    }
}

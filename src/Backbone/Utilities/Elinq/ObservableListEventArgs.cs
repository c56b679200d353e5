/*
 * Event data that carries one list element to handlers of list change events.
 */
using System;

namespace Backbone.Utilities.Elinq
{
    public class ObservableListEventArgs<T>:EventArgs
    {
        public ObservableListEventArgs(T element)
        {
            Element = element;
        }

        public T Element { get; private set; }
    }
}

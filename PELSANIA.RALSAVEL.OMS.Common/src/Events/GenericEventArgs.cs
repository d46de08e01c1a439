using System;

namespace PELSANIA.RALSAVEL.OMS.Common.Events
{
    /// <summary>
    /// Argumenty zdarzenia niosące jedną wartość dowolnego typu.
    /// </summary>
    public class GenericEventArgs<T> : EventArgs
    {
        public T Value { get; private set; }

        public GenericEventArgs(T value)
        {
            Value = value;
        }
    }
}

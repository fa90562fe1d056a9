/*
 * Event arguments that carry one value of any type, set in the constructor and read-only
 * afterwards.
 */
namespace SyroVia.Common
{
    public class EventArgs<T> : System.EventArgs
    {
        T _value;

        public EventArgs(T value)
        {
            SetValue(value);
        }

        public T Value => _value;

        void SetValue(T value) { _value = value; }
    }
}

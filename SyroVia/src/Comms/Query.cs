namespace SyroVia.Comms
{
    /// <summary>
    /// Wraps one value as the JSON body of a lookup request.
    /// </summary>
    internal class Query<T>
    {
        public Query(T value)
        {
            Value = value;
        }

        public T Value { get; set; }
    }
}

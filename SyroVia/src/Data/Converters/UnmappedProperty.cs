namespace SyroVia.Data.Converters
{
    /// <summary>
    /// This class represents a protobuffer message property that is not mapped to
    /// a model property.
    /// </summary>
    public class UnmappedProperty : PropertyMapping
    {
        /// <summary>
        /// The model name is always null here.
        /// </summary>
        public UnmappedProperty(string protoName) : base(protoName, null)
        {
        }
    }
}

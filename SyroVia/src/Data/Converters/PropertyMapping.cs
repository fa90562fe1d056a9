namespace SyroVia.Data.Converters
{
    /// <summary>
    /// Stores the protobuf property name and the corresponding model property name
    /// for a protobuf to model converter.
    /// </summary>
    public class PropertyMapping
    {
        private readonly string modelName;
        private readonly string protoName;

        /// <summary>
        /// The constructor takes the protobuf name first and the model name second, the reverse of
        /// the property order.
        /// </summary>
        public PropertyMapping(string protoName, string modelName)
        {
            this.protoName = protoName;
            this.modelName = modelName;
        }

        public string ModelName => modelName;

        public string ProtoName => protoName;
    }
}

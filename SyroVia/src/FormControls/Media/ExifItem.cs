namespace SyroVia.FormControls.Media
{
    /// <summary>
    /// One metadata entry read from a photo; its values are fixed when it is created.
    /// </summary>
    public class ExifItem : Common.NotifyObject
    {
        private string directory;
        private string name;
        private string description;
        /// <summary>
        /// Gets the directory name of the property.
        /// </summary>
        public string Directory { get => directory; }
        /// <summary>
        /// Gets the name of the property.
        /// </summary>
        public string Name { get => name; }
        /// <summary>
        /// Gets the description of the property.
        /// </summary>
        public string Description { get => description; }

        /// <summary>
        /// Values are stored as given, with no null checks.
        /// </summary>
        public ExifItem(string directory, string name, string description)
        {
            this.directory = directory;
            this.name = name;
            this.description = description;
        }
    }
}

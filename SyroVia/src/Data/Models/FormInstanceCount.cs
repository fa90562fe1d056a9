/*
 * Plain holder for a name with instance and locked counts, carrying no SQLite attributes.
 */
namespace SyroVia.Data.Models
{
    public class FormInstanceCount
    {
        public FormInstanceCount()
        {
        }

        public string Name { get; set; }
        public int InstanceCount { get; set; }
        public int LockedCount { get; set; }
    }
}

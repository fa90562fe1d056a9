/*
 * Common base type for entity models; it adds no members.
 */
namespace SyroVia.Data.Models
{
    public abstract class EntityBase
    {
    }
}

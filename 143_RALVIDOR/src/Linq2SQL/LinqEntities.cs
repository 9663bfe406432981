/*
 * Defines a class with no state or behaviour beyond a parameterless constructor.
 */
namespace Linq2SQL
{
    public class LinqEntities
    {
        public LinqEntities()
        { }
    }
}

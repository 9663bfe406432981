/*
 * Plain holder that pairs an arbitrary Value with a TestValue string.
 */
namespace RALVIDOR.Flowster.Administrator.Classes
{
    public class DependencyValue
    {
        public object Value { get; set; }
        public string TestValue { get; set; }
    }
}

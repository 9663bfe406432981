/*
 * Holds a named output value of any type, with its type name as text. The parameterless
 * constructor leaves all three properties null.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models
{
    public class OutputArgumentDto
    {
        public string Name { get; set; }
        public object Value { get; set; }
        public string ValueType { get; set; }

        public OutputArgumentDto() { }

        public OutputArgumentDto(string name, object value, string type)
        {
            Name = name;
            Value = value;
            ValueType = type;
        }

    }
}

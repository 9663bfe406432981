/*
 * A logged parameter with its name, value, display value, parameter name, virtual flag and order
 * index.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class ParameterLogVM
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string DisplayValue { get; set; }
        public string ParameterName { get; set; }
        public bool IsVirtual { get; set; } = false;
        public int OrderIndex { get; set; } = 0;

        /// <summary>
        /// Sets every member except OrderIndex, which stays 0. parameterName defaults to an empty
        /// string and isVirtual to false.
        /// </summary>
        public ParameterLogVM(string name, string value, string displayValue, string parameterName = "", bool isVirtual = false)
        {
            this.Name = name;
            this.Value = value;
            this.DisplayValue = displayValue;
            this.ParameterName = parameterName;
            this.IsVirtual = isVirtual;
        }

        /// <summary>
        /// The parameterless constructor leaves all strings null.
        /// </summary>
        public ParameterLogVM()
        {
        }
    }
}

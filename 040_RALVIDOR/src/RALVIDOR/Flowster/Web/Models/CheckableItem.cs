/*
 * Pairs a value of any type with a checked flag; State, DisplayName and ErrorMessage keep their
 * defaults until assigned.
 */
namespace RALVIDOR.Flowster.Web.Models
{
    public class CheckableItem<T>
    {
        public T Value { get; set; }
        public bool Status { get; set; }
        public int State { get; set; }
        public string DisplayName { get; set; }
        /// <summary>
        /// Only code in the same assembly can set this.
        /// </summary>
        public string ErrorMessage { get; internal set; }

        public CheckableItem(T value, bool status)
        {
            Value = value;
            Status = status;
        }
    }
}

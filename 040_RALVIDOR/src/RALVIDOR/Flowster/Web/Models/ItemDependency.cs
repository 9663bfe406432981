/*
 * Pairs a display text with a value string.
 */
namespace RALVIDOR.Flowster.Web.Models
{
    public class ItemDependency
    {
        public string Text { get; set; }
        public string Value { get; set; }
    }
}

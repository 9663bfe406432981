/*
 * Pairs a parameter id with its position index.
 */
namespace RALVIDOR.Flowster.Web.Models
{
    public class ParameterOrderIndex
    {
        public int ParameterId { get; set; }
        public int ParameterIndex { get; set; }
    }
}

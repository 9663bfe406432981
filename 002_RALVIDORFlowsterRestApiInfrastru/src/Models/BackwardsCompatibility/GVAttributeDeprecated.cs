/*
 * Flat shape of a global-variable attribute using ID-style property names, with the owning
 * variable referenced by ID_GV_Variable.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.BackwardsCompatibility
{
    public class GVAttributeDeprecated
    {
        public int ID { get; set; }
        public int ID_GV_Variable { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public string Value { get; set; }
    }
}

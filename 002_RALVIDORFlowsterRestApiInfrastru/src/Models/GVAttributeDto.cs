/*
 * Carries one attribute of a global variable, linked by IdGlobalVariable, typed by
 * GlobalVariableType and holding its value as text.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models
{
    public class GVAttributeDto
    {
        public int Id { get; set; }
        public int IdGlobalVariable { get; set; }    
        public string Name { get; set; }
        public string Description { get; set; }
        public GlobalVariableType Type { get; set; }
        public string Value { get; set; }
    }
}

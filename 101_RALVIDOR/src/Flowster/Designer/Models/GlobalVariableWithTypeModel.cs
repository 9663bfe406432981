/*
 * Converts variable DTOs from the REST API models into designer-side models that keep only names
 * and GlobalVariableType values. There is one level for the variable and one for each of its
 * attributes. The parameterless constructors leave every property at its default, so Attributes
 * stays null there.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using System.Collections.Generic;
using System.Linq;

namespace RALVIDOR.Flowster.Designer.Models
{
    public class GlobalVariableWithTypeModel
    {
        public string Name { get; set; }
        public GlobalVariableType Type { get; set; }

        public List<GlobalVariableAttributeWithTypeModel> Attributes { get; set; }

        public GlobalVariableWithTypeModel() { }

        public GlobalVariableWithTypeModel(CVariableDto model)
        {
            Name = model.Name;
            Type = model.Type;
            // Select throws if model.Attributes is null, and an empty list gives an empty
            // Attributes.
            Attributes = model.Attributes.Select(o => new GlobalVariableAttributeWithTypeModel(o)).ToList();
        }
    }

    public class GlobalVariableAttributeWithTypeModel
    {
        public string Name { get; set; }
        public GlobalVariableType Type { get; set; }

        public GlobalVariableAttributeWithTypeModel() { }

        public GlobalVariableAttributeWithTypeModel(VariableAttributeDto model)
        {
            Name = model.Name;
            Type = model.Type;
        }
    }
}

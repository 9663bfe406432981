/*
 * Wraps a global variable and its attributes as staging tree nodes, each carrying a conflict flag,
 * a chosen action and a source. The variable constructor builds one child node per attribute, and
 * every child is created non-conflicting with the default action, so a conflict is recorded on the
 * variable unless children are changed later. Icon is computed on each read from Conflict, giving
 * a cross when conflicting and a check otherwise, so it follows later changes to the flag.
 */
#region Usings
using System;
using System.Collections.Generic;
using System.Linq;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;

#endregion

namespace RALVIDOR.Flowster.Web.Models.Staging
{
    public class GVModel : BaseModel
    {
        public GVModel()
        {

        }
        public GVModel(CVariableDto variable, bool conflict, string action, string source)
        {
            Variable = variable;
            Conflict = conflict;
            // When no action is given, the default is the name of the Skip value.
            Action = action ?? ConflictAction.Skip.ToString();
            Source = source ?? "";
            // Children receive the raw source argument, but their constructor also turns null into
            // an empty string, so the result is the same.
            Children = variable.Attributes.Select(x => new GVAttributeModel(x, false, null, source)).ToList();
            Id = variable.Id.ToString();
            // For example, variable Path from source Prod gives "Path(Prod)", and a null source
            // gives "Path()".
            Text = variable.Name + "("+Source+")";
        }

        public virtual string Id { get; set; }
        public JSAttribute State { get; set; }
        public string Text { get; set; }
        public virtual string Icon { get { return Conflict ? "glyphicon glyphicon-remove" : "glyphicon glyphicon-ok"; } }
        public CVariableDto Variable { get; set; }
        public List<GVAttributeModel> Children { get; set; } = new List<GVAttributeModel>();
    }

    public class GVAttributeModel : BaseModel
    {
        public GVAttributeModel()
        {

        }
        public GVAttributeModel(VariableAttributeDto attribute, bool conflict, string action, string source)
        {
            Attribute = attribute;
            Conflict = conflict;
            Action = action ?? ConflictAction.Skip.ToString();
            Source = source ?? "";
            Children = new List<GVAttributeModel>();
            // The Id joins the parent variable id and the attribute id, for example "12_3", so
            // attributes of different variables stay distinct.
            Id = $"{attribute.IdGvVariable}_{attribute.ID}";
            Text = attribute.Name;
        }
        public virtual string Id { get; set; }
        public JSAttribute State { get; set; }
        public string Text { get; set; } 
        public virtual string Icon { get { return Conflict ? "glyphicon glyphicon-remove" : "glyphicon glyphicon-ok"; } }
        public VariableAttributeDto Attribute { get; set; }
        public List<GVAttributeModel> Children { get; set; } = new List<GVAttributeModel>();
    }
}

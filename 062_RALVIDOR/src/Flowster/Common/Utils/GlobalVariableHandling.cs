using System;
using System.Activities;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.Common.GlobalModels;

namespace RALVIDOR.Flowster.Common.Utils
{
    /// <summary>
    /// Global variables in the quick-binding lists: a global variable "Cfg" is offered as "Cfg"
    /// (GlobalVariable) and each attribute as "Cfg.Host" (GlobalVariableAttribute); bound into a
    /// workflow they become the variables GV_Cfg and GVA_Cfg_Host of the outermost scope.
    /// </summary>
    public static class GlobalVariableHandling
    {
        public static List<QuickBindingValues> GetGVsForDropdownList(List<GlobalVariableWithTypeModel> globalVariables)
        {
            List<QuickBindingValues> values = new List<QuickBindingValues>();
            if (globalVariables == null)
                return values;
            foreach (GlobalVariableWithTypeModel gv in globalVariables.Where(x => x != null && x.Name != null))
            {
                values.Add(new QuickBindingValues { Name = gv.Name, ValueType = QuickBindingValues.ValueTypeEnum.GlobalVariable, GlobalVariableType = gv.Type });
                if (gv.Attributes != null)
                {
                    foreach (GlobalVariableAttributeWithTypeModel attribute in gv.Attributes.Where(x => x != null && x.Name != null))
                    {
                        values.Add(new QuickBindingValues { Name = gv.Name + "." + attribute.Name, ValueType = QuickBindingValues.ValueTypeEnum.GlobalVariableAttribute, GlobalVariableType = attribute.Type });
                    }
                }
            }
            return values;
        }

        /// <summary>
        /// Returns the name to bind: a variable or argument keeps its name; a global variable or
        /// attribute gets its GV_/GVA_ name, declared (once per name and type) in the outermost
        /// activity above activityItem that has Variables.
        /// </summary>
        public static string SetGlobalVariable(QuickBindingValues quickBindingValues, ModelItem activityItem)
        {
            if (quickBindingValues.ValueType != QuickBindingValues.ValueTypeEnum.GlobalVariable && quickBindingValues.ValueType != QuickBindingValues.ValueTypeEnum.GlobalVariableAttribute)
                return quickBindingValues.Name;

            string name = ((quickBindingValues.ValueType == QuickBindingValues.ValueTypeEnum.GlobalVariable) ? "GV_" : "GVA_") + quickBindingValues.Name.Replace(".", "_");

            ModelProperty variables = null;
            for (ModelItem mi = activityItem; mi != null && mi.Parent != null; mi = mi.Parent)
            {
                if (typeof(Activity).IsAssignableFrom(mi.Parent.ItemType))
                {
                    ModelProperty candidate = mi.Parent.Properties["Variables"];
                    if (candidate != null && candidate.PropertyType == typeof(Collection<Variable>))
                        variables = candidate;
                }
            }
            if (variables == null)
                return name;

            Type type;
            switch (quickBindingValues.GlobalVariableType)
            {
                case GlobalVariableType.Integer:
                    type = typeof(int);
                    break;
                case GlobalVariableType.Double:
                    type = typeof(double);
                    break;
                default:
                    type = typeof(string);
                    break;
            }
            if (!variables.Collection.Any(x => (x.GetCurrentValue() as Variable).Name == name && (x.GetCurrentValue() as Variable).Type == type))
                variables.Collection.Add(Variable.Create(name, type, VariableModifiers.None));
            return name;
        }
    }
}

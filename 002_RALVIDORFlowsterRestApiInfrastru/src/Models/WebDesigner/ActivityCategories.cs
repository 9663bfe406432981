/*
 * Describes an activity's parameters for a designer. ActivityCategoryProperties groups ordered
 * parameters. Each parameter carries its type names, direction, required flag, default and current
 * value, and an Editor. The Editor names the control to show and, for dropdowns, the Item choices
 * and the default option.
 */
using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.WebDesigner
{
    public class ActivityCategoryParameterProperties
    {
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public int OrderIndex { get; set; }
        public string ValueAssemblyQualifiedName { get; set; }
        public string PropertyAssemblyQualifiedName { get; set; }
        public ParameterType ParameterType { get; set; }
        public ParameterDirection ParameterDirection { get; set; }
        public string CustomEditorHtml { get; set; }
        public bool IsRequired { get; set; }
        public string DefaultValue { get; set; }
        public string Value { get; set; }
        public Editor Editor { get; set; }
    }

    /// <summary>
    /// Editor repeats ParameterType and CustomEditorHtml from its parameter, and nothing here keeps
    /// the two copies in step.
    /// </summary>
    public class Editor
    {
        public string ControlId { get; set; }
        public Item[] DropdownOptions { get; set; }
        public string DropdownDefaultOption { get; set; }
        public ValueType ValueType { get; set; }
        public ParameterType ParameterType { get; set; }
        public string CustomEditorHtml { get; set; }
    }

    /// <summary>
    /// This ValueType is a local class holding only a type name; inside this namespace it hides
    /// System.ValueType.
    /// </summary>
    public class ValueType
    {
        public string FullName { get; set; }
    }

    public class Item
    {
        public string Text { get; set; }
        public string Value { get; set; }
    }

    public class ActivityCategoryProperties
    {
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public int OrderIndex { get; set; }
        public List<ActivityCategoryParameterProperties> Parameters { get; set; }
    }
}

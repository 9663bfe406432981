/*
 * Base node of the workflow designer model, holding an activity's identity, type names, position,
 * parameter categories and variables. The container and flow shapes in this namespace derive from
 * it and add links to child ActivityInfoModel nodes.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.WebDesigner;
using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.WorkflowDesigner
{
    public class ActivityInfoModel
    {
        public ActivityInfoModel()
        {
            // Each instance gets a fresh GUID id and Icon "/"; the second constructor does the
            // same, so ids differ between instances.
            Id = Guid.NewGuid().ToString();
            Icon = "/";
        }

        public ActivityInfoModel(string name, string treePath, string description, string type, string displayName, string fullAssemblyName, string assemblyQualifiedName)
        {
            Id = Guid.NewGuid().ToString();
            Name = name;
            TreePath = treePath;
            Description = description;
            Type = type;
            DisplayName = displayName;
            FullAssemblyName = fullAssemblyName;
            AssemblyQualifiedName = assemblyQualifiedName;
            Icon = "/";
        }


        /// <summary>
        /// Top and Left start at 0 unless set.
        /// </summary>
        public int Top { get; set; }
        public int Left { get; set; }
        public string Id { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public string Template { get; set; }
        public string Icon { get; set; }
        public string Type { get; set; }
        public object Variables { get; set; }
        public KeyValuePair<string, string> Condition { get; set; }
        public List<ActivityCategoryProperties> ParameterCategories { get; set; }
        public bool ShowInToolbox { get; set; }
        public string TreePath { get; set; }
        public string VariablesSerialized { get; set; }
        public string FullAssemblyName { get; set; }
        public string AssemblyQualifiedName { get; set; }
        public FlowType FlowType { get; set; }
        /// <summary>
        /// OrderIndex starts at -1 rather than 0 until a position is assigned.
        /// </summary>
        public int OrderIndex { get; set; } = -1;
    }
}

/*
 * Describes how one workflow parameter is shown: its control type, order, labels, default value,
 * optionality, visibility, group and translations.
 */
using System;
using System.Collections.Generic;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;

namespace RALVIDOR.Flowster.Web.Models
{
    public class ParameterDisplayModel
    {
        public int Id { get; set; }
        public int OrderIndex { get; set; }
        public string ControlType { get; set; }
        public string DisplayName { get; set; }
        public string ParameterName { get; set; }
        /// <summary>
        /// Typed as object, so the default can hold a value of any type; Type and SystemType are
        /// separate strings.
        /// </summary>
        public object DefaultValue { get; set; }
        public string Type { get; set; }
        public string Description { get; set; }
        public bool IsOptional { get; set; }

        /// <summary>
        /// Keyed by int, so each key appears at most once.
        /// </summary>
        public Dictionary<int, string> DependsOn { get; set; }
        public int GroupId { get; set; }
        public string SystemType { get; set; }
        public bool IsHidden { get; set; }

        public List<WfParameterTranslation> WfParameterTranslations { get; set; }
        public string ParameterGroupName { get; set; }
    }
}

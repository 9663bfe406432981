/*
 * Common request fields for adding a widget: the target DashboardId and the grid position and
 * size. Type and Configurations carry SwaggerIgnore, and each subclass's PopulateConfigs sets
 * them.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.CustomAttributes;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.DashboardModels {
    public class WidgetAddSwaggerModel {
        [Required]
        public int DashboardId { get; set; }
        /// <summary>
        /// Set by PopulateConfigs to a fixed number per subclass, such as 3 for the SQL widget.
        /// </summary>
        [SwaggerIgnore]
        public int Type { get; set; }
        [Required]
        public int Row { get; set; }
        [Required]
        public int Col { get; set; }
        [Required]
        public int SizeX { get; set; }
        [Required]
        public int SizeY { get; set; }
        /// <summary>
        /// Remains null until a PopulateConfigs call assigns a list.
        /// </summary>
        [SwaggerIgnore]
        public List<WidgetAddConfigurationSwaggerModel> Configurations { get; set; }
    }
}

/*
 * Response shape for a widget. The mapping constructor copies position, size, Type and
 * IsConfigured from a DashboardGadget entity and wraps each supplied configuration in a
 * WidgetConfigurationSwaggerModel.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.DashboardModels {
    public class WidgetSwaggerModel {
        public int Id { get; set; }
        public int Type { get; set; }
        public bool IsConfigured { get; set; }
        public int Row { get; set; }
        public int Col { get; set; }
        public int SizeX { get; set; }
        public int SizeY { get; set; }
        public IEnumerable<WidgetConfigurationSwaggerModel> Configurations { get; set; }
        public WidgetSwaggerModel() { }
        /// <summary>
        /// The configurations are passed separately from the widget, so the caller decides which
        /// settings belong to it.
        /// </summary>
        public WidgetSwaggerModel(DashboardGadget widget, List<DashboardGadgetConfiguration> configurations) {
            this.Id = widget.Id;
            this.Type = widget.Type;
            this.IsConfigured = widget.IsConfigured;
            this.Row = widget.Row;
            this.Col = widget.Col;
            this.SizeX = widget.SizeX;
            this.SizeY = widget.SizeY;
            // Select is deferred, so the wrapping runs each time Configurations is enumerated and
            // sees later changes to the passed list. A null list throws here.
            this.Configurations = configurations.Select(o => new WidgetConfigurationSwaggerModel(o));
        }
    }
}

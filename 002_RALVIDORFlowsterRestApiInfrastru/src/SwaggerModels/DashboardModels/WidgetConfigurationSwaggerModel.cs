/*
 * Response form of one stored widget setting. The mapping constructor copies Id, Key, Value and
 * Image from a DashboardGadgetConfiguration, and WidgetSwaggerModel builds one per stored
 * configuration.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.DashboardModels {
    public class WidgetConfigurationSwaggerModel {
        public int Id { set; get; }
        public string Key { get; set; }
        public string Value { get; set; }
        public byte[] Image { get; set; }
        public WidgetConfigurationSwaggerModel() { }
        /// <summary>
        /// Image is assigned as the same array reference, so the response and entity share the
        /// bytes.
        /// </summary>
        public WidgetConfigurationSwaggerModel(DashboardGadgetConfiguration model) {
            this.Id = model.Id;
            this.Key = model.Key;
            this.Value = model.Value;
            this.Image = model.Image;
        }
    }
}

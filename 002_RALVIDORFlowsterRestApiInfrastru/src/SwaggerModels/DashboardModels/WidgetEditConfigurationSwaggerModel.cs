/*
 * Request item that updates one stored setting by Id, with a required Value and an optional Image.
 */
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.DashboardModels {
    public class WidgetEditConfigurationSwaggerModel {
        [Required]
        public int Id { set; get; }
        [Required]
        public string Value { get; set; }
        public byte[] Image { get; set; }
    }
}

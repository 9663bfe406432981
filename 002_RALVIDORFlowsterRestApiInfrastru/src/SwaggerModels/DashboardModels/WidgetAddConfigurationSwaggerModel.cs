/*
 * One key-value widget setting. Among the builders in this namespace, only the counter icon entry
 * also sets Image.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.DashboardModels {
    public class WidgetAddConfigurationSwaggerModel {
        public string Key { get; set; }
        public string Value { get; set; }
        public byte[] Image { get; set; }
    }
}

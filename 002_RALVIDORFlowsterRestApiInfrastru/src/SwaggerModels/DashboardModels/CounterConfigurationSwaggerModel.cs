/*
 * Carries counter display settings as strings, plus an optional icon given as bytes with a name.
 * WidgetAddDataRepresentationSwaggerModel turns these into key-value configuration entries when
 * Counter is set.
 */
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.DashboardModels {
    public class CounterConfigurationSwaggerModel {
        [Required]
        public string CounterLabel { get; set; }
        [Required]
        public string CounterProgressBar { get; set; }
        /// <summary>
        /// MinValue and MaxValue become entries only when CounterProgressBar equals "true",
        /// ignoring case.
        /// </summary>
        public string MinValue { get; set; }
        public string MaxValue { get; set; }
        [Required]
        public string BackgroundColor { get; set; }
        public string MeasurementLabel { get; set; }
        public byte[] CounterIcon { get; set; }
        public string CounterIconName { get; set; }
    }
}

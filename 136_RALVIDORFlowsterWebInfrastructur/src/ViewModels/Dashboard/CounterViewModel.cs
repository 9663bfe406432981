/*
 * Counter widget data: one integer Value with optional minimum and maximum bounds that are null
 * when unset, plus a label, icon bytes, progress-bar flag, unit label and background colour.
 */
namespace RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard
{
    public class CounterViewModel: DataViewModel
    {
        public string CounterLabel { get; set; }
        public byte[] CounterIcon { get; set; }
        public bool CounterProgressBar { get; set; }
        public int? MinValue { get; set; }
        public int? MaxValue { get; set; }
        public int Value { get; set; }
        public string MeasurementLabel { get; set; }
        public string BackgroundColor { get; set; }
    }
}

/*
 * Settings for automatic log clearing: an on switch, a selected option string and a number,
 * XValue.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class AutomaticLogClearingOptionsVM
    {
        public bool EnableAutomaticLogClearing { get; set; }
        public string SelectedXValueOption { get; set; }
        public int XValue { get; set; }
    }
}

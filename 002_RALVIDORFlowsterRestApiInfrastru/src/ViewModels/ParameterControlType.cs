/*
 * Three control kinds, implicitly DateTimePicker 0, TimePicker 1 and Grid 2.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public enum ParameterControlType
    {
        DateTimePicker,
        TimePicker,
        Grid
    }
}

/*
 * Holds custom GUI data for a parameter group within a timestamp, along with a GUI width.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class ParametersCustomGuiVM
    {
        /// <summary>
        /// guiWidth defaults to 80 here, while the parameterless constructor leaves GuiWidth at 0.
        /// </summary>
        public ParametersCustomGuiVM(int timestampId, int parameterGroupId, string data, int guiWidth = 80)
        {
            TimestampId = timestampId;
            ParameterGroupId = parameterGroupId;
            Data = data;
            GuiWidth = guiWidth;
        }
        public ParametersCustomGuiVM()
        {
        }
        public int TimestampId { get; set; }
        public int ParameterGroupId { get; set; }
        public string Data { get; set; }
        public int GuiWidth { get; set; }
    }
}

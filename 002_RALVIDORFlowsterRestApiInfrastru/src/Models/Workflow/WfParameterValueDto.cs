namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow
{
    /// <summary>
    /// One predefined value of a workflow parameter (WfParameterValue row): the stored Value and the
    /// text shown for it. Display_Value is the older name of the display text; readers take
    /// Display_Value first and fall back to DisplayValue.
    /// </summary>
    public class WfParameterValueDto
    {
        public int Id { get; set; }
        public int? IdWfParameter { get; set; }
        public string Value { get; set; }
        public string DisplayValue { get; set; }
        public string Display_Value { get; set; }
    }
}

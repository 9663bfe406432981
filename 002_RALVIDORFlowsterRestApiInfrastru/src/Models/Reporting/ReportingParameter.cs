/*
 * Describes one workflow parameter for a report: its names, whether it is virtual or visible, a
 * display value and a sent value each with its own show flag, and its control type.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting
{
    public class ReportingParameter
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public bool IsVirtual { get; set; }
        public bool IsVisible { get; set; }
        public bool ShowDisplayValue { get; set; }
        public bool ShowSentValue { get; set; }
        public string DisplayValue { get; set; }
        public string SentValue { get; set; }
        public CustomControlTypeEnum ControlType { get; set; }
    }
}

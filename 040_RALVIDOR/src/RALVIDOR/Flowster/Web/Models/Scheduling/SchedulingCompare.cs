/*
 * Pairs parameter names from the timestamp side and the schedule side, each with a boolean type
 * flag; the two counts are set independently and are not computed from Compares.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.Web.Models.Scheduling
{
    public class SchedulingCompare
    {

        public List<SchedulingParametersCompare> Compares { get; set; }
        public int TimestampParametersCount { get; set; }
        public int ScheduleParametersCount { get; set; }
    }

    public class SchedulingParametersCompare
    {
        public string TimestampParameterName { get; set; }
        public bool TimestampParameterType { get; set; }
        public string ScheduleParameterName { get; set; }
        public bool ScheduleParameterType { get; set; }

    }

}

/*
 * Flowchart node that lists its Nodes, with StartNode marking where the chart begins.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.WorkflowDesigner
{
    public class FlowchartModel : ActivityInfoModel
    {
        public ActivityInfoModel StartNode { get; set; }
        public List<ActivityInfoModel> Nodes { get; set; }
    }
}

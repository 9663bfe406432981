/*
 * Switch node keyed by T, where Cases maps each key to a child node and Default is a separate
 * child.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.WorkflowDesigner
{
    public class FlowSwitchModel<T> : ActivityInfoModel
    {
        public ActivityInfoModel Default { get; set; }
        public Dictionary<T, ActivityInfoModel> Cases { get; set; }
    }
}

/*
 * Sequence node whose Activities list holds its children in order.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.WorkflowDesigner
{
    public class SequenceInfoModel : ActivityInfoModel
    {
        public List<ActivityInfoModel> Activities { get; set; }
    }
}

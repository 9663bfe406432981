/*
 * Carries an approval that asks for values. It holds the timestamp and approval ids, a Guid
 * string, the workflow parameters to fill in, the chosen parameter group's name, icon bytes and
 * description, a trigger-on-empty flag and notification text.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.Web.Infrastructure.Enums;
using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.Web.Infrastructure.ViewModels
{
    public class ApproveWithValuesVM
    {
        public Int32 TimestampId { get; set; }
        public Int32 ApprovalId { get; set; }
        public String Guid { get; set; }
        public List<WorkflowParameterDto> Parameters { get; set; }
        public String SelectedParameterGroup { get; set; }
        public Byte[] SelectedParameterGroupIcon { get; set; }
        public String SelectedParameterGroupDescription { get; set; }
        public Boolean TriggerOnEmpty { get; set; }
        public String NotificationText { get; set; }
    }
}

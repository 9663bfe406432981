/*
 * Request body for saving a workflow profile. Id, TriggerOnEmpty and TimestampId carry
 * SwaggerIgnore.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.CustomAttributes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using System;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class SaveWorkflowProfileDto : WorkflowProfileDto
    {
        /// <summary>
        /// The initializers set the backing fields of these overrides, so a new instance holds -1,
        /// false and 0.
        /// </summary>
        [SwaggerIgnore]
        public override int Id
        {
            get;
            set;
        } = -1;
        [SwaggerIgnore]
        public override Boolean? TriggerOnEmpty
        {
            get;
            set;
        } = false;
        [SwaggerIgnore]
        public override int TimestampId{ get; set; } = 0;
    }
}

/*
 * Request to resume a workflow by its Required WfGuid, with optional ResumeValue bytes. WfId and
 * IdGroupChild, overridden from WorkflowInstanceVM, carry SwaggerIgnore.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.CustomAttributes;
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class ResumeWorkflowVM : WorkflowInstanceVM
    {
        [Required]
        public override string WfGuid { get; set; }
        public override byte[] ResumeValue { get; set; }
        [SwaggerIgnore]
        public override int WfId { get; set; }
        [SwaggerIgnore]
        public override int IdGroupChild { get; set; }
    }
}

/*
 * Request to create a workflow start link, naming a user id and a display name id, both marked
 * required.
 */
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow
{
    public class WorkflowStartLinkRequestDto
    {
        [Required]
        public int UserId { get; set; }
        [Required]
        public int DisplayNameId { get; set; }
    }
}

/*
 * Form model for a parameter group, with an uploaded file bound through IFormFile, a ClearIcon
 * flag and an IdWfTimestamp id.
 */
using Microsoft.AspNetCore.Http;

namespace RALVIDOR.Flowster.Web.Models
{
    public class WorkflowParameterGroupVM
    {
        public int IdWfTimestamp { get; set; }
        public string Description { get; set; }
        public string Name { get; set; }
        public IFormFile file { get; set; }
        public int Id { get; set; }
        public bool ClearIcon { get; set; }
    }
}

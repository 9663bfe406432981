/*
 * Links a security group id to a list of runtime groups, with a Remove flag carried on the
 * request.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ExecutionController;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class ExecutionGroupSecurityVM
    {
        public int SecurityGroupId { get; set; }
        public List<RuntimeGroupDto> NewAssignedGroups { get; set; }
        public bool Remove { get; set; }
    }
}

/*
 * Names the machine VmId and the attributes wanted for it, with the URL, user and password used to
 * reach it.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class VirtualMachineAttributesVM
    {
        public string VmURL { get; set; }

        public string VmUser { get; set; }

        public string VmPassword { get; set; }

        public string VmId { get; set; }
        public List<string> AttributesList { get; set; }
    }
}

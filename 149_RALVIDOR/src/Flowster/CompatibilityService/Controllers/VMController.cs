/*
 * Turns request view models for virtual machine hosts into positional calls on the injected
 * IVMService and returns its result unchanged. Three list actions and three connection tests cover
 * different host kinds, and each reads a different set of VirtualMachineDetailsVM fields. The
 * remaining actions read VirtualMachineAttributesVM and VMwareItemsInfoVM. Most actions use PUT;
 * GetVMAttributes and GetVMwareItemsTree use POST.
 */
using RALVIDOR.Flowster.CompatibilityService.BL.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.VMWare;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System.Collections.Generic;
using System.Web.Http;

namespace RALVIDOR.Flowster.CompatibilityService.Controllers
{
    [Route("api/[controller]")]
    public class VMController : ApiController
    {
        private IVMService _vmService;

        public VMController(IVMService vmService)
        {
            _vmService = vmService;
        }


        [HttpPut, Route("GetVMList")]
        public List<VMItemDto> GetVMList([FromBody] VirtualMachineDetailsVM virtualMachineDetailsVM)
        {
            // The arguments are positional, so their order must match GetVMList on the service:
            // url, user, password, folder id, full path, recursion flag, templates flag.
            return _vmService.GetVMList(
                virtualMachineDetailsVM.Url, 
                virtualMachineDetailsVM.UserName, 
                virtualMachineDetailsVM.UserPassword,
                virtualMachineDetailsVM.FolderId,
                virtualMachineDetailsVM.FullPath, 
                virtualMachineDetailsVM.Recursive,
                virtualMachineDetailsVM.Templates);
        }

        [HttpPut, Route("GetVMHVList")]
        public List<VMItemDto> GetVMHVList([FromBody] VirtualMachineDetailsVM virtualMachineDetailsVM)
        {
            // Sends the same fields in the same order as GetVMList, but to the service's
            // GetVMHVList.
            return _vmService.GetVMHVList(
                virtualMachineDetailsVM.Url, 
                virtualMachineDetailsVM.UserName,
                virtualMachineDetailsVM.UserPassword, 
                virtualMachineDetailsVM.FolderId,
                virtualMachineDetailsVM.FullPath,
                virtualMachineDetailsVM.Recursive, 
                virtualMachineDetailsVM.Templates);
        }

        [HttpPut, Route("GetVMXENList")]
        public List<VMItemDto> GetVMXENList([FromBody] VirtualMachineDetailsVM virtualMachineDetailsVM)
        {
            // Unlike the other list actions, this one passes VmName where the others pass Url, and
            // it inserts Port after the password.
            return _vmService.GetVMXENList(
                virtualMachineDetailsVM.VmName,
                virtualMachineDetailsVM.UserName,
                virtualMachineDetailsVM.UserPassword,
                virtualMachineDetailsVM.Port,
                virtualMachineDetailsVM.FolderId,
                virtualMachineDetailsVM.FullPath,
                virtualMachineDetailsVM.Recursive,
                virtualMachineDetailsVM.Templates);
        }

        [HttpPut, Route("GetDatacenters")]
        public List<string> GetDatacenters([FromBody] VirtualMachineDetailsVM virtualMachineDetailsVM)
        {
            // Listing datacenters needs only the address and the credentials; the folder and
            // filter fields of the body are not read.
            return _vmService.GetDatacenters(
                virtualMachineDetailsVM.Url,
                virtualMachineDetailsVM.UserName,
                virtualMachineDetailsVM.UserPassword);
        }

        [HttpPost, Route("GetVMAttributes")]
        public Dictionary<string, string> GetVMAttributes([FromBody] VirtualMachineAttributesVM vmAttributeDetails)
        {
            // Forwards the VM's URL, credentials, id and requested attribute list. The service
            // returns the attributes as string keys mapped to string values.
            return _vmService.GetVMAttributes(
                vmAttributeDetails.VmURL,
                vmAttributeDetails.VmUser, 
                vmAttributeDetails.VmPassword, 
                vmAttributeDetails.VmId, 
                vmAttributeDetails.AttributesList);
        }

        [HttpPost, Route("GetVMwareItemsTree")]
        public List<JSTreeVM> GetVMwareItemsTree([FromBody] VMwareItemsInfoVM vmwareItemsDetails)
        {
            // Passes the datacenter and ChildrenPath along with the credentials, and returns the
            // service's JSTreeVM node list.
            return _vmService.GetVMwareItemsTree(
                vmwareItemsDetails.Url, 
                vmwareItemsDetails.User, 
                vmwareItemsDetails.Password, 
                vmwareItemsDetails.Datacenter, 
                vmwareItemsDetails.ChildrenPath);
        }

        [HttpPut, Route("TestVMConnection")]
        public bool TestVMConnection([FromBody] VirtualMachineDetailsVM virtualMachineDetailsVM)
        {
            // The connection tests use ConnectionString, not Url, as the address.
            return _vmService.TestVMConnection(
                virtualMachineDetailsVM.ConnectionString, 
                virtualMachineDetailsVM.UserName, 
                virtualMachineDetailsVM.UserPassword);
        }

        [HttpPut, Route("TestVMHVConnection")]
        public bool TestVMHVConnection([FromBody] VirtualMachineDetailsVM virtualMachineDetailsVM)
        {
            return _vmService.TestVMHVConnection(
                virtualMachineDetailsVM.ConnectionString,
                virtualMachineDetailsVM.UserName,
                virtualMachineDetailsVM.UserPassword);
        }

        [HttpPut, Route("TestVMXenConnection")]
        public bool TestVMXenConnection([FromBody] VirtualMachineDetailsVM virtualMachineDetailsVM)
        {
            // The Xen test takes HostName and Port, with Port before the credentials. In
            // GetVMXENList, by contrast, Port comes after the password.
            return _vmService.TestVMXenConnection(
                virtualMachineDetailsVM.HostName,
                virtualMachineDetailsVM.Port,
                virtualMachineDetailsVM.UserName,
                virtualMachineDetailsVM.UserPassword);
        }
    }
}

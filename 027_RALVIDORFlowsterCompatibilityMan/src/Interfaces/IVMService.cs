/*
 * Contract for listing virtual machines and datacenters, testing connections, and reading
 * attributes and item trees. There is one list method and one test method per flavour (plain, HV,
 * XEN), and all of them take VirtualMachineDetailsVM. VMService sends most calls with PUT, but
 * uses POST for the attribute and tree lookups.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.VMWare;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.CompatibilityManagementService.Interfaces
{
    public interface IVMService
    {
        Task<List<VMItemDto>> GetVMList(VirtualMachineDetailsVM virtualMachineDetailsVM);
        Task<List<VMItemDto>> GetVMHVList(VirtualMachineDetailsVM virtualMachineDetailsVM);
        Task<List<VMItemDto>> GetVMXENList(VirtualMachineDetailsVM virtualMachineDetailsVM);
        Task<List<string>> GetDatacenters(VirtualMachineDetailsVM virtualMachineDetailsVM);
        Task<bool> TestVMConnection(VirtualMachineDetailsVM virtualMachineDetailsVM);
        Task<bool> TestVMHVConnection(VirtualMachineDetailsVM virtualMachineDetailsVM);
        Task<bool> TestVMXenConnection(VirtualMachineDetailsVM virtualMachineDetailsVM);
        Task<Dictionary<string, string>> GetVMAttributes(VirtualMachineAttributesVM vmAttributeDetails);
        Task<List<JSTreeVM>> GetVMwareItemsTree(VMwareItemsInfoVM vmwareItemsDetails);
    }
}
